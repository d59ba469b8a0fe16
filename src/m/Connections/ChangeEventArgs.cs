using System;

namespace m.Connections
{
    /// <summary>Raised when a text is chosen in a rod-connection panel's list: the text chosen.</summary>
    public class ChangeEventArgs : EventArgs
    {
        private readonly string text;

        public ChangeEventArgs(string text)
        {
            this.text = text;
        }

        public string A() => text;

        public string Value => text;

        public string Text => text;
    }
}
