/*
 * Places evenly spaced PatternPoints along a chain of edges. Generate returns an empty list unless
 * Activation is Active. Otherwise it uses LayoutAcrossEdges when Fitted is false, treating the
 * edges as one continuous path, or LayoutPerEdge when Fitted is true, spacing each edge on its own
 * inside Margin. Both layouts add Pitch and offsets derived from curve lengths directly to curve
 * parameters. When Oriented is set, a frame is carried from edge to edge to supply Normal and
 * Binormal; otherwise those stay null.
 */
using System.Collections.Generic;
using App.Config;
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
	public class EdgeSpacing
	{
		public enum ActivationState
		{
			Inactive,
			Active
		}

		public enum EdgeAlignment
		{
			Start,
			Center,
			End
		}

		private List<BaseEdge> edges = new List<BaseEdge>();

		private ActivationState activation;

		private EdgeAlignment alignment;

		private bool fitted;

		private double pitch;

		private double offset;

		private double margin;

		private bool oriented;

		public ActivationState Activation
		{
			get { return activation; }
			set { activation = value; }
		}

		public EdgeAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

		public bool Fitted
		{
			get { return fitted; }
			set { fitted = value; }
		}

		public double Pitch
		{
			get { return pitch; }
			set { pitch = value; }
		}

		public double Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		public double Margin
		{
			get { return margin; }
			set { margin = value; }
		}

		public bool Oriented
		{
			get { return oriented; }
			set { oriented = value; }
		}

		/// <summary>
		/// Defaults are not fitted, active and centered; the caller's list is kept by reference,
		/// not copied.
		/// </summary>
		public EdgeSpacing(List<BaseEdge> edges)
		{
			this.edges = edges;
			Fitted = false;
			Activation = ActivationState.Active;
			Alignment = EdgeAlignment.Center;
		}

		public PatternPointList Generate()
		{
			PatternPointList result = new PatternPointList();
			ActivationState state = Activation;
			if (state != ActivationState.Inactive && state == ActivationState.Active)
			{
				result = ((!Fitted) ? LayoutAcrossEdges() : LayoutPerEdge());
			}
			return result;
		}

		private double GetTotalLength()
		{
			double length = 0.0;
			// Sums each edge's curve length over its own interval.
			edges.ForEach(delegate(BaseEdge edge)
			{
				BaseInterval interval = edge.Interval;
				length += edge.Curve.Length(interval);
			});
			return length;
		}

		public PatternPointList LayoutAcrossEdges()
		{
			PatternPointList result = new PatternPointList();
			CoordinateSystem frame = null;
			if (edges.Count > 0)
			{
				double totalLength = GetTotalLength();
				if (totalLength != 0.0)
				{
					// The point count is the truncated number of whole pitches; e.g. total 10 and
					// Pitch 3 give 3 points spanning 6, so Center starts at 2, End at 4 and Start
					// at 0.
					int count = (int)(totalLength / Pitch);
					double span = (double)(count - 1) * Pitch;
					double startOffset = 0.0;
					EdgeAlignment edgeAlignment = Alignment;
					switch (edgeAlignment)
					{
						case EdgeAlignment.Center:
							startOffset = (totalLength - span) / 2.0;
							break;
						case EdgeAlignment.End:
							startOffset = totalLength - span;
							break;
					}
					// carry is how far into the next edge its first point lies; done counts points
					// across all edges, so placement stops at count.
					double carry = 0.0;
					int done = 0;
					for (int i = 0; i < edges.Count; i++)
					{
						BaseEdge baseEdge = edges[i];
						BaseInterval interval = baseEdge.Interval;
						baseEdge.Curve.Length(interval);
						Direction yDirection = null;
						Direction xDirection = null;
						Direction tangentDirection = null;
						tangentDirection = baseEdge.Curve.Tangent(interval.Start);
						Point3D p = baseEdge.Curve.Eval(interval.Start);
						if (Oriented)
						{
							// The first oriented edge builds a frame from its tangent and a
							// perpendicular. Later edges derive theirs from the previous frame
							// through FrameAlongDirection, so the frame carries over in edge
							// order.
							if (frame == null)
							{
								frame = new CoordinateSystem(0.001);
								frame.Origin = p;
								frame.DirectionX = tangentDirection;
								frame.DirectionZ = ((BaseDirection)((BaseDirection)frame.DirectionX).MakeOrtho()).NormalizedVector();
								frame.DirectionY = ((BaseDirection)((BaseDirection)frame.DirectionX).CrossProduct(frame.DirectionZ)).NormalizedVector();
								xDirection = frame.DirectionY;
								yDirection = frame.DirectionZ;
							}
							else
							{
								frame = frame.FrameAlongDirection(tangentDirection, p);
								xDirection = frame.DirectionY;
								yDirection = frame.DirectionZ;
							}
						}
						// lastParam starts one pitch before this edge's first candidate, so if no
						// point lands on the edge, carry shrinks by exactly the edge's parameter
						// length.
						double lastParam = interval.Start + carry - Pitch + (i == 0 ? startOffset : 0.0);
						for (int j = 0; done < count; j++)
						{
							double paramValue = (double)j * Pitch + carry;
							if (i == 0)
							{
								paramValue += startOffset;
							}
							paramValue += interval.Start;
							if (paramValue <= interval.End)
							{
								if (!(paramValue < interval.Start))
								{
									Point3D point3D = baseEdge.Curve.Eval(paramValue);
									if (point3D != null)
									{
										PatternPoint item = new PatternPoint
										{
											Point = point3D,
											Tangent = tangentDirection,
											Normal = yDirection,
											Binormal = xDirection
										};
										result.Add(item);
										done++;
										lastParam = paramValue;
									}
								}
							}
							else
							{
								// This carries the remaining distance into the next edge; e.g.
								// edge [0,5], last point at 2 and Pitch 4 give carry 1, so the
								// next edge's first point lies 1 past its start.
								carry = Pitch - (interval.End - lastParam);
								break;
							}
						}
					}
				}
			}
			return result;
		}

		private PatternPointList LayoutPerEdge()
		{
			PatternPointList result = new PatternPointList();
			CoordinateSystem frame = null;
			if (edges.Count > 0)
			{
				for (int i = 0; i < edges.Count; i++)
				{
					Direction yDirection = null;
					Direction xDirection = null;
					Direction tangentDirection = null;
					BaseEdge baseEdge = edges[i];
					BaseInterval interval = baseEdge.Interval;
					double length = baseEdge.Curve.Length(interval);
					// Counts whole pitches inside both margins; e.g. length 10, Margin 1 and Pitch
					// 3 give 2 points spanning 3. Start places them at 1 and 4, End at 6 and 9,
					// and Center at 3.5 and 6.5.
					int count = (int)((length - 2.0 * Margin) / Pitch);
					tangentDirection = baseEdge.Curve.Tangent(interval.Start);
					Point3D p = baseEdge.Curve.Eval(interval.Start);
					if (Oriented)
					{
						if (frame == null)
						{
							frame = new CoordinateSystem(0.001);
							frame.Origin = p;
							frame.DirectionX = tangentDirection;
							frame.DirectionZ = ((BaseDirection)((BaseDirection)frame.DirectionX).MakeOrtho()).NormalizedVector();
							frame.DirectionY = ((BaseDirection)((BaseDirection)frame.DirectionX).CrossProduct(frame.DirectionZ)).NormalizedVector();
							xDirection = frame.DirectionY;
							yDirection = frame.DirectionZ;
						}
						else
						{
							frame = frame.FrameAlongDirection(tangentDirection, p);
							xDirection = frame.DirectionY;
							yDirection = frame.DirectionZ;
						}
					}
					// Each edge's start point is added first, on top of the count spaced points.
					PatternPoint item = new PatternPoint
					{
						Point = baseEdge.Curve.Eval(interval.Start),
						Tangent = tangentDirection,
						Normal = yDirection,
						Binormal = xDirection
					};
					result.Add(item);
					double span = (double)(count - 1) * Pitch;
					// Initial value only; each alignment below sets the start offset within the
					// margins.
					double startOffset = Margin + (length - span) / 2.0;
					EdgeAlignment edgeAlignment = Alignment;
					switch (edgeAlignment)
					{
						case EdgeAlignment.Start:
							startOffset = Margin;
							break;
						case EdgeAlignment.Center:
							startOffset = (length - span) / 2.0;
							break;
						case EdgeAlignment.End:
							startOffset = length - Margin - span;
							break;
					}
					startOffset += interval.Start;
					for (int j = 0; j < count; j++)
					{
						double paramValue = (double)j * Pitch + startOffset;
						// Candidates outside the edge's interval are skipped rather than clamped.
						if (!(paramValue < interval.Start) && !(paramValue > interval.End))
						{
							Point3D point3D = baseEdge.Curve.Eval(paramValue);
							if (point3D != null)
							{
								PatternPoint item2 = new PatternPoint
								{
									Point = point3D,
									Tangent = tangentDirection,
									Normal = yDirection,
									Binormal = xDirection
								};
								result.Add(item2);
							}
						}
					}
				}
			}
			return result;
		}
	}
}
