using System;

namespace h
{
    /// <summary>
    /// The error an operation of the plug-in raises when it can't read its references
    /// (049's profile extrusion wraps any failure in it with an error code and where it happened).
    /// </summary>
    public class ReferenceReadException : Exception
    {
        public ReferenceReadException(string message, int code, string source, string method) : base(message)
        {
            Code = code;
            Source = source;
            Method = method;
        }

        public int Code { get; }

        public string Method { get; }
    }
}
