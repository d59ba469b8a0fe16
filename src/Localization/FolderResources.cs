/*
 * Defines twelve public static string fields in key and "Alt" pairs; none are readonly or const,
 * so any code can reassign them at run time.
 */
namespace Localization
{
    public class FolderResources
    {
        /// <summary>
        /// Each numbered key comes with an "Alt" partner of the same number.
        /// </summary>
        public static string ResourceKey01 = "Win";
        public static string ResourceKey01Alt = "Dsl";
        public static string ResourceKey02 = "MatVal";
        public static string ResourceKey02Alt = "LenVal";
        public static string ResourceKey03 = "WidVal";
        public static string ResourceKey03Alt = "HgtVal";
        public static string ResourceKey04 = "WgtVal";
        public static string ResourceKey04Alt = "MasVal";
        public static string ResourceKey05 = "AreVal";
        public static string ResourceKey05Alt = "";
        public static string ResourceKey06 = "";
        public static string ResourceKey06Alt = "";
    }
}
