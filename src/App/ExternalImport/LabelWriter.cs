using System.Collections.Generic;

namespace App.ExternalImport
{
    /// <summary>
    /// Keeps the label styles the converter reads, by name, so that labels of one style share it
    /// (FragmentProcessor calls Write(style)); a style written again under its name
    /// replaces the one kept.
    /// </summary>
    internal class LabelWriter
    {
        private readonly Dictionary<string, LabelStyle> styles = new Dictionary<string, LabelStyle>();

        public void Write(LabelStyle style)
        {
            styles[style.Name ?? string.Empty] = style;
        }
    }
}
