/*
 * Holds one pattern location and its local directions: EdgeSpacing fills Point and Tangent, and
 * sets Normal and Binormal only when oriented. Orientation and Size are plain settable values.
 */
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
	public class PatternPoint
	{
		private Point3D point;

		private Direction tangent;

		private Direction normal;

		private Direction binormal;

		private Direction orientation;

		private double size;

		public Point3D Point
		{
			get { return point; }
			set { point = value; }
		}

		public Direction Tangent
		{
			get { return tangent; }
			set { tangent = value; }
		}

		public Direction Normal
		{
			get { return normal; }
			set { normal = value; }
		}

		public Direction Binormal
		{
			get { return binormal; }
			set { binormal = value; }
		}

		public Direction Orientation
		{
			get { return orientation; }
			set { orientation = value; }
		}

		public double Size
		{
			get { return size; }
			set { size = value; }
		}
	}
}
