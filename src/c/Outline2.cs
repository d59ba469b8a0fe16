using System.Collections.Generic;
using TFlex.Model.Model2D;

namespace c
{
    /// <summary>
    /// The outline of a profile as its document's profile page holds it: the lines of that page
    /// (DocumentExtensions2 reads it from a copy of the profile's document).
    /// </summary>
    public class Outline2
    {
        public Outline2(IList<Outline> outlines)
        {
            Outlines = outlines;
        }

        public IList<Outline> Outlines { get; }
    }
}
