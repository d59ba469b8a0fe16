using App.Core;
using D;
using Dimension = global::Stairs.Catalog.Dimension;

namespace Stairs.Favorites
{
    /// <summary>
    /// Сообщение с основным размером.
    /// </summary>
    public class PrimaryDimension : DimensionHolderBase
    {
        /// <summary>
        /// Marks the dimension as the primary one. The base class stores it unchanged.
        /// </summary>
        public PrimaryDimension(Dimension dimension) : base(dimension)
        {
        }
    }

    /// <summary>
    /// Сообщение со вторичным размером.
    /// </summary>
    public class SecondaryDimension : DimensionHolderBase
    {
        /// <summary>
        /// Marks the dimension as the secondary one. The base class stores it unchanged.
        /// </summary>
        public SecondaryDimension(Dimension dimension) : base(dimension)
        {
        }
    }
}
