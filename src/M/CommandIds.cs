namespace M
{
    /// <summary>
    /// The railing commands' ids (hidden in the product): 042 command codes no other part takes (16-18, 20; 338-341 are
    /// 045's and 046's, 27-34 050's), as the other parts' commands take theirs.
    /// </summary>
    public static class CommandIds
    {
        public static readonly int CreateRailing = App.Commands.CommandCodes.Code16;
        public static readonly int EditFragments = App.Commands.CommandCodes.Code17;
        public static readonly int ManipulateFragments = App.Commands.CommandCodes.Code18;
        public static readonly int CustomPostOptions = App.Commands.CommandCodes.Code20;
    }
}
