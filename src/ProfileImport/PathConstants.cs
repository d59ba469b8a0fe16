/*
 * Holds the classifier path prefix stripped from linked profile paths.
 */
namespace ProfileImport
{
    public static class PathConstants
    {
        public static string PathPrefix = "/Classifiers/Beams";
    }
}
