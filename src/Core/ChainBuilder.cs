/*
 * Splits a closed chain of segments into groups separated by cut segments. Build first marks each
 * non-null segment as In or Cut. It then walks those marks in chain order, collects each run of
 * consecutive In segments between its first and last identifiers, and wraps each run in an
 * IdentifiedGroup. The marks and the groups are both stored on the returned SegmentGroups. A run
 * that loops back to the first In segment is merged with the first run, so a group can span the
 * seam of the loop.
 */
using System;
using System.Collections.Generic;
using Geometry;
using Geometry2;

namespace Core 
{
	public class ChainBuilder : IEntityFactory
	{
		SegmentGroups IEntityFactory.Create(LinkChain chain) => Build(chain);

		public SegmentGroups Build(LinkChain chain)
		{
			SegmentGroups result = new SegmentGroups();

			List<IdentifiedGroup> cutObjList = new List<IdentifiedGroup>();

			// The extent returned here is discarded; MarkSegments asks the chain for it again for
			// each line.
			chain.GetExtent();

			result.Marks(MarkSegments(chain));
			
			foreach(var segments in SplitByMarks(result.Marks(), chain))
			{
				cutObjList.Add(new IdentifiedGroup(segments));
			}

			result.Chains(cutObjList);

			return result;
		}

		private IEnumerable<MarkedSegment> MarkSegments(LinkChain chain)
		{
			List<MarkedSegment> result = new List<MarkedSegment>();
			
			foreach (SegmentNode seg in chain)
			{
				if (seg == null) continue;

				//Проверим сегмент на отрезной
				if (seg.Element().Settings().Kind() != ShapeKind.Line)
				{
					//Не линйия: точно не отрезной используем метку in
					result.Add(new MarkedSegment(SegmentMark.In, seg));
					continue;
				}

				Edge iRelation, jRelation;
				if (chain.GetExtent().TouchesEdges(seg.Element().Origin(), out iRelation))
				{
					if (chain.GetExtent().TouchesEdges(seg.Element().Anchor(), out jRelation))
					{
						// A line is Cut only when both endpoints lie on the extent boundary and
						// share at least one edge flag, so that it runs along one side. A line
						// running from one edge to a different edge stays In.
						if ((iRelation & jRelation) != 0)
						{
							result.Add(new MarkedSegment(SegmentMark.Cut, seg));
							continue;
						}
					}
				}
				result.Add(new MarkedSegment(SegmentMark.In, seg));
			}
			
			return result;
		}





		/// <summary>
		/// start and end hold the identifiers of the open run, or Guid.Empty when no run is open.
		/// firstId is the first In segment of the whole pass, and wrapEnd is the end of the run
		/// that began with it.
		/// </summary>
		private List<IEnumerable<SegmentNode>> SplitByMarks(IEnumerable<MarkedSegment> marckedSegments, LinkChain cutEnt)
		{

			Guid start = Guid.Empty; //Начало отрезка
			Guid end = Guid.Empty; //конец отрезка
			List<IEnumerable<SegmentNode>> result =  new List<IEnumerable<SegmentNode>>();//сам отрезок

			Guid firstId = Guid.Empty;
			Guid wrapEnd = Guid.Empty;

			foreach (MarkedSegment seg in marckedSegments)
			{
				bool wrapped = false;

				if (seg.Mark() == SegmentMark.In)
				{
					if (start == Guid.Empty)
					{
						if (firstId == Guid.Empty) { firstId = seg.Segment().Identifier(); wrapEnd = firstId; }
						start = seg.Segment().Identifier();
						end = seg.Segment().Identifier();
					}
					else
					{
						end = seg.Segment().Identifier();
						if(start == firstId) wrapEnd = end;
						// If the segment after this one is the first In segment seen, the run has
						// gone round the loop; the end is pinned to the last segment of the first
						// run.
						if (seg.Segment().Next().Identifier() == firstId)
						{
							end = wrapEnd;
							wrapped = true;
						}
					}
				}
				else
				{

					// A Cut segment closes the open run; start equal to end means a run of one
					// segment.
					if (start == end && start != Guid.Empty && end != Guid.Empty)
					{
						List<SegmentNode> newSegments = new List<SegmentNode>();
						var rezultSegments = cutEnt.EnumerateBetween(start, end); 

						while (rezultSegments.MoveNext())
						{
							newSegments.Add(rezultSegments.Current);
						}
						result.Add(newSegments);
						start = Guid.Empty;
						end = Guid.Empty;
					}
					else if (start != Guid.Empty && end != Guid.Empty)
					{
						List<SegmentNode> newSegments = new List<SegmentNode>();
						var rezultSegments = cutEnt.EnumerateBetween(start, end);
						while (rezultSegments.MoveNext())
						{
							newSegments.Add(rezultSegments.Current);
						}
						result.Add(newSegments);
						if(wrapped)result.RemoveAt(0);
						start = Guid.Empty;
						end = Guid.Empty;
					}
				}
				// Example: the marks are In A, Cut B, In C, In D, and D.Next() is A. B closes the
				// run [A]. At D the end becomes wrapEnd, which is A, so the run from C to A is
				// collected and RemoveAt(0) drops the separate [A] group that it now contains.
				if (wrapped)
				{
					List<SegmentNode> newSegments = new List<SegmentNode>();
					var rezultSegments = cutEnt.EnumerateBetween(start, end);
					while (rezultSegments.MoveNext())
					{
						newSegments.Add(rezultSegments.Current);
					}
					result.Add(newSegments);

					result.RemoveAt(0);
					start = Guid.Empty;
					end = Guid.Empty;
				}

			}

			// Flushes a run that is still open when the marks run out.
			if (start != Guid.Empty && end != Guid.Empty)
			{
				List<SegmentNode> newSegments = new List<SegmentNode>();
				var rezultSegments = cutEnt.EnumerateBetween(start, end);
				while (rezultSegments.MoveNext())
				{
					newSegments.Add(rezultSegments.Current);
				}
				result.Add(newSegments);
			}

			return result;
		}
	}

}
