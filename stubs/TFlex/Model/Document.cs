// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;
using System;
using TFlex.Model.Model2D;

namespace TFlex.Model
{
    /// <summary>
    /// A document: it keeps the objects created in it, each under its own id.
    /// </summary>
    public class Document : IDisposable
    {
        private readonly List<ModelObject> objects = new List<ModelObject>();

        public IEnumerable<ModelObject> Objects => this.objects;

        public ModelObject GetObjectById(ObjectId id) => this.objects.FirstOrDefault(o => (uint)o.ObjectId == (uint)id);
        private readonly Attributes attributes = new Attributes();
        private int changeLevel;

        /// <summary>A new document has its first page, named as a host names it.</summary>
        public Document()
        {
            new Page(this) { Name = "Page 1" };
        }

        public Document(string fileName, bool readOnly, bool visible)
        {
            FileName = fileName;
            ReadOnly = readOnly;
            Visible = visible;
        }

        public string FileName { get; private set; }

        public bool ReadOnly { get; private set; }

        public bool Visible { get; private set; } = true;

        public bool IsDisposed { get; private set; }

        internal void AddObject(ModelObject obj)
        {
            objects.Add(obj);
            if (changeLevel > 0)
                createdInChanges.Add(obj);
        }

        public ICollection<ModelObject> GetObjects() => objects.ToArray();

        public Attributes GetAttributes() => attributes;

        public bool IsChanging() => changeLevel > 0;

        public void BeginChanges(string name)
        {
            if (changeLevel == 0)
                changesName = name;
            changeLevel++;
        }

        public bool EndChanges()
        {
            if (changeLevel == 0)
                return false;
            changeLevel--;
            if (changeLevel == 0)
            {
                createdInChanges.Clear();
                UndoSteps.Add(changesName);
            }
            return true;
        }

        private string changesName;

        /// <summary>Host side: the document's undo steps, one for each outermost change block ended (its name).</summary>
        public List<string> UndoSteps { get; } = new List<string>();

        public bool EndChanges(bool regenerate) => EndChanges();

        /// <summary>The object of that id; null for no id.</summary>
        public ModelObject GetObjectById(ObjectId? id) => id.HasValue ? GetObjectById(id.Value) : null;

        public bool EndChanges(bool regenerate, bool notify) => EndChanges();

        public bool EndChanges(bool regenerate, bool notify, bool undo) => EndChanges();

        /// <summary>Drops the changes of the open change block; the flag (regenerate afterwards) changes nothing here.</summary>
        public void CancelChanges(bool regenerate) => CancelChanges();

        public void CancelChanges()
        {
            if (changeLevel > 0)
                changeLevel--;
            if (changeLevel == 0)
            {
                foreach (ModelObject created in createdInChanges)
                    objects.Remove(created);
                createdInChanges.Clear();
            }
        }

        /// <summary>Takes the changes into the model: its variables are evaluated and, asked to regenerate, its objects rebuilt in order (nodes, coordinate systems, operations...).</summary>
        public bool ApplyChanges(bool regenerate)
        {
            foreach (Variable variable in GetVariables())
                variable.Regenerate(true);
            if (regenerate)
                foreach (ModelObject modelObject in objects.ToArray())
                    if (!(modelObject is Variable))
                        modelObject.Regenerate(true);
            return true;
        }

        public void Close()
        {
            IsDisposed = true;
            Application.Documents.Remove(this);
        }

        /// <summary>How many millimetres the document's length unit is (1 for a document in millimetres).</summary>
        public double LengthUnitScale { get; set; } = 1.0;

        public ICollection<Variable> GetVariables() => objects.OfType<Variable>().ToList();

        public Variable FindVariable(string name) => objects.OfType<Variable>().FirstOrDefault(v => v.Name == name);

        public Variable CreateRealVariable(string name, double value)
        {
            return new Variable(this) { Name = name, RealValue = value };
        }

        public Variable CreateTextVariable(string name, string value)
        {
            return new Variable(this, true) { Name = name, TextValue = value };
        }

        public ICollection<Page> GetPages() => objects.OfType<Page>().ToList();

        public ICollection<Layer> GetLayers() => objects.OfType<Layer>().ToList();

        public ICollection<Dimension> GetDimensions() => objects.OfType<Dimension>().ToList();
        public DiagnosticsMessageCollection Diagnostics { get; } = new DiagnosticsMessageCollection();
        public Selection Selection { get; } = new Selection();

        /// <summary>Host side: the plug-ins attached to the document.</summary>
        public List<Plugin> AttachedPlugins { get; } = new List<Plugin>();

        public void AttachPlugin(Plugin plugin)
        {
            if (!AttachedPlugins.Contains(plugin))
                AttachedPlugins.Add(plugin);
        }

