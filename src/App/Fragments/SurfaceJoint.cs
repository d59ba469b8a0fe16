/*
 * Derives frames, an axis and two intervals from named reference elements of a 3D fragment and
 * serves them through the BoundingBoxBase overrides. Rollback looks the elements up by name and
 * fills the frame, profile and point fields. InitializeFrames then builds an axis through the
 * point elements, an interval of the profile length along it and an interval between the two point
 * projections, so it must run after Rollback. GetPlanes turns the base class faces into planes
 * oriented by their offset from that axis.
 */
using System.Collections.Generic;
using Fragments;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Config;
using A;
using C;
using D;
using a;
using App.Model.Processing;
using App.Geometry.Contracts;
using Dimensioning;
using Localization2;

namespace App.Fragments
{
	class SurfaceJoint : BoundingBoxBase
	{
		/// <summary>
		/// Rollback must come first, because InitializeFrames throws a StateException unless
		/// Rollback found the profile, the frames and both point elements.
		/// </summary>
		public SurfaceJoint(Fragment3D fragment3D, BasePoint3D basePointByArgument)
		{
			Fragment3D = fragment3D;
			BasePoint3D = basePointByArgument;

			Rollback();
			InitializeFrames();
		}

		CoordinateSystem p1LCS;

		Profile Profile;

		LCS LCSX;
		LCS LCSY;

		ContourSegment DtpoolPoint;

		Axis2 TargetPoint;

		BaseInterval yBorders;
		BaseInterval xBaseInterval;

		Fragment3D Fragment3D;

		BasePoint3D BasePoint3D;

		IProfileSet Leng;
		
		CoordinateSystem LCS;

		CoordinateSystem PlaneLCS;

		public override BasePoint3D GetCenter() 
		{
			return BasePoint3D;
		}
		public override ContourSegment Context()
		{
			return DtpoolPoint;
		}
		public override Axis2 GetStartInterval()
		{
			return TargetPoint;
		}
		public override BaseInterval GetEndInterval()
		{
			return yBorders;
		}
		public override BaseInterval GetRange()
		{
			return xBaseInterval;
		}
		public override IProfileSet GetRadius()
		{
			return Leng;
		}

		public override CoordinateSystem GetBottomEdge()
		{
			return LCS;
		}
		protected override void SetStartFrame(CoordinateSystem value)
		{
			LCS = value;
		}
		public override CoordinateSystem GetTopEdge()
		{
			return p1LCS;
		}

		public override CoordinateSystem GetCorner()
		{
			return PlaneLCS;
		}
		protected override void SetEndFrame(CoordinateSystem value)
		{
			PlaneLCS = value;
		}


		/// <summary>
		/// After base.Rollback, refills the fields from the fragment's named elements. A name that
		/// finds nothing leaves its field unchanged, so values from an earlier call or from the
		/// constructor survive.
		/// </summary>
		public override void Rollback()
		{
			base.Rollback();
			var sourceLCSName = Fragment3D.SourceLCSName;

			// The target frame is used only when there is no source name, and a ReferenceLCS found
			// under the source name replaces it below.
			if (Fragment3D.TargetLCS != null && string.IsNullOrEmpty(sourceLCSName))
			{
				p1LCS = new CoordinateSystem(Fragment3D.TargetLCS);
			}

			LCS x = null;
			LCS y = null;

			var s = Fragment3D.Reference.FindByName(sourceLCSName);
			var referenceP1LCS = Fragment3D.Reference.FindByName(TextResources.LabelThree);
			var referenceP2LCS = Fragment3D.Reference.FindByName(TextResources.LabelTwo);
			var laserPointX = Fragment3D.Reference.FindByName(TextResources.LabelSix);
			var laserPointY = Fragment3D.Reference.FindByName(TextResources.LabelSeven);
			var posX = Fragment3D.Reference.FindByName(TextResources.LabelFour);
			var posY = Fragment3D.Reference.FindByName(TextResources.LabelFive);
			var profile = Fragment3D.Reference.FindByName(ResourceStrings.ProfileName());

			if (s != null && s is ReferenceLCS)
			{
				p1LCS = new CoordinateSystem(s as ReferenceLCS);
			}

			if (profile != null)
			{
				Profile = profile as Profile;
			}

			if (referenceP1LCS != null)
			{
				this.SetStartFrame(new CoordinateSystem(referenceP1LCS as LCS));
			}
			if (referenceP2LCS != null)
			{
				this.SetEndFrame(new CoordinateSystem(referenceP2LCS as LCS));
			}
			if (laserPointX != null)
			{
				LCSX = laserPointX as LCS;
			}
			if (laserPointY != null)
			{
				LCSY = laserPointY as LCS;
			}

			if (posX != null)
			{
				x = posX as LCS;
			}

			if (posY != null)
			{
				y = posY as LCS;
			}


			// The second pair of names fills only a point that the first pair left unset.
			if (LCSX == null && x != null)
			{
				LCSX = x;
			}
			if (LCSY == null && y != null)
			{
				LCSY = y;
			}

			// Computed only when no base point was passed in, as the midpoint of the two origins:
			// (0,0,0) and (10,4,0) give (5,2,0).
			if (BasePoint3D == null && LCSX != null && LCSY != null)
			{
				var x1 = LCSX.Geometry.Origin;
				var x2 = LCSY.Geometry.Origin;

				BasePoint3D = x1 + (x2 - x1) / 2;
			}

			if (p1LCS == null)
			{
				p1LCS = new CoordinateSystem(GetBottomEdge());
			}

			if (p1LCS != null)
			{
				p1LCS.RebuildPlanesAndAxes();
			}
		}


