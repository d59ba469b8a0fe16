// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Visual
{
    /// <summary>Marks objects in the 3D view with a style; keeps the marks until they are removed.</summary>
    public class MarkManager : IDisposable
    {
        public enum Style
        {
            Select,
            Bright2,
            Chosen,
            RightHalf,
            YELLOW,
            Point,
            AnchorPoint,
            Contour
        }

        private readonly List<KeyValuePair<Object3D, Style>> marks = new List<KeyValuePair<Object3D, Style>>();

        public void Add(List<KeyValuePair<Object3D, Style>> objects) => marks.AddRange(objects);

        public void Remove() => marks.Clear();

        public void Dispose() => marks.Clear();
    }
}