        public View ActiveView { get; set; }

        /// <summary>Removes the given objects from the document (null entries are skipped).</summary>
        public bool DeleteObjects(ObjectArray objectArray, DeleteOptions options)
        {
            foreach (ModelObject obj in objectArray)
            {
                if (obj != null && objects.Remove(obj))
                    obj.Document = null;
            }
            return true;
        }

        /// <summary>The objects created in the open change block; cancelling the block drops them.</summary>
        private readonly List<ModelObject> createdInChanges = new List<ModelObject>();
    
        public bool ApplyChanges() => ApplyChanges(true);

        /// <summary>The document's links to other files.</summary>
        public FileLinks FileLinks { get; } = new FileLinks();

        /// <summary>The document's identifier for the time it is open.</summary>
        public Guid Guid { get; } = Guid.NewGuid();

        public ICollection<Area> GetAreas() => objects.OfType<Area>().ToList();

        /// <summary>The stand-in keeps its documents in memory: there is no file to write.</summary>
        public bool Save() => true;

        /// <summary>Saves the document under a new file name: the stand-in writes an empty file there (it keeps the
        /// content in memory) so that the file can be opened again, and the document takes that name.</summary>
        public bool SaveAs(string fileName)
        {
            System.IO.File.WriteAllBytes(fileName, new byte[0]);
            FileName = System.IO.Path.GetFullPath(fileName);
            return true;
        }

        /// <summary>Redraws the document's views; the stand-in has none.</summary>
        public void Redraw(bool full)
        {
        }

        public ICollection<Outline> GetOutlines() => objects.OfType<Outline>().ToList();

        public ModelObject GetObjectById(uint id) => GetObjectById(ObjectId.Create(id));

        public ModelObject GetObjectById(ulong id) => GetObjectById(ObjectId.Create((uint)id));

        public IEnumerable<ModelObjectGroup> ModelObjectGroups => objects.OfType<ModelObjectGroup>().ToList();

        public IEnumerable<Model3D.BodyPart> Bodies => objects.OfType<Model3D.BodyPart>().ToList();

        /// <summary>The path of the document's file (empty for a new document).</summary>
        public string FilePath => FileName ?? string.Empty;

        /// <summary>Removes the page; with DeletePageObjects also the objects that stand on it (those whose Page is it).</summary>
        public bool DeletePage(Page page, DeleteOptions options)
        {
            if (options != null && options.DeletePageObjects)
            {
                foreach (ModelObject obj in objects.Where(o => o.GetType().GetProperty("Page")?.GetValue(o) == page).ToList())
                {
                    objects.Remove(obj);
                    obj.Document = null;
                }
            }
            if (page != null && objects.Remove(page))
            {
                page.Document = null;
            }
            return true;
        }

        /// <summary>Regenerates the 3D model: the document's objects, in full.</summary>
        public void Regenerate3D() => Regenerate(new RegenerateOptions { Full = true });

        /// <summary>Regenerates the document's objects (variables first, as ApplyChanges does).</summary>
        public void Regenerate(RegenerateOptions options)
        {
            bool updateOnly = options == null || !options.Full;
            foreach (Variable variable in GetVariables())
                variable.Regenerate(updateOnly);
            foreach (ModelObject modelObject in objects.ToArray())
                if (!(modelObject is Variable))
                    modelObject.Regenerate(updateOnly);
    }

        /// <summary>The document's title: its file name without the extension (empty for a new document).</summary>
        public string Title => string.IsNullOrEmpty(FileName) ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(FileName);

        /// <summary>The document's object of that name; null when there is none.</summary>
        public ModelObject GetObjectByName(string name) => objects.FirstOrDefault(o => o.Name == name);

        /// <summary>The document's internal databases (tables).</summary>
        public ICollection<InternalDatabase> GetDatabases() => objects.OfType<InternalDatabase>().ToList();

        public void Dispose()
        {
            IsDisposed = true;
        }

        /// <summary>Makes this the host's active document.</summary>
        public void Activate()
        {
            Application.ActiveDocument = this;
        }

        /// <summary>The 2D fragments of the document.</summary>
        public ICollection<Model2D.Fragment> GetFragments() => objects.OfType<Model2D.Fragment>().ToList();

        /// <summary>The product structures of the document.</summary>
        public ICollection<ProductStructure> GetProductStructures() => objects.OfType<ProductStructure>().ToList();

        /// <summary>Joins the last two undo steps into one (under the first one's name).</summary>
        public void MergeTwoTailUndoBlocks()
        {
            if (UndoSteps.Count > 1)
                UndoSteps.RemoveAt(UndoSteps.Count - 1);
        }
    }
}
