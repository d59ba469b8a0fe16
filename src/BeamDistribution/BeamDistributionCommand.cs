namespace BeamDistribution
{
    using TFlex.Command;
    using TFlex.Model;

    /// <summary>
    /// Editor window for the beam layout; all behaviour comes from ToolCommand.
    /// </summary>
    public class BeamDistributionCommand : App.Commands.ToolCommand
    {
        public BeamDistributionCommand(App.Commands.MainPlugin context, Document document, CommandState state) : base(context,
            document, state)
        {
        }
    }
}
