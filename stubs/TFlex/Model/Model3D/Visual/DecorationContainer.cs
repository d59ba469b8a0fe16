// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Visual
{
    /// <summary>A named group of decorations the host draws together.</summary>
    public class DecorationContainer : Decoration
    {
        private readonly List<Decoration> decorations = new List<Decoration>();

        public DecorationContainer(string name) : base(name)
        {
        }

        public void AddDecoration(Decoration decoration) => decorations.Add(decoration);
    }
}
