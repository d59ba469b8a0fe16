namespace ParameterDialogs
{
    /// <summary>
    /// Where the bolted-connection command stands in 042's ribbon and menu: C() the caption of its group (042's
    /// ResourceStrings.LabelText, one of 042's
    /// groups), and BZq the id of the command (a hidden number: 042's code 25, which no other part takes).
    /// </summary>
    internal static class BoltRibbon
    {
        public static readonly int BZq = App.Commands.CommandCodes.Code25;

        /// <summary>The id of the marking of a placed bolt (042's code 26): nothing in the code starts that command, so it gets its own.</summary>
        public static readonly int Marks = App.Commands.CommandCodes.Code26;

        public static string C() => App.Commands.ResourceStrings.LabelText;
    }
}
