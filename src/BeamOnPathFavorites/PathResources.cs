namespace BeamOnPathFavorites
{
    /// <summary>
    /// Hidden strings of the beams-on-path command under the readable names its command spells (each
    /// returns its own name), and the two context-menu captions the plug-in names.
    /// </summary>
    internal static class PathResources
    {
        /// <summary>
        /// Each member returns its own identifier through nameof, so renaming a member changes the
        /// string the command receives.
        /// </summary>
        public static string ParameterizationDessiontracing => nameof(ParameterizationDessiontracing);
        public static string SelectPath => nameof(SelectPath);
        public static string SelectADirection => nameof(SelectADirection);
        public static string SelectWorkPlane => nameof(SelectWorkPlane);
        public static string SelectNode => nameof(SelectNode);
        public static string SelectVertex => nameof(SelectVertex);
        public static string SelectPoint => nameof(SelectPoint);
        public static string SelectGroup => nameof(SelectGroup);
        public static string CommonOrientation => nameof(CommonOrientation);
        public static string SelectDirection => nameof(SelectDirection);
        public static string Rotate => nameof(Rotate);
        public static string SelectParameterization => nameof(SelectParameterization);
        public static string OperationParameters => nameof(OperationParameters);
        /// <summary>
        /// Unlike the properties above, these members are methods, so every call site needs the
        /// parentheses.
        /// </summary>
        public static string BuildBeamsOnPath() => nameof(BuildBeamsOnPath);
        public static string mn() => nameof(mn);
        public static string mR() => nameof(mR);
        public static string mQ() => nameof(mQ);
        public static string mq() => nameof(mq);
        public static string BuildBeamsOnProfiles() => nameof(BuildBeamsOnProfiles);
    }
}
