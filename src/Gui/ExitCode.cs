namespace Gui
{
    /// <summary>
    /// How a railing command left its step: normally, to run a child command (the anchor plate: Child, ChildCommand),
    /// handing over to another command (Transfer, Command, OpenCommand, OpenActiveCommand), waiting (Pending,
    /// PendingCommand), or closed; None before any.
    /// </summary>
    public enum ExitCode
    {
        None,
        Normal,
        Child,
        ChildCommand = Child,
        Transfer,
        Command = Transfer,
        OpenCommand,
        OpenActiveCommand,
        Pending,
        PendingCommand = Pending,
        Close,
    }
}
