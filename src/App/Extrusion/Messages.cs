namespace App.Extrusion
{
    /// <summary>Hidden messages of the bend's checks (each is its own name).</summary>
    public static class Messages
    {
        public static string ProfileNotFound() => nameof(ProfileNotFound);

        public static string ZeroArcAngle() => nameof(ZeroArcAngle);

        public static string RadiusTooSmall() => nameof(RadiusTooSmall);
    }
}
