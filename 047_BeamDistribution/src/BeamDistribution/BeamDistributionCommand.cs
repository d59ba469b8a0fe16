namespace BeamDistribution
{
    using TFlex.Command;
    using TFlex.Model;

    /// <summary>
    /// Editor window for the beam layout; all behaviour comes from PropertyEditorWindow.
    /// </summary>
    public class BeamDistributionCommand : PropertyEditorWindow
    {
        public BeamDistributionCommand(CommandContext context, Document document, CommandState state) : base(context,
            document, state)
        {
        }
    }
}