		/// <summary>
		/// Throws ObjectDisposedException for a null or disposed fragment, and StateException when
		/// any input Rollback should have supplied is missing.
		/// </summary>
		protected override void InitializeFrames()
		{
			if (Fragment3D != null && !Fragment3D.IsDisposed)
			{
				if (Profile != null && p1LCS != null && GetBottomEdge() != null && LCSX != null && LCSY != null)
				{
					// Профильная точка базированная на профиле
					DtpoolPoint = new ProfileSheet(Profile);
					DtpoolPoint.UpdateSize(GeometryTools.CurveSampler.Default());

					// The axis starts at the second point element's origin and runs along the unit
					// X direction of p1LCS.
					TargetPoint = new Axis2(LCSY.Geometry.Origin, (p1LCS.DirectionX as BaseDirection).NormalizedVector());

					// Re-rooting the axis at the projected base point puts the base point on the
					// axis, so axis parameters are measured from there.
					if(BasePoint3D != null)
					{
						BasePoint3D = TargetPoint.Project(BasePoint3D);
						TargetPoint = new Axis2(BasePoint3D, (p1LCS.DirectionX as BaseDirection).NormalizedVector());
					}

					Leng = ExtentFactory.ForFrame(Fragment3D, p1LCS);

					var v2 = TargetPoint.Project(Leng.GetOrigin() + new Direction(p1LCS.Origin.X, p1LCS.Origin.Y, p1LCS.Origin.Z));

					// cos gives the direction of the projected point relative to the axis, which
					// makes d a signed distance; a NaN cos leaves d at zero.
					var f = ((v2 - TargetPoint.Origin) as BaseDirection).NormalizedVector();

					var cos = TargetPoint.Direction * f;

					double d = 0;

					if(!double.IsNaN(cos))
					{
						d = v2.Distance(TargetPoint.Origin) * cos;
					}



					// yBorders is centred on d and is as wide as the arc length: length 100 and d
					// = 20 give [-30, 70].
					var v1 = (0 - Leng.ArcLength()) / 2 + d;
					var v0 = Leng.ArcLength() / 2 + d;

					yBorders = new Interval(v1, v0);

					var p1 = TargetPoint.Project(LCSX.Geometry.Origin);
					var p0 = TargetPoint.Project(LCSY.Geometry.Origin);

					// xBaseInterval runs from the second point element's parameter to the first
					// one's.
					var x0 = TargetPoint.ParameterAt(p0);
					var x1 = TargetPoint.ParameterAt(p1);

					xBaseInterval = new Interval(x0, x1);
				}
				else
				{
					throw new StateException(ResourceStrings.LookupString4398(), 215, ResourceStrings.LookupString4399(), ResourceStrings.LookupString4400());
				}
			}

			else
			{
				throw new System.ObjectDisposedException(ResourceStrings.LookupString4401());
			}
		}


		public override void SetRange(BaseInterval value)
		{
			xBaseInterval = value;
		}

		/// <summary>
		/// Returns four planes in the order left, inner, outer, right face. Each plane sits at its
		/// face origin and uses the unit vector from that origin's projection on the axis out to
		/// the origin, together with the face direction.
		/// </summary>
		public override Plane[] GetPlanes(double offsetValue = 0)
		{
			var p = new List<Plane>();

			var p0 = GetStartInterval().Project(GetLeftFace().Origin);
			var p1 = GetStartInterval().Project(GetInnerFace().Origin);
			var p2 = GetStartInterval().Project(GetOuterFace().Origin);
			var p3 = GetStartInterval().Project(GetRightFace().Origin);

			Direction l = GetLeftFace().Origin - p0;
			Direction n = GetInnerFace().Origin - p1;
			Direction o = GetOuterFace().Origin - p2;
			Direction r = GetRightFace().Origin - p3;

			p.Add(new Plane(GetLeftFace().Origin, (BaseDirection)l.NormalizedVector(), GetLeftFace().Direction));
			p.Add(new Plane(GetInnerFace().Origin, (BaseDirection)n.NormalizedVector(), GetInnerFace().Direction));
			p.Add(new Plane(GetOuterFace().Origin, (BaseDirection)o.NormalizedVector(), GetOuterFace().Direction));
			p.Add(new Plane(GetRightFace().Origin, (BaseDirection)r.NormalizedVector(), GetRightFace().Direction));

			return p.ToArray();
		}
	}
}
