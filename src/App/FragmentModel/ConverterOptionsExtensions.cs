using System.Collections.Generic;
using TFlex.Model;

namespace App.FragmentModel
{
    /// <summary>
    /// The converter's object container under the names some steps call it by: Reset empties it,
    /// CreatedObjects gives what it holds, IsProcessed tells whether it holds an object.
    /// </summary>
    internal static class ConverterOptionsExtensions
    {
        public static void Reset(this ConverterOptions options) => options.Clear();

        public static IEnumerable<ModelObject> CreatedObjects(this ConverterOptions options) => options.Items();

        public static bool IsProcessed(this ConverterOptions options, ModelObject target) => options.Contains(target);
    }
}
