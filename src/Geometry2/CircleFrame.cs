/*
 * Circle frame made of an origin and two vectors from it, which can be read back either as vectors
 * or as end points. The radius is the length of the first vector alone.
 */
using System;
using System.Runtime.CompilerServices;
using TFlex.Drawing;

namespace Geometry2
{
	public struct CircleFrame
	{
		private Point origin;

		private Vector2D vectorA;

		private Vector2D vectorB;

		[SpecialName]
		public Point Origin()
		{
			return origin;
		}

		[SpecialName]
		public void Origin(Point value)
		{
			origin = value;
		}

		[SpecialName]
		public Vector2D VectorA()
		{
			return vectorA;
		}

		[SpecialName]
		public Vector2D VectorB()
		{
			return vectorB;
		}

		[SpecialName]
		public Point EndA()
		{
			return origin + vectorA;
		}

		[SpecialName]
		public void SetVectorA(Point value)
		{
			// The point setters store the offset from the current origin, so set the origin first
			// or the offset is measured from the old one.
			vectorA = Vector2D.Subtract(value, origin);
		}

		[SpecialName]
		public Point EndB()
		{
			return origin + vectorB;
		}

		[SpecialName]
		public void SetVectorB(Point value)
		{
			vectorB = Vector2D.Subtract(value, origin);
		}

		[SpecialName]
		public double Length()
		{
			return Vector2D.Magnitude(VectorA());
		}

		public CircleFrame(Point P, Point e1, Point e2)
		{
			origin = P;
			vectorA = Vector2D.Subtract(e1, P);
			vectorB = Vector2D.Subtract(e2, P);
		}

		public CircleFrame(Point P, Vector2D e1, Vector2D e2)
		{
			origin = P;
			vectorA = e1;
			vectorB = e2;
		}

		public CircleFrame(CircleFrame other)
		{
			origin = other.Origin();
			vectorA = other.VectorA();
			vectorB = other.VectorB();
		}

		public Vector2D PointOnAngle(double angle)
		{
			// Origin (1,1) with vectorA (3,4) gives radius 5, so angle 0 gives (6,1). Angles count
			// from the x axis, not from vectorA.
			return new Vector2D(Length() * Math.Cos(angle) + Origin().X, Length() * Math.Sin(angle) + Origin().Y);
		}

		public double Projection(Vector2D vector)
		{
			return Vector2D.Angle(vector);
		}
	}
}
