using System;

namespace Storage
{
    /// <summary>Exception during storing and/or loading the data</summary>
    public class StoreException : Exception
    {
        /// <summary>Constructs the exception</summary>
        /// <param name="message">A message for logging</param>
        public StoreException(string message)
            : base(message)
        {
        }
    }
}
