/*
 * Declares the common shape of a buildable element. It holds shared start and end parameters,
 * element collections and a segment count. Subclasses implement the setters for start, end, depth,
 * offset, count, width and height, and Build and Rebuild, which return the resulting sketch
 * elements for a document.
 */
namespace App.Ranges
{
    using System.Collections.ObjectModel;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using Dimensioning;

    public abstract class ElementBase
    {
        public Parameter StartParameter { get; set; }

        public Parameter EndParameter { get; set; }

        public bool IsClosed { get; set; }

        public int Segments { get; set; }

        public ReadOnlyCollection<SketchElement> StartElements { get; set; }

        public ReadOnlyCollection<SketchElement> EndElements { get; set; }

        public abstract PatternSettings Profile { get; set; }

        public abstract ulong Id { get; set; }

        public abstract ulong Depth { get; }

        public abstract ItemStyle Axis { get; set; }

        public abstract void SetStart(ulong value);

        public abstract void SetEnd(ulong value);

        public abstract void SetDepth(ulong value);

        public abstract void SetOffset(ulong value);

        public abstract void SetCount(ulong value);

        public abstract ReadOnlyCollection<SketchElement> Build(Document document, bool flag);

        public abstract ReadOnlyCollection<SketchElement> Rebuild(Document document, bool flag);

        public abstract bool IsValid();

        public abstract void SetWidth(ulong value);

        public abstract void SetHeight(ulong value);

        /// <summary>
        /// New elements start closed; the document argument is not kept here, so subclasses that
        /// need it must hold their own reference.
        /// </summary>
        public ElementBase(Document document)
        {
            IsClosed = true;
        }
    }
}
