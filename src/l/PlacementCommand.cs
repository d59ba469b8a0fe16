using g;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace l
{
    /// <summary>
    /// A placement of the plug-in's fragment at a coordinate system, with the attributes it writes
    /// and the parameter set it carries.
    /// </summary>
    internal class PlacementCommand : IPlacementOptions
    {
        public PlacementCommand(Document document, AttributeBag attributes, LCS lcs)
        {
            Document = document;
            Attributes = attributes;
            Lcs = lcs;
        }

        public Document Document { get; }

        public AttributeBag Attributes { get; }

        public virtual LCS Lcs { get; }

        public i.ParameterSet Parameters { get; private set; }

        void IPlacementOptions.SetParameters(i.ParameterSet parameters) => Parameters = parameters;
    }
}
