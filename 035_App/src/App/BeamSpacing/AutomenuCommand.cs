using TFlex.Command;
using TFlex.Model;

namespace App.BeamSpacing
{
    /// <summary>
    /// Adds no state or behaviour. Host, document and state are passed to the base unchanged.
    /// </summary>
    public class AutomenuCommand : M.CommandBase
    {
        public AutomenuCommand(M.CommandHost host, Document document, CommandState state)
            : base(host, document, state) { }
    }
}
