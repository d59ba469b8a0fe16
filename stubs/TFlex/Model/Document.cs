// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model
{
    /// <summary>
    /// A document keeps the objects created in it. Changes are made in a change block
    /// (BeginChanges … EndChanges); CancelChanges drops the objects created in the open block.
    /// </summary>
    public class Document
    {
        private readonly List<ModelObject> objects = new List<ModelObject>();
        private List<ModelObject> changed;

        /// <summary>A new document has one page and the model's coordinate system.</summary>
        public Document()
        {
            new Page(this);
            new TFlex.Model.Model3D.LCS(this);
        }

        public List<DiagnosticsMessage> Diagnostics { get; } = new List<DiagnosticsMessage>();

        public IEnumerable<ModelObject> GetObjects() => objects.ToArray();

        public IEnumerable<Page> GetPages() => objects.OfType<Page>().ToArray();

        internal void Register(ModelObject modelObject)
        {
            objects.Add(modelObject);
            changed?.Add(modelObject);
        }

        public bool BeginChanges(string name)
        {
            if (changed != null)
            {
                return false;
            }
            changed = new List<ModelObject>();
            return true;
        }

        public bool IsChanging() => changed != null;

        /// <summary>Regenerates the objects created in the open block.</summary>
        public bool ApplyChanges(bool full)
        {
            foreach (ModelObject modelObject in changed ?? new List<ModelObject>())
            {
                modelObject.Regenerate(full);
            }
            return true;
        }

        public bool EndChanges()
        {
            bool wasChanging = changed != null;
            changed = null;
            return wasChanging;
        }

        public void CancelChanges()
        {
            foreach (ModelObject modelObject in changed ?? new List<ModelObject>())
            {
                objects.Remove(modelObject);
            }
            changed = null;
        }
    }
}
