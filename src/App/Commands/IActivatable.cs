/*
 * Declares a single parameterless activation call that returns nothing.
 */
using TFlex.Command;
using TFlex.Model;

namespace App.Commands {
    public interface IActivatable {
        void Activate();
    }
}
