namespace App.Config
{
    /// <summary>
    /// Hidden texts the model objects are tagged and recognised by (ProfileElement,
    /// SweepGuide, OperationRegistry); each accessor returns its own name.
    /// </summary>
    public static class TextValues
    {
        public static string ProfileTag => nameof(ProfileTag);

        public static string SweepSection => nameof(SweepSection);

        public static string kn => nameof(kn);

        public static string kP => nameof(kP);

        public static string kO => nameof(kO);

        public static string ko => nameof(ko);
    }
}
