namespace ObjectsConverter.Localization
{
    /// <summary>
    /// The converter's user messages (diagnostics and status-bar texts): hidden strings, so each
    /// accessor returns its own name (called as methods and, in some files, as properties).
    /// </summary>
    internal static class Messages
    {
        /// <summary>
        /// Each accessor returns exactly its own identifier through nameof, so the text equals the
        /// member name. Renaming a member changes the string its callers show, and no two members
        /// share a text.
        /// </summary>
        public static string CantGetKitItemOfObject() => nameof(CantGetKitItemOfObject);
        public static string CantGetOperationObject() => nameof(CantGetOperationObject);
        public static string CommandName() => nameof(CommandName);
        public static string ConversionFailed() => nameof(ConversionFailed);
        public static string ConversionStatus() => nameof(ConversionStatus);
        public static string ConvertingStatus() => nameof(ConvertingStatus);
        public static string ErrorFixFragment() => nameof(ErrorFixFragment);
        public static string ErrorProcessFragment() => nameof(ErrorProcessFragment);
        public static string FragmentConversionFailed() => nameof(FragmentConversionFailed);
        public static string FragmentConversionStatus() => nameof(FragmentConversionStatus);
        public static string FragmentScaleInfo() => nameof(FragmentScaleInfo);
        public static string G() => nameof(G);
        public static string GeneralError() => nameof(GeneralError);
        public static string InvalidValue() => nameof(InvalidValue);
        public static string NameOfProcessing() => nameof(NameOfProcessing);
        public static string NoFragmentsFound() => nameof(NoFragmentsFound);
        public static string NoObjectsFound() => nameof(NoObjectsFound);
        public static string ObjectConversionFailed() => nameof(ObjectConversionFailed);
        public static string ObjectCreationFailed() => nameof(ObjectCreationFailed);
        public static string ParametersReadFailed() => nameof(ParametersReadFailed);
        public static string PathConversionFailed() => nameof(PathConversionFailed);
        public static string PathConversionStatus() => nameof(PathConversionStatus);
        public static string PathFragmentsNotFound() => nameof(PathFragmentsNotFound);
        public static string PathSourceMissing() => nameof(PathSourceMissing);
        public static string ProcessingScale() => nameof(ProcessingScale);
        public static string ProfileConversionFailed() => nameof(ProfileConversionFailed);
        public static string ProfileConversionStatus() => nameof(ProfileConversionStatus);
        public static string ProfileSourceMissing() => nameof(ProfileSourceMissing);

        /// <summary>
        /// These are properties, not methods, because their callers read them without parentheses.
        /// Turning them into methods, or the ones above into properties, breaks those call sites.
        /// Each still yields its own name.
        /// </summary>
        public static string Message_FragmentConversion_Failed => nameof(Message_FragmentConversion_Failed);
        public static string Message_ObjectsConverter_Failed => nameof(Message_ObjectsConverter_Failed);
        public static string Message_StatusBarText_ObjectsConverterPlugin => nameof(Message_StatusBarText_ObjectsConverterPlugin);
    }
}
