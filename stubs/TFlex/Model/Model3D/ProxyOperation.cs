// Stand-in of the CAD host's API (see README).
// The host calls the protected hooks; the public members marked "host side" are how the stand-in host does it.
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>The plug-in's side of an external operation: the plug-in derives its operations from it.</summary>
    public class ProxyOperation : ProxyObject
    {
        private readonly List<TexturedBody> solids = new List<TexturedBody>();

        public ProxyOperation()
        {
        }

        public ProxyOperation(IntPtr handle) : base(handle)
        {
        }

        /// <summary>A body an operation's geometry is made of (the generators make these).</summary>
        public class TexturedBody : Geometry.Body
        {
            internal TexturedBody(IEnumerable<Geometry.BasePoint3D> points) : base(points)
            {
            }
        }

        /// <summary>The host's operation of this proxy; null until the proxy is put in a document.</summary>
        public ExternalOperation Operation { get; internal set; }

        /// <summary>Builds the operation's bodies (with AddSolid); false when it fails.</summary>
        protected virtual bool MakeGeometry() => true;

        /// <summary>Whether the operation has to be built again.</summary>
        protected virtual bool IsReallyChanged() => true;

        /// <summary>The objects the host marks while the operation is selected.</summary>
        protected virtual IEnumerable<ModelObject> GetMarkObjects() => new ModelObject[0];

        protected virtual PropertyChange EditProperties() => PropertyChange.None;

        /// <summary>Adds a solid to the operation's result.</summary>
        protected void AddSolid(TexturedBody body)
        {
            solids.Add(body);
        }

        /// <summary>Reports a message in the document's diagnostics.</summary>
        protected void AddDiagnosticsMessage(DiagnosticsMessage message)
        {
            Operation?.Document?.Diagnostics.Add(message);
        }

        /// <summary>Host side: the solids the last build made.</summary>
        public IReadOnlyList<TexturedBody> Solids => solids;

        /// <summary>Host side: whether the operation has to be built again.</summary>
        public bool HostIsReallyChanged() => IsReallyChanged();

        /// <summary>Host side: builds the operation's geometry anew.</summary>
        public bool HostMakeGeometry()
        {
            solids.Clear();
            return MakeGeometry();
        }
    }
}
