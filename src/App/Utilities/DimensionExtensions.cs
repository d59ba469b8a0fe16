/*
 * Extension methods that pick which of a dimension's two values is primary for a stage. At
 * Stage.Three, Major is primary and Minor secondary; at any other stage the roles swap. A null
 * dimension gives 0.
 */
using D;
using Dimension = global::Stairs.Catalog.Dimension;

namespace App.Utilities
{
    /// <summary>
    /// Расширения для размеров.
    /// </summary>
    public static class DimensionExtensions
    {
        public static double GetPrimaryValue(this Dimension dimension, Stage stage)
        {
            // ReferenceEquals bypasses any overloaded == operator on Dimension.
            if (ReferenceEquals(dimension, null))
            {
                return 0;
            }
            if (stage == Stage.Three)
            {
                return dimension.Major;
            }
            return dimension.Minor;
        }

        public static double GetSecondaryValue(this Dimension dimension, Stage stage)
        {
            if (ReferenceEquals(dimension, null))
            {
                return 0;
            }
            if (stage == Stage.Three)
            {
                return dimension.Minor;
            }
            return dimension.Major;
        }
    }
}
