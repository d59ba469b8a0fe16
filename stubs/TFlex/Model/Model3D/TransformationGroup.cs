// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A group of transformations of an object.</summary>
    public class TransformationGroup : TransformationGroupBase
    {
        public string Name { get; set; }

        /// <summary>The list the group was added to.</summary>
        public TransformationList Container { get; internal set; }

        /// <summary>The place of the group in its list; -1 when it is in none.</summary>
        public int IndexInContainer => Container != null ? Container.IndexOf(this) : -1;

        /// <summary>The axis-to-direction steps added, in order: the axis turned, the axis it turns about, the direction.</summary>
        public List<System.Tuple<TransformationCoordinate, TransformationCoordinate, Geometry.BaseDirection>> AxisToDirectionSteps { get; } = new List<System.Tuple<TransformationCoordinate, TransformationCoordinate, Geometry.BaseDirection>>();

        /// <summary>The coordinate system the group's transformations are given in.</summary>
        public LCS LCS { get; private set; }

        public void SetLCS(LCS lcs, bool keep)
        {
            LCS = lcs;
        }

        /// <summary>The maps added, in order: each places its object from the first coordinate system onto the second.</summary>
        public List<System.Tuple<LCS, LCS>> Maps { get; } = new List<System.Tuple<LCS, LCS>>();

        public void AddMap(System.Tuple<LCS, LCS> map)
        {
            Maps.Add(map);
        }

        public new void AddDirectAxisByAxisToDirectionTransf(TransformationCoordinate axis, TransformationCoordinate byAxis, Geometry.BaseDirection direction)
        {
            AxisToDirectionSteps.Add(System.Tuple.Create(axis, byAxis, direction));
            base.AddDirectAxisByAxisToDirectionTransf(axis, byAxis, direction);
        }
    }
}
