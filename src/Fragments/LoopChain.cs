/*
 * Builds a closed chain from a loop's edges by walking from one edge to the next whose start or
 * end lies within 0.0001 of the current free end. An edge joined at its end is added reversed, and
 * the walk then continues from its start. The walk stops when no remaining edge connects, so edges
 * that cannot be reached are left out. A null loop, or one with no edges, makes Rebuild return
 * false with the segments cleared.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Fragments
{
	public class LoopChain: App.Model.Processing.SegmentChain
	{
		private BaseLoop loop;

		public LoopChain( BaseLoop loop )
		{

			this.loop = loop;
			// The chain is marked closed at construction and is never measured for closure.
			this.IsClosed( true );
		}

		protected override bool Rebuild()
		{

			bool res;
			res = true;
			// Clearing first lets every call to Rebuild start from an empty list. The Append calls
			// then set the dirty and stale flags again.
			this.ClearSegments();
			if ( ( ( this.loop != null ) && ( this.loop.Edges != null ) ) && ( this.loop.Edges.Length > 0 ) )
			{
				BaseEdge edge;
				edge = null;
				bool isProc;
				isProc = true;
				List<BaseEdge> borderEdges;
				borderEdges = new List<BaseEdge>();
				for ( int i = 0; i < this.loop.Edges.Length; i++ )
				{
					borderEdges.Add( this.loop.Edges[i] );
				}
				Point3D ptLst;
				ptLst = null;
				while ( isProc )
				{
					isProc = false;
					// The first pass takes the loop's first edge as it is and sets the walk going.
					if ( ( edge == null ) && ( borderEdges.Count > 0 ) )
					{
						edge = borderEdges[0];
						App.Model.Processing.CurveGuide frstBodyAdd;
						frstBodyAdd = new App.Model.Processing.CurveGuide( edge.Curve, edge.Interval );
						this.Append( frstBodyAdd );
						borderEdges.RemoveAt( 0 );
						isProc = true;
					}
					else if ( borderEdges.Count > 0 )
					{
						if ( ptLst == null )
						{
							// The free end is taken once, from the first edge's end. After that,
							// each match updates it.
							ptLst = edge.Curve.Eval( edge.Interval.End );
						}
						for ( int i = 0; i < borderEdges.Count; i++ )
						{
							Point3D ptSt;
							ptSt = borderEdges[i].Curve.Eval( borderEdges[i].Interval.Start );
							// When a start point matches, the edge keeps its direction and the
							// walk continues from its end.
							if ( ptLst.Distance( ptSt ) <= 0.0001 )
							{
								edge = borderEdges[i];
								ptLst = borderEdges[i].Curve.Eval( borderEdges[i].Interval.End );
								App.Model.Processing.CurveGuide bodyAdd;
								bodyAdd = new App.Model.Processing.CurveGuide( edge.Curve, edge.Interval );
								this.Append( bodyAdd );
								borderEdges.RemoveAt( i );
								isProc = true;
								break;
							}
							Point3D ptEnd;
							ptEnd = borderEdges[i].Curve.Eval( borderEdges[i].Interval.End );
							// When an end point matches, the edge is reversed and the walk
							// continues from its start.
							if ( ptLst.Distance( ptEnd ) <= 0.0001 )
							{
								edge = borderEdges[i];
								ptLst = borderEdges[i].Curve.Eval( borderEdges[i].Interval.Start );
								App.Model.Processing.CurveGuide bodyAdd;
								bodyAdd = new App.Model.Processing.CurveGuide( edge.Curve, edge.Interval );
								bodyAdd.Reversed =  true ;
								this.Append( bodyAdd );
								borderEdges.RemoveAt( i );
								isProc = true;
								break;
							}
						}
					}
				}
			}
			else
			{
				res = false;
			}
			return res;
		}
	}
}
