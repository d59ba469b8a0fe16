/*
 * Declares the abstract contract for a sketch: its profile, segments, start and end id lists, and
 * size and position values with matching setters. It also declares a validity check and Build and
 * Rebuild calls that produce sketch elements for a document. The constructor takes a document but
 * keeps no state, so all data is left to subclasses.
 */
namespace App.Ranges
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using TFlex.Model;
    using Dimensioning;

    public abstract class SketchBase
    {
        public abstract PatternSettings Profile { get; }

        public abstract List<GeometryFeature> Segments { get; }

        public abstract List<ulong> StartIds { get; }

        public abstract List<ulong> EndIds { get; }

        public abstract ulong Depth { get; }

        public abstract ulong Height { get; }

        public abstract ulong Width { get; }

        public abstract List<ulong> Ids { get; }

        public abstract ulong Start { get; }

        public abstract ulong End { get; }

        public abstract void SetStart(ulong value);

        public abstract void SetEnd(ulong value);

        public abstract void SetDepth(ulong value);

        public abstract void SetHeight(ulong value);

        public abstract void SetWidth(ulong value);

        public abstract ReadOnlyCollection<SketchElement> Build(Document document);

        public abstract ReadOnlyCollection<SketchElement> Rebuild(Document document);

        public abstract bool IsValid();

        public abstract void SetOffset(ulong value);

        public abstract void SetCount(ulong value);

        public SketchBase(Document document)
        {
        }
    }
}
