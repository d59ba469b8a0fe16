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
using System.Collections.Generic;
using System.Threading;

namespace TFlex.Model
{
    /// <summary>An object of a document; created in a document, it is kept by it.</summary>
    public class ModelObject
    {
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

        public Document Document { get; internal set; }

        public string Name { get; set; }

        public ObjectId ObjectId { get; }

        public virtual string DisplayName => Name;

        public List<ObjectParent> Parents { get; } = new List<ObjectParent>();

        public Attributes GetAttributes() => attributes;

        public virtual void Regenerate(bool full)
        {
        }
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class ModelObject
    {
        private static uint lastId;
        public ModelObject() { ObjectId = new ObjectId(++lastId); }
        public ModelObject(Document document) : this() { Document = document; document?.AddObject(this); }
        public Document Document { get; private set; }
        public string Name { get; set; }
        public ObjectId ObjectId { get; }
    }
}
