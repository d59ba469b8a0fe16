using TFlex.Command;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// Adds nothing to the base host; the constructor only forwards its arguments.
    /// </summary>
    public class FeatureCommand : M.CommandHostBase
    {
        public FeatureCommand(M.CommandContext context, Document document, CommandState state)
          : base(context, document, state)
        { }
    }
}
