using System;

namespace j
{
    /// <summary>A name entered in 013's name field (GetText() the text).</summary>
    public class NameChangedEventArgs : EventArgs
    {
        private readonly string text;

        public NameChangedEventArgs(string text)
        {
            this.text = text;
        }

        public string GetText() => text;
    }
}
