namespace M
{
    /// <summary>
    /// The railing commands' ids (hidden in the product): unused codes of 042's CommandCodes, as the other parts' commands
    /// take theirs (README names them).
    /// </summary>
    public static class CommandIds
    {
        public static readonly int CreateRailing = App.Commands.CommandCodes.Code338;
        public static readonly int EditFragments = App.Commands.CommandCodes.Code339;
        public static readonly int ManipulateFragments = App.Commands.CommandCodes.Code340;
        public static readonly int CustomPostOptions = App.Commands.CommandCodes.Code341;
    }
}
