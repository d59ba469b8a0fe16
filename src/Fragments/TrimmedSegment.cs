/*
 * Extends a curve segment with a trim point and two fixed-end flags. The methods named
 * StartReflector and EndReflector hide the base members and return these flags, Reversed and
 * IsEndFree set them, and Curve returns the trim point. ContainsParameter moves one end of the
 * curve range to the given parameter, choosing the end by which side of the trim point the
 * parameter falls on and which ends are fixed. It returns Connecting when the start moves,
 * Connected when the end moves, and Disconnected otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using System.Drawing;

namespace Fragments
{
	public class TrimmedSegment: App.Model.Processing.CurveGuide
	{
		private BasePoint3D trimPoint;

		private bool isStartFixed;

		private bool isEndFixed;

		public new bool StartReflector()
		{

			return isStartFixed;
		}

		/// <summary>
		/// Sets the start-fixed flag, not any direction of the segment.
		/// </summary>
		public new void Reversed( bool value )
		{

			isStartFixed = value;
		}

		public new bool EndReflector()
		{

			return isEndFixed;
		}

		public void IsEndFree( bool value )
		{

			isEndFixed = value;
		}

		/// <summary>
		/// Returns the trim point; the geometric curve is reached through base.Curve.
		/// </summary>
		public new BasePoint3D Curve()
		{

			return trimPoint;
		}

		public TrimmedSegment( ChainJoiner.EdgeInput obj ): base( obj.Edge().Curve, obj.Edge().Interval )
		{

			trimPoint = obj.LastPoint();
			this.Reversed( false );
			this.IsEndFree( false );
		}

		/// <summary>
		/// Adds the base decorations, and then, if a trim point is set, a point decoration at that
		/// point drawn in BlueViolet with line width 20.
		/// </summary>
		public override Decoration[] CreateDecorations( bool isFirstDir = false, bool isReverseDir = true, double scale = 0.1 )
		{

			List<Decoration> decorations;
			decorations = new List<Decoration>();
			decorations.AddRange( base.CreateDecorations( isFirstDir, isReverseDir, scale ) );
			if ( trimPoint != null )
			{
				DecorationPoint ptDec;
				ptDec = new DecorationPoint( Localization2.ResourceStrings.OY(), new FloatVector( trimPoint ) );
				ptDec.Color = Color.BlueViolet;
				ptDec.LineWidth = 20;
				decorations.Add( ptDec );
			}
			return decorations.ToArray();
		}

		/// <summary>
		/// The range is reassigned on every call, even when the result is Disconnected.
		/// </summary>
		public new App.Model.Processing.ConnectionState ContainsParameter( double param )
		{

			App.Model.Processing.ConnectionState pickResult;
			pickResult = App.Model.Processing.ConnectionState.Disconnected;
			double paramSt;
			paramSt = this.CurveRange.Start;
			double paramEnd;
			paramEnd = this.CurveRange.End;
			double prec;
			prec = 0.00001;
			if ( trimPoint != null )
			{
				double paramTmp;
				// The trim point's parameter on the base curve decides which side of it the given
				// parameter lies on.
				paramTmp = base.Curve.Parameterize( trimPoint );
				// On open curves, a parameter below the trim point moves the start unless the
				// start is fixed, and a parameter above it moves the end unless the end is fixed.
				// For range [0, 10], trim at 4 and parameter 2, the range becomes [2, 10] and the
				// result is Connecting.
				if ( !( base.Curve is BaseCircleCurve ) && !( base.Curve is BaseEllipseCurve ) )
				{
					if ( param < paramTmp && !this.StartReflector() )
					{
						paramSt = param;
						pickResult = App.Model.Processing.ConnectionState.Connecting;
					}
					else if ( param > paramTmp && !this.EndReflector() )
					{
						paramEnd = param;
						pickResult = App.Model.Processing.ConnectionState.Connected;
					}
				}
				else
				{
					// On circles and ellipses, a trim parameter outside the range is shifted one
					// turn. For range [5, 7] and a trim parameter of 0.5, it becomes about 6.78.
					if ( !( ( this.CurveRange.Start - prec <= paramTmp ) && ( this.CurveRange.End + prec >= paramTmp ) ) )
					{
						paramTmp += 2 * Math.PI;
					}
					if ( ( this.CurveRange.Start - prec <= paramTmp ) && ( this.CurveRange.End + prec >= paramTmp ) )
					{
						// The given parameter gets the same one-turn shift. If it is still outside
						// the range, nothing moves.
						if ( !( ( this.CurveRange.Start - prec <= param ) && ( this.CurveRange.End + prec >= param ) ) )
						{
							param += 2 * Math.PI;
							if ( ( this.CurveRange.Start - prec <= param ) && ( this.CurveRange.End + prec >= param ) )
							{
								// At or before the trim point, the start moves; if the start is
								// fixed, the end moves instead.
								if ( param <= paramTmp )
								{
									if ( !this.StartReflector() )
									{
										paramSt = param;
										pickResult = App.Model.Processing.ConnectionState.Connecting;
									}
									else
									{
										paramEnd = param;
										pickResult = App.Model.Processing.ConnectionState.Connected;
									}
								}
								else if ( param > paramTmp )
								{
									if ( !this.EndReflector() )
									{
										paramEnd = param;
										pickResult = App.Model.Processing.ConnectionState.Connected;
									}
									else
									{
										paramSt = param;
										pickResult = App.Model.Processing.ConnectionState.Connecting;
									}
								}
							}
						}
						else if ( param <= paramTmp )
						{
							if ( !this.StartReflector() )
							{
								paramSt = param;
								pickResult = App.Model.Processing.ConnectionState.Connecting;
							}
							else
							{
								paramEnd = param;
								pickResult = App.Model.Processing.ConnectionState.Connected;
							}
						}
						else if ( param > paramTmp )
						{
							if ( !this.EndReflector() )
							{
								paramEnd = param;
								pickResult = App.Model.Processing.ConnectionState.Connected;
							}
							else
							{
								paramSt = param;
								pickResult = App.Model.Processing.ConnectionState.Connecting;
							}
						}
					}
				}
			}
			// Keeps the end at or after the start on closed curves. For example, [5.5, 0.3]
			// becomes [5.5, about 6.58].
			if ( ( base.Curve is BaseCircleCurve ) || ( base.Curve is BaseEllipseCurve ) )
			{
				if ( paramEnd < paramSt )
				{
					paramEnd += 2 * Math.PI;
				}
			}
			this.CurveRange =  new Interval( paramSt, paramEnd ) ;
			return pickResult;
		}
	}
}
