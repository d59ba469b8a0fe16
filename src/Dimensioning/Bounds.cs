/*
 * Measures solids in a local coordinate system (LCS). For each body of one operation's solid,
 * OperationBounds finds the extreme points along the six plus and minus LCS directions. It
 * measures each point against the three LCS axes and keeps the spread of those measures as
 * extents, a box and the box centre. LcsBounds groups operations under one LCS: AddOperation
 * queues them, and Validate builds one OperationBounds child per operation and merges the child
 * boxes into an overall box and dimensions. Sizes, box and origin hold meaningful values only
 * after Validate has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using global::a;
using global::Geometry;
using App.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
	[Obsolete]
	public class OperationBounds : IGeometryNode, IEnumerable<IGeometryNode>, IEnumerable
	{
		private Operation _operation;

		private LCS _lcs;

		private BasePoint3D _localOrigin;

		/// <summary>
		/// Extents rounded to 5 decimals. They are zero until Validate runs, and SetLcs resets them
		/// to zero.
		/// </summary>
		private double _roundedX;

		private double _roundedY;

		private double _roundedZ;

		/// <summary>
		/// Raw spans (max minus min) of the values AxisPointDistance.Compute gives for each LCS
		/// axis; _extentX belongs to the X axis.
		/// </summary>
		private double _extentZ;

		private double _extentY;

		private double _extentX;
		
		private Box _box;

		private BasePoint3D _origin;

		public BasePoint3D GetLocalOrigin()
		{
			return _localOrigin;
		}

		public double GetLength()
		{
			return _extentX;
		}

		public double GetLocalLength()
		{
			return _extentZ;
		}

		public double GetWidth()
		{
			return _extentY;
		}

		/// <summary>
		/// Divides the rounded X extent by the document's unit-to-meter factor and rounds to 2
		/// decimals; with a factor of 0.001, an extent of 1.23456 gives 1234.56.
		/// </summary>
		public double GetLocalWidth()
		{
			return Math.Round(_roundedX / UnitScale.GetUnitToMeter(_operation.Document), 2);
		}

		public double GetLocalHeight()
		{
			return Math.Round(_roundedY / UnitScale.GetUnitToMeter(_operation.Document), 2);
		}

		public double GetHeight()
		{
			return Math.Round(_roundedZ / UnitScale.GetUnitToMeter(_operation.Document), 2);
		}

		public LCS GetCoordinateSystem()
		{
			return _lcs;
		}

		/// <summary>
		/// Resets only the rounded extents. The raw extents, box and origin keep the previous LCS's
		/// values until Validate runs again.
		/// </summary>
		public void SetLcs(LCS lcs)
		{
			_lcs = lcs;
			_roundedX = 0.0;
			_roundedZ = 0.0;
			_roundedY = 0.0;
		}

		public IGeometryNode[] GetChildren()
		{
			return new IGeometryNode[0];
		}

		public BaseDirection GetDirection()
		{
			return _lcs.Geometry.DirectionX;
		}

		public BaseDirection GetLocalDirection()
		{
			return _lcs.Geometry.DirectionY;
		}

		public BaseDirection GetNormal()
		{
			return _lcs.Geometry.DirectionZ;
		}

		public Box GetBox()
		{
			return _box;
		}

		private void SetBox(Box box)
		{
			_box = box;
		}

		public BasePoint3D GetOrigin()
		{
			return _origin;
		}

		private void SetOrigin(BasePoint3D origin)
		{
			_origin = origin;
		}

		public OperationBounds(Operation operation, TFlex.Model.Model3D.LCS lcs)
		{
			_operation = operation;
			_lcs = lcs;
			_roundedX = 0.0;
			_roundedZ = 0.0;
			_roundedY = 0.0;
		}

		public void Validate()
		{
			// Leaves every field unchanged when the operation, its geometry or its solid is null,
			// so the box stays null.
			if (_operation == null || _operation.Geometry == null || _operation.Geometry.Solid == null)
			{
				return;
			}
			List<Point3D> points = new List<Point3D>();
			double maxX = double.MinValue;
			double maxY = double.MinValue;
			double maxZ = double.MinValue;
			double minX = double.MaxValue;
			double minY = double.MaxValue;
			double minZ = double.MaxValue;
			foreach (BaseBody body in _operation.Geometry.Solid)
			{
				try
				{
					// Bodies with a zero handle are skipped. An exception from one body is
					// swallowed, so the remaining bodies still add their points.
					if (body.BodyHandle != 0)
					{
						Direction dX = new Direction(_lcs.Geometry.DirectionX);
						Direction dY = new Direction(_lcs.Geometry.DirectionY);
						Direction dZ = new Direction(_lcs.Geometry.DirectionZ);
						// The negated directions find the extremes on the opposite side. Each
						// FindExtreme call takes the search direction first, then the other two
						// directions in cyclic order.
						Direction dXN = new Direction(dX * -1.0);
						Direction dYN = new Direction(dY * -1.0);
						Direction dZN = new Direction(dZ * -1.0);
						Point3D extremeX = body.FindExtreme(dX, dY, dZ);
						Point3D extremeY = body.FindExtreme(dY, dZ, dX);
						Point3D extremeZ = body.FindExtreme(dZ, dX, dY);
						Point3D extremeXN = body.FindExtreme(dXN, dYN, dZN);
						Point3D extremeYN = body.FindExtreme(dYN, dZN, dXN);
						Point3D extremeZN = body.FindExtreme(dZN, dXN, dYN);
						points.Add(extremeX);
						points.Add(extremeY);
						points.Add(extremeZ);
						points.Add(extremeXN);
						points.Add(extremeYN);
						points.Add(extremeZN);
					}
				}
				catch (Exception)
				{
				}
			}
			Axis axisX = new Axis(_lcs.Geometry.AxisX);
			Axis axisY = new Axis(_lcs.Geometry.AxisY);
			Axis axisZ = new Axis(_lcs.Geometry.AxisZ);
			// Tracks the minimum and maximum of the three axis measures over all collected points,
			// up to six per body.
			points.ForEach(delegate (Point3D t)
			{
				double distX = AxisPointDistance.Compute(axisX, t);
				double distY = AxisPointDistance.Compute(axisY, t);
				double distZ = AxisPointDistance.Compute(axisZ, t);
				if (maxX < distX)
				{
					maxX = distX;
				}
				if (minX > distX)
				{
					minX = distX;
				}
				if (maxY < distY)
				{
					maxY = distY;
				}
				if (minY > distY)
				{
					minY = distY;
				}
				if (maxZ < distZ)
				{
					maxZ = distZ;
				}
				if (minZ > distZ)
				{
					minZ = distZ;
				}
			});
			// With no points the sentinels remain, and double.MinValue minus double.MaxValue
			// overflows to negative infinity for every extent.
			_extentX = maxX - minX;
			_extentZ = maxZ - minZ;
			_extentY = maxY - minY;
			_roundedX = Math.Round(_extentX, 5);
			_roundedZ = Math.Round(_extentZ, 5);
			_roundedY = Math.Round(_extentY, 5);
			double? originX = _operation.GetRealProperty(Localization2.ResourceStrings.aNl());
			double? originY = _operation.GetRealProperty(Localization2.ResourceStrings.aNM());
			double? originZ = _operation.GetRealProperty(Localization2.ResourceStrings.aNm());
			// The local origin is set only when all three real properties exist, each multiplied
			// by the unit-to-meter factor. Otherwise it keeps its previous value.
			if (originX.HasValue && originY.HasValue && originZ.HasValue)
			{
				_localOrigin = new Point3D(originX.Value * UnitScale.GetUnitToMeter(_operation.Document), originY.Value * UnitScale.GetUnitToMeter(_operation.Document), originZ.Value * UnitScale.GetUnitToMeter(_operation.Document));
			}
			// The box corners are the min and max axis measures, not point coordinates, and the
			// box centre becomes the origin.
			SetBox(new Box(new Point3D(minX, minY, minZ), new Point3D(maxX, maxY, maxZ)));
			SetOrigin(AxisPointDistance.Center(GetBox()));
		}

		public override string ToString()
		{
			// Joins localized text fragments with local width, height and local height, all
			// formatted with the same format string.
			return Localization2.ResourceStrings.aNN() + GetLocalWidth().ToString(Localization2.ResourceStrings.aNn()) + Localization2.ResourceStrings.aNO() + GetHeight().ToString(Localization2.ResourceStrings.aNn()) + Localization2.ResourceStrings.aNo() + GetLocalHeight().ToString(Localization2.ResourceStrings.aNn());
		}

		/// <summary>
		/// Always empty, because GetChildren returns a new zero-length array.
		/// </summary>
		public IEnumerator<IGeometryNode> GetEnumerator()
		{
			List<IGeometryNode> list = GetChildren().ToList();
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			List<IGeometryNode> list = GetChildren().ToList();
			return ((IEnumerable)list).GetEnumerator();
		}
	}
	public class LcsBounds : IGeometryNode, IEnumerable<IGeometryNode>, IEnumerable
	{
		/// <summary>
		/// Operations queued by AddOperation; Validate turns each of them into a child.
		/// </summary>
		private List<Operation> _operations = new List<Operation>();

		private BasePoint3D _localOrigin;

		private double _length;

		private double _localLength;

		/// <summary>
		/// Validate appends to this list without clearing it, so a second call adds a second set of
		/// children and merges their boxes as well.
		/// </summary>
		private List<IGeometryNode> _children = new List<IGeometryNode>();

		private double _width;

		private double _localWidth;

		private double _height;

		private double _localHeight;

		private BaseDirection _direction;

		private BaseDirection _localDirection;

		private BaseDirection _normal;

		private Box _box;

		private BasePoint3D _origin;

		private LCS _coordinateSystem;

		public IGeometryNode[] GetChildren()
		{
			return _children.ToArray();
		}

		public BasePoint3D GetLocalOrigin()
		{
			return _localOrigin;
		}

		private void SetLocalOrigin(BasePoint3D point)
		{
			_localOrigin = point;
		}

		public double GetLength()
		{
			return _length;
		}

		private void SetLength(double value)
		{
			_length = value;
		}

		public double GetLocalLength()
		{
			return _localLength;
		}

		private void SetLocalLength(double value)
		{
			_localLength = value;
		}

		public double GetWidth()
		{
			return _width;
		}

		private void SetWidth(double value)
		{
			_width = value;
		}

		public double GetLocalWidth()
		{
			return _localWidth;
		}

		private void SetLocalWidth(double value)
		{
			_localWidth = value;
		}

		public double GetHeight()
		{
			return _height;
		}

		private void SetHeight(double value)
		{
			_height = value;
		}

		public double GetLocalHeight()
		{
			return _localHeight;
		}

		private void SetLocalHeight(double value)
		{
			_localHeight = value;
		}

		public BaseDirection GetDirection()
		{
			return _direction;
		}

		private void SetDirection(BaseDirection direction)
		{
			_direction = direction;
		}

		public BaseDirection GetLocalDirection()
		{
			return _localDirection;
		}

		private void SetLocalDirection(BaseDirection direction)
		{
			_localDirection = direction;
		}

		public BaseDirection GetNormal()
		{
			return _normal;
		}

		private void SetNormal(BaseDirection direction)
		{
			_normal = direction;
		}

		public Box GetBox()
		{
			return _box;
		}

		private void SetBox(Box box)
		{
			_box = box;
		}

		public BasePoint3D GetOrigin()
		{
			return _origin;
		}

		private void SetOrigin(BasePoint3D point)
		{
			_origin = point;
		}

		public LCS GetCoordinateSystem()
		{
			return _coordinateSystem;
		}

		private void SetCoordinateSystem(LCS lcs)
		{
			_coordinateSystem = lcs;
		}

		/// <summary>
		/// Directions are read from the LCS once, here; Validate does not refresh them.
		/// </summary>
		public LcsBounds(LCS lcs)
		{
			SetCoordinateSystem(lcs);
			SetDirection(GetCoordinateSystem().Geometry.DirectionX);
			SetLocalDirection(GetCoordinateSystem().Geometry.DirectionY);
			SetNormal(GetCoordinateSystem().Geometry.DirectionZ);
		}

		public void AddOperation(Operation operation)
		{
			_operations.Add(operation);
		}

		public void Validate()
		{
			foreach (Operation operation in _operations)
			{
				// Each child measures its operation in this object's LCS before it is added.
				OperationBounds bounds = new OperationBounds(operation, GetCoordinateSystem());
				bounds.Validate();
				_children.Add(bounds);
			}
			double minX = double.MaxValue;
			double minY = double.MaxValue;
			double minZ = double.MaxValue;
			double maxX = double.MinValue;
			double maxY = double.MinValue;
			double maxZ = double.MinValue;
			_children.ForEach(delegate (IGeometryNode t)
			{
				// Skips children whose box is null, such as an OperationBounds whose Validate
				// returned early.
				if (t.GetBox() == null)
				{
					return;
				}
				if (minX > t.GetBox().Minimum.X)
				{
					minX = t.GetBox().Minimum.X;
				}
				if (minY > t.GetBox().Minimum.Y)
				{
					minY = t.GetBox().Minimum.Y;
				}
				if (minZ > t.GetBox().Minimum.Z)
				{
					minZ = t.GetBox().Minimum.Z;
				}
				if (maxX < t.GetBox().Maximum.X)
				{
					maxX = t.GetBox().Maximum.X;
				}
				if (maxY < t.GetBox().Maximum.Y)
				{
					maxY = t.GetBox().Maximum.Y;
				}
				if (maxZ < t.GetBox().Maximum.Z)
				{
					maxZ = t.GetBox().Maximum.Z;
				}
			});
			// With no usable child box, the box spans from double.MaxValue to double.MinValue on
			// each axis, and length, width and local length become negative infinity.
			SetBox(new Box(new Point3D(minX, minY, minZ), new Point3D(maxX, maxY, maxZ)));
			SetOrigin(AxisPointDistance.Center(GetBox()));
			SetLength(maxX - minX);
			SetLocalLength(maxZ - minZ);
			SetWidth(maxY - minY);
			// Rounding to 5 decimals is stored under other names: local width is the rounded
			// length, height is the rounded local length, and local height is the rounded width.
			// No unit conversion or 2-decimal rounding is applied here.
			SetLocalWidth(Math.Round(GetLength(), 5));
			SetHeight(Math.Round(GetLocalLength(), 5));
			SetLocalHeight(Math.Round(GetWidth(), 5));
		}

		public IEnumerator<IGeometryNode> GetEnumerator()
		{
			// Enumerates the live child list, so adding children during enumeration throws.
			return _children.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _children.GetEnumerator();
		}
	}
}
