using TFlex.Command;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// Adds nothing to the base host; the constructor only forwards its arguments.
    /// </summary>
    public class ProfileCommand : M.CommandHostBase
    {
        public ProfileCommand(M.CommandContext context, Document document, CommandState state)
          : base(context, document, state)
        { }
    }
}
