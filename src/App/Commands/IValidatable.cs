/*
 * Declares a boolean validation check and a reset; IActionSource requires its items to implement
 * it.
 */
namespace App.Commands {
    public interface IValidatable {
        bool Validate();
        void Reset();
    }
}
