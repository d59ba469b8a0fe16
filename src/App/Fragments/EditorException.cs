using System;

namespace App.Fragments
{
    /// <summary>A failure of 038's placement editor: the message, a code, what failed and what to do.</summary>
    public class EditorException : Exception
    {
        public EditorException(string message, int code, string title, string hint) : base(message)
        {
            Code = code;
            Title = title;
            Hint = hint;
        }

        public int Code { get; }

        public string Title { get; }

        public string Hint { get; }
    }
}
