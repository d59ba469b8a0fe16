// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Visual
{
    public class DecorationManager
    {
    
        private static readonly System.Collections.Generic.Dictionary<Document, DecorationManager> managers = new System.Collections.Generic.Dictionary<Document, DecorationManager>();

        private readonly List<Decoration> decorations = new List<Decoration>();

        /// <summary>The decorations shown in the document's 3D view.</summary>
        public IReadOnlyList<Decoration> Decorations => decorations;

        /// <summary>The document's manager of decorations (one a document).</summary>
        public static DecorationManager GetManager(Document document)
        {
            lock (managers)
            {
                if (!managers.TryGetValue(document, out var manager))
                    managers[document] = manager = new DecorationManager();
                return manager;
            }
        }

        public void AddDecoration(Decoration decoration) => decorations.Add(decoration);

        public void RemoveAllDecorations() => decorations.Clear();

        /// <summary>Removes the decorations of the given name.</summary>
        public void RemoveDecoration(string name) => decorations.RemoveAll(d => d.Name == name);
}
}
