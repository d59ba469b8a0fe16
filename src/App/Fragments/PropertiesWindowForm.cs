using System;

namespace App.Fragments
{
    /// <summary>The properties window a railing command shows its settings in, made on the host control it belongs to.</summary>
    public class PropertiesWindowForm
    {
        public PropertiesWindowForm(TFlex.Control control)
        {
            Control = control;
        }

        /// <summary>The host control the window is made on.</summary>
        public TFlex.Control Control { get; }
    }
}
