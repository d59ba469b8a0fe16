/*
 * Keeps an ordered list of curve segments, with a dirty flag and a stale flag that each Append
 * sets. AssignParameterRanges first calls the subclass Rebuild, then measures every segment and
 * gives each one a share of the 0..1 length range, and clears the dirty flag. ApplyFrame carries
 * one moving frame through the segments in order and clears the stale flag. FrameAt and
 * ComputeSweepAngle depend on those ranges and frames, so the two passes must run first.
 * BuildOffset turns the segment endpoints into a side-shifted polyline chain and prepares that new
 * chain before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace App.Model.Processing
{
	[System.Reflection.DefaultMember( "Item" )]
	public abstract class SegmentChain
	{
		/// <summary>
		/// Set by the constructor and by Append, and cleared at the end of AssignParameterRanges.
		/// </summary>
		private bool isDirty;

		/// <summary>
		/// Set together with isDirty and cleared at the end of ApplyFrame.
		/// </summary>
		private bool isStale;

		private double totalLength;

		private bool isClosed;

		private bool isLocked;

		private List<CurveGuide> segments = new List<CurveGuide>();

		/// <summary>
		/// Lets a subclass regenerate or check its segments before their lengths are measured.
		/// AssignParameterRanges ignores the flag this returns.
		/// </summary>
		protected abstract bool Rebuild();

		public bool IsDirty()
		{

			return isDirty;
		}

		public void IsDirty( bool value )
		{

			isDirty = value;
		}

		public bool IsStale()
		{

			return isStale;
		}

		public void IsStale( bool value )
		{

			isStale = value;
		}

		public double TotalLength()
		{

			return totalLength;
		}

		private void TotalLength( double value )
		{

			totalLength = value;
		}

		public bool IsClosed()
		{

			return isClosed;
		}

		internal void IsClosed( bool value )
		{

			isClosed = value;
		}

		public int SegmentCount()
		{

			return segments.Count;
		}

		public bool IsLocked()
		{

			return isLocked;
		}

		protected void IsLocked( bool value )
		{

			isLocked = value;
		}

		protected CurveGuide SegmentAt( int i )
		{

			return segments[i];
		}

		public Decoration[] BuildDecorations( bool isFirstDir = false )
		{

			List<Decoration> decorations;
			decorations = new List<Decoration>();
			segments.ForEach( delegate( CurveGuide body )
			{

				decorations.AddRange( body.CreateDecorations( isFirstDir, true, 0.1 ) );
			}
			);
			return decorations.ToArray();
		}

		protected SegmentChain()
		{

			this.IsDirty( true );
			this.IsStale( true );
		}

		protected void Append( CurveGuide body )
		{

			segments.Add( body );
			this.IsDirty( true );
			this.IsStale( true );
		}

		protected void ClearSegments()
		{

			segments.Clear();
		}

		public CurveGuide[] GetSegments()
		{

			return segments.ToArray();
		}

		/// <summary>
		/// Two passes over the segments. The first sums their lengths; the second gives each
		/// segment a contiguous slice in proportion to its length, with bounds rounded to 5
		/// decimals. For lengths 3 and 1 the total is 4, so the slices are [0, 0.75] and [0.75, 1].
		/// </summary>
		public void AssignParameterRanges()
		{

			this.Rebuild();
			double num;
			double num2;
			num = 0;
			num2 = 0;
			segments.ForEach( delegate( CurveGuide body )
			{

				num2 += body.Curve.Length( body.CurveRange );
			}
			);
			this.TotalLength( num2 );
			segments.ForEach( delegate( CurveGuide body )
			{

				double part;
				part = body.Curve.Length( body.CurveRange ) / num2;
				Interval newInt;
				newInt = new Interval( Math.Round( num, 5 ), Math.Round( num + part, 5 ) );
				num += part;
				body.LengthRange = newInt;
			}
			);
			this.IsDirty( false );
		}

		/// <summary>
		/// The starting frame takes the first segment's tangent at its start as X, an orthogonal
		/// direction as Y, and X cross Y as Z. An empty chain only clears the stale flag.
		/// </summary>
		public void ApplyFrame()
		{

			App.Config.CoordinateSystem ortPpln;
			ortPpln = null;
			ortPpln = new App.Config.CoordinateSystem( 0.001 );
			if ( segments.Count > 0 )
			{
				CurveGuide body;
				body = segments[0];
				Direction vecX;
				vecX = body.Curve.Tangent( body.CurveRange.Start );
				Direction vecY;
				vecY = vecX.MakeOrtho().NormalizedVector();
				Direction vecZ;
				vecZ = vecX.CrossProduct( vecY ).NormalizedVector();
				ortPpln.DirectionX = vecX.NormalizedVector();
				ortPpln.DirectionY = vecY.NormalizedVector();
				ortPpln.DirectionZ = vecZ.NormalizedVector();
				// The origin is evaluated slightly before the range start, at parameter offset
				// 0.0001.
				ortPpln.Origin = body.Curve.Eval( body.CurveRange.Start - 0.0001 );
				ortPpln.RebuildPlanesAndAxes();
				// Each segment receives the frame returned by the previous segment, so the segment
				// order sets the result. The value 0.025 is passed as the sampling step.
				segments.ForEach( delegate( CurveGuide segment )
				{

					ortPpln = segment.BuildSamples( ortPpln, 0.025 );
				}
				);
			}
			this.IsStale( false );
		}

		/// <summary>
		/// Returns the frame of the first segment whose ContainsParameter accepts len, mapped into
		/// that segment's own parameter. If no segment accepts len, it returns null.
		/// </summary>
		public App.Config.CoordinateSystem FrameAt( double len )
		{

			CurveGuide body;
			body = null;
			foreach ( CurveGuide body2 in segments )
			{
				if ( body2.ContainsParameter( len ) )
				{
					body = body2;
					break;
				}
			}
			App.Config.CoordinateSystem ortPpln;
			ortPpln = null;
			if ( body != null )
			{
				double param;
				param = body.MapParameter( len );
				ortPpln = body.ReflectorAt( param );
			}
			return ortPpln;
		}

		/// <summary>
		/// Rotates v2 by w about the Z of the chain's frame at 0, then builds a frame from v1 and
		/// the rotated v2 and rolls it by w about X. It places a dimension 1000 units long along
		/// that X, and returns its largest span projected on the start frame's X, rounded to 5
		/// decimals. FrameAt(0) must return a frame.
		/// </summary>
		public double ComputeSweepAngle( App.Fragments.FragmentBase pcon, BaseDirection v1, BaseDirection v2, double w )
		{

			App.Config.CoordinateSystem ppln;
			ppln = new App.Config.CoordinateSystem( 0.001 );
			App.Config.CoordinateSystem ppln2;
			ppln2 = this.FrameAt( 0 );
			global::Core.AxisRotationMatrix rotMtr;
			rotMtr = new global::Core.AxisRotationMatrix( ( Geometry2.Vector )ppln2.DirectionZ, w );
			v2 = ( Direction )( ( Geometry2.Vector )v2 * ( Geometry2.Matrix )rotMtr );
			ppln.Origin = ppln2.Origin;
			ppln.DirectionX = new Direction( v1 );
			ppln.DirectionY = new Direction( v2 );
			ppln.DirectionZ = new Direction( v2.CrossProduct( v1 ).NormalizedVector() );
			ppln.RotateAroundX( w );
			ppln.RebuildPlanesAndAxes();
			Dimensioning.AngularDimension incrIn;
			incrIn = new Dimensioning.AngularDimension( pcon, ppln );
			incrIn.StartPoint = ppln.Origin;
			incrIn.EndPoint = ppln.Origin + ppln.DirectionX * 1000;
			return Math.Round( incrIn.MaxProjectedSpan( ppln2.DirectionX ), 5 );
		}

		/// <summary>
		/// Divides by the total chain length. With a total of 20, an input of 5 gives 0.25, and any
		/// input above 20 gives 1.
		/// </summary>
		public double NormalizeParameter( double relLen )
		{

			if ( relLen <= this.TotalLength() )
			{
				return relLen / this.TotalLength();
			}
			return 1;
		}

		/// <summary>
		/// Each segment is treated as the straight line between its start and end frame origins.
		/// Its side direction is the plane normal crossed with that line, flipped when isClockwise
		/// is set. Inner corners are moved along the normalized sum of the two neighbouring side
		/// directions, so the corner lies diameter away from the vertex, not diameter away from
		/// each line. An open chain of n segments gives n+1 points; a closed chain gives n.
		/// </summary>
		public SegmentChain BuildOffset( Plane plane, bool isClockwise, double diameter )
		{

			List<Point3D> points;
			points = new List<Point3D>();
			for ( int i = 0; i < segments.Count; i++ )
			{
				CurveGuide body;
				body = null;
				if ( i < segments.Count - 1 )
				{
					body = segments[i + 1];
				}
				Direction vecVrtx;
				vecVrtx = segments[i].EndReflector.Origin - segments[i].StartReflector.Origin;
				Direction vecBisect;
				vecBisect = plane.Normal.CrossProduct( vecVrtx ).NormalizedVector();
				if ( isClockwise )
				{
					vecBisect = vecBisect * ( -1 );
				}
				if ( i == 0 )
				{
					if ( IsClosed() )
					{
						CurveGuide bodyTmp;
						bodyTmp = segments[segments.Count - 1];
						Direction vecVrtxTmp;
						vecVrtxTmp = bodyTmp.EndReflector.Origin - bodyTmp.StartReflector.Origin;
						Direction vecBisectTmp;
						vecBisectTmp = plane.Normal.CrossProduct( vecVrtxTmp ).NormalizedVector();
						if ( isClockwise )
						{
							vecBisectTmp = vecBisectTmp * ( -1 );
						}
						// For a closed chain, the first point is the corner where the last segment
						// ends and the first one starts.
						points.Add( bodyTmp.EndReflector.Origin + ( vecBisectTmp + vecBisect ).NormalizedVector() * diameter );
					}
					else
					{
						points.Add( segments[i].StartReflector.Origin + vecBisect * diameter );
					}
				}
				if ( body != null )
				{
					Direction vecVrtxTmp;
					vecVrtxTmp = body.EndReflector.Origin - body.StartReflector.Origin;
					Direction vecBisectTmp;
					vecBisectTmp = plane.Normal.CrossProduct( vecVrtxTmp ).NormalizedVector();
					if ( isClockwise )
					{
						vecBisectTmp = vecBisectTmp * ( -1 );
					}
					// This is the corner shared by this segment's end and the next segment's
					// start.
					points.Add( segments[i].EndReflector.Origin + ( vecBisect + vecBisectTmp ).NormalizedVector() * diameter );
				}
				if ( i == segments.Count - 1 && !this.IsClosed() )
				{
					points.Add( segments[i].EndReflector.Origin + vecBisect * diameter );
				}
			}
			// The points become a new chain, whose ranges and frames are both computed before it
			// is returned.
			global::Fragments.PointPolylineChecker body2;
			body2 = new global::Fragments.PointPolylineChecker();
			body2.IsDirty = this.IsClosed();
			points.ForEach( delegate( Point3D point )
			{

				body2.AddPoint( point );
			}
			);
			body2.AssignParameterRanges();
			body2.ApplyFrame();
			return body2;
		}
	}
}
