/*
 * Holds one Option, set once by the constructor and read back through GetContext; nothing outside
 * the class can replace it.
 */
namespace App.Codes
{
    internal class ContextHolder
    {
        private Option _command;

        public ContextHolder(Option option)
        {
            SetContext(option);
        }

        public Option GetContext()
        {
            return _command;
        }

        private void SetContext(Option option)
        {
            _command = option;
        }
    }
}
