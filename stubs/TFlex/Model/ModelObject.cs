using System.Collections.Generic;
using System.Threading;
using System;
// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>
    /// An object of a document. It is kept by the document it is created in and found again by its id.
    /// </summary>
    public class ModelObject
    {
        public Document Document { get; internal set; }

        public ObjectId ObjectId { get; internal set; }
        private static int lastId;
        private readonly Attributes attributes = new Attributes();

        public ModelObject()
        {
            ObjectId = new ObjectId(Interlocked.Increment(ref lastId));
        }

        public ModelObject(Document document) : this()
        {
            Document = document;
            document?.AddObject(this);
        }

        public string Name { get; set; }

        /// <summary>The values the host measures on this object; the stand-in has no kernel, so they are the values set here.</summary>
        public List<TFlex.Model.Measure.MeasureResult> MeasureResults { get; } = new List<TFlex.Model.Measure.MeasureResult>();

        /// <summary>Measures the objects (against the reference object): the values of each object, in order.</summary>
        public static TFlex.Model.Measure.MeasureResult[] Measure(ObjectArray objects, ModelObject reference)
        {
            var results = new List<TFlex.Model.Measure.MeasureResult>();
            foreach (ModelObject item in objects)
                results.AddRange(item.MeasureResults);
            return results.ToArray();
        }

        public virtual string DisplayName => Name;

        public ParentObjects Parents { get; } = new ParentObjects();

        public Attributes GetAttributes() => attributes;

        public virtual void Regenerate(bool updateOnly)
        {
        }
    
        /// <summary>The object type of the group the object is selected in.</summary>
        public ObjectType GroupType { get; set; }

        /// <summary>A reference to a model object, as an operation keeps it in one of its slots.</summary>
        public class Reference
        {
            public Reference(ModelObject obj)
            {
                Object = obj;
            }

            /// <summary>The object referred to.</summary>
            public ModelObject Object { get; }

            public static implicit operator Reference(ModelObject obj) => obj == null ? null : new Reference(obj);
        }

        /// <summary>The model object group the object is in; null when it is in none.</summary>
        public ModelObjectGroup ModelObjectGroup { get; set; }

        public bool IsInModelObjectGroup => ModelObjectGroup != null;

        /// <summary>Regenerates the object (an update only, not a full regeneration).</summary>
        public void Regenerate()
        {
            Regenerate(true);
        }

        /// <summary>Whether the object is gone: deleted from its document, or made in none.</summary>
        public bool IsDisposed => Document == null;

        private bool markedChanged;

        /// <summary>Marks the object changed, so the next regeneration rebuilds it.</summary>
        public void MarkChanged()
        {
            markedChanged = true;
        }

        /// <summary>Host side: whether the object was marked changed (for the next regeneration).</summary>
        public bool IsMarkedChanged => markedChanged;

        /// <summary>The object's text property of that name; a plain object has none, so null.</summary>
        public virtual string GetTextProperty(string name) => null;
}
}
