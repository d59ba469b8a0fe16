/*
 * Pairs an old and a new operation body with the joint type of the change, and derives corner
 * points from the mate built between the two bodies.
 */
namespace App.Ranges
{
    using System.Collections.Generic;
    using App.Geometry.Contracts;
    using TFlex.Model.Model3D.Geometry;

    public class SectionPair
    {
        public JointType Direction { get; set; }

        public IOperationBody First { get; private set; }

        public IOperationBody Second { get; private set; }

        public SectionPair(IOperationBody oldProfile, IOperationBody newProfile, JointType changeType = JointType.None)
        {
            First = oldProfile;
            Second = newProfile;
            Direction = changeType;
        }

        /// <summary>
        /// Collects the origins of five planes from MateBuilder.BuildMate; when FirstPlane is null
        /// the result is an empty array and the other planes are not read.
        /// </summary>
        public BasePoint3D[] GetCorners()
        {
            List<BasePoint3D> corners = new List<BasePoint3D>();
            IPlaneSource planes = MateBuilder.BuildMate(First, Second);
            if (planes.FirstPlane != null)
            {
                corners.Add(planes.FirstPlane.Origin);
                corners.Add(planes.SecondPlane.Origin);
                corners.Add(planes.ThirdPlane.Origin);
                corners.Add(planes.FourthPlane.Origin);
                corners.Add(planes.FifthPlane.Origin);
            }

            return corners.ToArray();
        }
    }
}
