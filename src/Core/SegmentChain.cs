/*
 * Represents a route step that holds a unique set of model items, optional start and end paths,
 * child steps, and a list of ignored identifiers. The start path drives two things: Classify
 * reports how an item's endpoints are reached by it, and UnboundElements keeps only the items that
 * are not links of it, which CreateView turns into a RouteFinder. RouteStep is implemented
 * explicitly, and some of its names map to different members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Geometry;
using Geometry2;

namespace Core
{
	public class SegmentChain : RouteStep, IEnumerable<IModelItem>
	{
		private Geometry.CurveSet elements = new Geometry.CurveSet();
		/// <summary>
		/// Holds the identifiers registered through IgnoreId; MatchingElements returns the stored
		/// items whose identifier appears here.
		/// </summary>
		private List<Guid> exceptionSet = new List<Guid>();
		private List<RouteStep> holes= new List<RouteStep>();
		/// <summary>
		/// Starts empty and this class never replaces it, so Tags yields no values.
		/// </summary>
		private object[] memo = new object[0];
        private readonly Guid id = Guid.NewGuid();
        private LinkChain startPath;
        private LinkChain endPath;

        /// <summary>
        /// Гуид 
        /// </summary>
        public Guid ChainId()
        {
            return id;
        }
		public IEnumerable<IModelItem> Elements()
		{
			return elements;
        }

        public IEnumerable<IModelItem> MatchingElements()
        {
            return elements.Where(IsIgnored);
        }

        public LinkChain StartPath()
        {
            return startPath;
        }

        public void StartPath(LinkChain path)
        {
            startPath = path;
        }

        public LinkChain EndPath()
        {
            return endPath;
        }

        public void EndPath(LinkChain path)
        {
            endPath = path;
        }
		
		public IEnumerator<IModelItem> GetEnumerator()
		{
			return this.Elements().GetEnumerator();
		}
		
		public ReachStatus Classify(IModelItem element)
		{
			ReachStatus relation = ReachStatus.Unknown;

			if (this.StartPath() != null )
			{
				ReachStatus cdot  = this.StartPath().EvaluateReach(element.Origin());
				ReachStatus edot = this.StartPath().EvaluateReach(element.Anchor());
				// Both endpoints Reached gives Reached. One Reached and the other Unreachable
				// gives Partial. Any other pair gives Unreachable, so Reached with Partial, for
				// example, yields Unreachable. Without a start path the result stays Unknown.
				relation = (cdot == ReachStatus.Reached && edot == ReachStatus.Reached) ? ReachStatus.Reached : ((cdot == ReachStatus.Reached && edot == ReachStatus.Unreachable) || (cdot == ReachStatus.Unreachable && edot == ReachStatus.Reached)) ? ReachStatus.Partial : ReachStatus.Unreachable;
			}
			return relation;
		}

		public void AddElement(IModelItem element)
		{
			elements.AddUnique(element);
		}

		public void AddElements(IEnumerable<IModelItem> items)
		{
			elements.AddUniqueRange(items);
		}

		/// <returns>
		/// A reference to an enumerator.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerable<object> Tags()
		{
			return memo;
		}
		
		public RouteFinder CreateView()
		{
			// Only the unbound items are copied into a fresh CurveSet, so the finder's bounds
			// cover those items alone.
			Geometry.CurveSet basicDataStructure = new Geometry.CurveSet(UnboundElements());
			
			return new RouteFinder(basicDataStructure, basicDataStructure.TotalBounds());
		}
		
		public IEnumerable<IModelItem> UnboundElements()
		{
			return elements.Where(IsUnbound);
		}

		public void IgnoreId(Guid seg)
		{
			if (!exceptionSet.Contains(seg))
			{
				exceptionSet.Add(seg);
			}
		}

		/// <summary>
		/// Ветви графа
		/// </summary>
		public void AddChild(RouteStep va)
		{
			holes.Add(va);
        }
        public IEnumerable<RouteStep> Children()
        {
            return holes;
        }

        public IEnumerable<LinkChain> CollectPaths()
        {
            List<LinkChain> result = new List<LinkChain>();
            // Each child adds its start path followed by its Descriptors. For a child that is a
            // SegmentChain these are gathered the same way, so paths from every nested level end
            // up in one flat list.
            foreach (RouteStep hole in Children())
            {
                result.Add(hole.Start());
                result.AddRange(hole.Descriptors());
            }
            return result;
        }

        private bool IsIgnored(IModelItem x)
		{
			return exceptionSet.Contains(x.Identifier());
		}

		/// <summary>
		/// Фильтация "отрезных" сегментов из графа
		/// </summary>
		private bool IsUnbound(IModelItem x)
		{
			// With no start path, every item counts as unbound.
			return this.StartPath() == null || this.StartPath().FindLink(e => e.Element().Identifier() == x.Identifier()) == null;
		}

        Guid RouteStep.Id() => ChainId();
        IEnumerable<IModelItem> RouteStep.Entities() => Elements();
        /// <summary>
        /// RouteStep.Children yields the ignored items, while the public Children returns the child
        /// steps, which RouteStep exposes as Groups.
        /// </summary>
        IEnumerable<IModelItem> RouteStep.Children() => MatchingElements();
        LinkChain RouteStep.Start() => StartPath();
        LinkChain RouteStep.End() => EndPath();
        IEnumerable<object> RouteStep.Values() => Tags();
        IEnumerable<RouteStep> RouteStep.Groups() => Children();
        RouteFinder RouteStep.Anchor() => CreateView();
        IEnumerable<IModelItem> RouteStep.Members() => UnboundElements();
        IEnumerable<LinkChain> RouteStep.Descriptors() => CollectPaths();
        /// <summary>
        /// SetId leaves this step's identifier unchanged; it adds the given identifier to the
        /// ignored list.
        /// </summary>
        void RouteStep.SetId(Guid id) => IgnoreId(id);
    }
}
