/*
 * Declares one parameterless run operation that returns nothing.
 */
namespace App.Commands {
    public interface IRunnable {
        void Run();
    }
}
