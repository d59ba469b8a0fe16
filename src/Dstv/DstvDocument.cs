using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace Dstv
{
    /// <summary>The parts one DSTV file describes, in the order they were added.</summary>
    public class DstvDocument
    {
        public List<DstvPart> Parts { get; } = new List<DstvPart>();

        /// <summary>
        /// Each overload sets only its own kind of geometry, so a part holds a profile, a plate or
        /// a body, with its placement.
        /// </summary>
        public void Add(J.BaseGeometry profile, MaterialCalculation placement) => Parts.Add(new DstvPart { Profile = profile, Placement = placement });

        public void Add(FaceGeometry plate, MaterialCalculation placement) => Parts.Add(new DstvPart { Plate = plate, Placement = placement });

        /// <summary>
        /// Only body parts carry a kind.
        /// </summary>
        public void Add(BodyGeometry body, MaterialCalculation placement, ProfileKind kind) => Parts.Add(new DstvPart { Body = body, Placement = placement, BodyKind = kind });
    }
}
