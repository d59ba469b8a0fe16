namespace k
{
    /// <summary>The name of the stair automenu's settings image (a hidden string).</summary>
    internal static class ImageResources
    {
        public static string d() => nameof(d);
    }
}
