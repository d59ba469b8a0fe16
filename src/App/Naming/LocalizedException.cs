/*
 * Puts the given message into a string-table format string as the exception text.
 */
using System;
using App.Text.Railings;

namespace App.Naming
{
    internal class LocalizedException : Exception
    {
        public LocalizedException(string message) :
            base(string.Format(StringTable.GetString859(), message))
        {
        }
    }
}
