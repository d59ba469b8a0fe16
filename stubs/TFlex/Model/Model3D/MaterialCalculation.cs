// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// The host's material calculation of a part: the overall sizes of its operations' bodies measured along the axes
    /// of a coordinate system.
    /// </summary>
    public class MaterialCalculation
    {
        private readonly List<Operation> operations = new List<Operation>();

        public MaterialCalculation(LCS coordinateSystem)
        {
            CoordinateSystem = coordinateSystem;
        }

        /// <summary>The coordinate system the sizes are measured in.</summary>
        public LCS CoordinateSystem { get; }

        public double SizeX { get; private set; }

        public double SizeY { get; private set; }

        public double SizeZ { get; private set; }

        /// <summary>Adds an operation whose bodies are measured (once).</summary>
        public void SetTopMaterialOperation(Operation operation)
        {
            if (operation != null && !operations.Contains(operation))
                operations.Add(operation);
        }

        /// <summary>Measures the face vertices of the operations' bodies along the three axes; 0 when there are none.</summary>
        public void Calculate()
        {
            LCSGeometry frame = CoordinateSystem?.Geometry ?? new LCSGeometry();
            BaseDirection[] axes = { frame.DirectionX, frame.DirectionY, frame.DirectionZ };
            double[] min = { double.MaxValue, double.MaxValue, double.MaxValue };
            double[] max = { double.MinValue, double.MinValue, double.MinValue };
            bool any = false;
            foreach (Operation operation in operations)
                foreach (ModelBody body in operation.Geometry.Solid)
                    foreach (ModelFace face in body.Faces)
                        foreach (BaseVertex vertex in face.Vertices)
                        {
                            any = true;
                            for (int i = 0; i < 3; i++)
                            {
                                double along = (vertex.Point.X - frame.Origin.X) * axes[i].X + (vertex.Point.Y - frame.Origin.Y) * axes[i].Y + (vertex.Point.Z - frame.Origin.Z) * axes[i].Z;
                                min[i] = Math.Min(min[i], along);
                                max[i] = Math.Max(max[i], along);
                            }
                        }
            SizeX = any ? max[0] - min[0] : 0;
            SizeY = any ? max[1] - min[1] : 0;
            SizeZ = any ? max[2] - min[2] : 0;
        }
    }
}
