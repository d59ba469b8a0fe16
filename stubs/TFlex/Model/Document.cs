// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class Document
    {
        private readonly List<ModelObject> objects = new List<ModelObject>();
        private int changes;
        internal void AddObject(ModelObject modelObject) { objects.Add(modelObject); }
        public IEnumerable<ModelObject> GetObjects() => objects.ToArray();
        public IEnumerable<Variable> GetVariables() { foreach (ModelObject o in objects) if (o is Variable v) yield return v; }
        public string FileName { get; set; }
        public DiagnosticsMessageCollection Diagnostics { get; } = new DiagnosticsMessageCollection();
        public bool IsChanging() => changes > 0;
        public void BeginChanges(string name) { changes++; }
        public bool EndChanges() { if (changes == 0) return false; changes--; return true; }
        public Selection Selection { get; } = new Selection();
    }
}
