namespace M
{
    /// <summary>
    /// The command id of the context-menu entry the operation plug-ins' base adds for an external operation of type 1
    /// (an id of its own, above those of App.Commands.CommandCodes).
    /// </summary>
    public static class MenuLocations
    {
        public static readonly int BZL = 1035;
    }
}
