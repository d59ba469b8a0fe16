/*
 * Collects picked edges into a chain of TrimmedSegment items. TryAppend adds the first edge
 * outright; for each later edge it only reports whether that edge's curve meets the current last
 * segment. Rebuild only recomputes the closed flag from the endpoints of the first and last
 * segments. The casts to CurveGuide reach the base Curve, because TrimmedSegment hides Curve with
 * a method that returns its trim point.
 */
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Fragments
{
	public class ChainJoiner: App.Model.Processing.SegmentChain
	{
		protected override bool Rebuild()
		{

			bool result;
			this.CheckClosed();
			result = true;
			return result;
		}

		/// <summary>
		/// Hides the base getter with a method that has no return value. With two or more segments,
		/// if any segment is reversed, every segment is set to reversed.
		/// </summary>
		public new void IsDirty()
		{

			if ( this.SegmentCount() > 1 )
			{
				bool isClsd;
				isClsd = false;
				for ( int i = 0; i < this.SegmentCount(); i++ )
				{
					if ( this.SegmentAt( i ).Reversed )
					{
						isClsd = true;
						break;
					}
				}
				if ( isClsd )
				{
					for ( int i = 0; i < this.SegmentCount(); i++ )
					{
						this.SegmentAt( i ).Reversed =  true ;
					}
				}
			}
		}

		/// <summary>
		/// Fewer than two segments leave the closed flag unchanged. Otherwise, the fixed-end flags
		/// of the first and last segments choose which pair of endpoints is compared, with a
		/// tolerance of 0.00001. A combination that matches no branch also leaves the flag
		/// unchanged.
		/// </summary>
		private void CheckClosed()
		{

			if ( this.SegmentCount() < 2 )
			{
				return;
			}
			TrimmedSegment firstBody;
			firstBody = this.SegmentAt( 0 ) as TrimmedSegment;
			TrimmedSegment lastBody;
			lastBody = this.SegmentAt( this.SegmentCount() - 1 ) as TrimmedSegment;
			Point3D ptSt;
			ptSt = ( ( App.Model.Processing.CurveGuide )firstBody ).Curve.Eval( firstBody.CurveRange.Start );
			Point3D ptEnd;
			ptEnd = ( ( App.Model.Processing.CurveGuide )firstBody ).Curve.Eval( firstBody.CurveRange.End );
			Point3D ptStLst;
			ptStLst = ( ( App.Model.Processing.CurveGuide )lastBody ).Curve.Eval( lastBody.CurveRange.Start );
			Point3D ptEndLst;
			ptEndLst = ( ( App.Model.Processing.CurveGuide )lastBody ).Curve.Eval( lastBody.CurveRange.End );
			if ( !firstBody.StartReflector() )
			{
				if ( lastBody.EndReflector() )
				{
					this.IsClosed( ptSt.Distance( ptStLst ) <= 0.00001 );
					return;
				}
				if ( lastBody.StartReflector() )
				{
					this.IsClosed( ptSt.Distance( ptEndLst ) <= 0.00001 );
					return;
				}
			}
			else if ( !firstBody.EndReflector() )
			{
				if ( lastBody.EndReflector() )
				{
					this.IsClosed( ptEnd.Distance( ptStLst ) <= 0.00001 );
					return;
				}
				if ( lastBody.StartReflector() )
				{
					this.IsClosed( ptEnd.Distance( ptEndLst ) <= 0.00001 );
				}
			}
		}

		/// <summary>
		/// Returns false whenever the chain was empty, even though the edge is appended in that
		/// case. For a non-empty chain, nothing is appended; the result only says whether an
		/// intersection was found.
		/// </summary>
		public bool TryAppend( EdgeInput obj )
		{

			bool result;
			result = false;
			if ( this.SegmentCount() == 0 )
			{
				this.Append( new TrimmedSegment( obj ) );
			}
			else
			{
				TrimmedSegment lastBody;
				lastBody = new TrimmedSegment( obj );
				TrimmedSegment firstBody;
				firstBody = this.SegmentAt( this.SegmentCount() - 1 ) as TrimmedSegment;
				BaseInterval intrvlFrst;
				// Both search intervals start unbounded. Circles and ellipses use their own range
				// instead, since their parameter repeats every turn.
				intrvlFrst = new Interval( double.MinValue, double.MaxValue );
				BaseInterval intrvlLst;
				intrvlLst = new Interval( double.MinValue, double.MaxValue );
				if ( ( ( ( App.Model.Processing.CurveGuide )firstBody ).Curve is BaseCircleCurve ) || ( ( ( App.Model.Processing.CurveGuide )firstBody ).Curve is BaseEllipseCurve ) )
				{
					intrvlFrst = firstBody.CurveRange;
				}
				if ( ( ( ( App.Model.Processing.CurveGuide )lastBody ).Curve is BaseCircleCurve ) || ( ( ( App.Model.Processing.CurveGuide )lastBody ).Curve is BaseEllipseCurve ) )
				{
					intrvlLst = lastBody.CurveRange;
				}
				// A fixed end of the current last segment limits the search to that segment's
				// range bound on that side.
				if ( firstBody.StartReflector() )
				{
					intrvlFrst = new Interval( firstBody.CurveRange.Start, intrvlFrst.End );
				}
				if ( firstBody.EndReflector() )
				{
					intrvlFrst = new Interval( intrvlFrst.Start, firstBody.CurveRange.End );
				}
				IntersectCurveData result2;
				result2 = ( ( App.Model.Processing.CurveGuide )firstBody ).Curve.IntersectCurve( intrvlFrst, ( ( App.Model.Processing.CurveGuide )lastBody ).Curve, intrvlLst );
				// Accepted only if at least one intersection exists and the first one has finite
				// parameters on both curves.
				if ( ( ( result2 != null ) && ( result2.Length != 0 ) && !double.IsInfinity( result2[0].Param1 ) ) && !double.IsInfinity( result2[0].Param2 ) )
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Pairs an edge with a point. TrimmedSegment uses the point as its trim point.
		/// </summary>
		public class EdgeInput
		{
			private BaseEdge edge;

			private BasePoint3D lastPoint;

			public BaseEdge Edge()
			{

				return edge;
			}

			public BasePoint3D LastPoint()
			{

				return lastPoint;
			}

			public EdgeInput( BaseEdge edge, BasePoint3D ptLst )
			{

				this.edge = edge;
				lastPoint = ptLst;
			}
		}
	}
}
