using System;

namespace App.Selection
{
    /// <summary>
    /// Carries no data, so code that looks for it can only test whether it is present.
    /// </summary>
    public class CommandMarkerAttribute : Attribute
    {
        public CommandMarkerAttribute()
        {
        }
    }
}
