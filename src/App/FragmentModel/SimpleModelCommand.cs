/*
 * Tool command that adds nothing of its own and passes application, document and state to its
 * base.
 */
using l;
using M;
using TFlex.Command;
using TFlex.Model;
using Mi = App.Commands.ToolCommand;
using lp = App.Commands.MainPlugin;

namespace App.FragmentModel
{
    class SimpleModelCommand : Mi
    {
        public SimpleModelCommand(lp application, Document document, CommandState state) : base(application, document, state)
        {
        }
    }
}
