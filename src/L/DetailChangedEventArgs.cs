using System;

namespace L
{
    /// <summary>
    /// A detail edited in a preset panel: Detail() the value (a platform's
    /// detail text), GetText() the same text (a preset's new name).
    /// </summary>
    public class DetailChangedEventArgs : EventArgs
    {
        private readonly string text;

        public DetailChangedEventArgs(string text)
        {
            this.text = text;
        }

        public string Detail() => text;

        public string GetText() => text;
    }
}
