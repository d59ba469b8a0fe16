namespace M
{
    /// <summary>
    /// The railing commands' ids (hidden in the product): 042 command codes no other part takes (27-30; 338-341 are
    /// 045's and 046's), as the other parts' commands take theirs (README names them).
    /// </summary>
    public static class CommandIds
    {
        public static readonly int CreateRailing = App.Commands.CommandCodes.Code27;
        public static readonly int EditFragments = App.Commands.CommandCodes.Code28;
        public static readonly int ManipulateFragments = App.Commands.CommandCodes.Code29;
        public static readonly int CustomPostOptions = App.Commands.CommandCodes.Code30;
    }
}
