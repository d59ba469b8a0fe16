// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class Fragment3D : Object3D
    {
        public Fragment3D() { }
        public Fragment3D(string filePath, Document document) : base(document) { FilePath = filePath; }
        public Fragment3D(FileLink fileLink) : base(fileLink.Document) { FilePath = fileLink.FilePath; }
        public string FilePath { get; }
        public FragmentReferences Reference { get; } = new FragmentReferences();
        public virtual void Regenerate(bool full) { }
        public virtual object Clone() => MemberwiseClone();
    }
}
