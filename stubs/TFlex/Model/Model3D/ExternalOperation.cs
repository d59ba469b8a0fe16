// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.IO;

namespace TFlex.Model.Model3D
{
    /// <summary>An operation of a plug-in: the host keeps the plug-in's object for it and the plug-in's type id.</summary>
    public class ExternalOperation : Operation
    {
        public ExternalOperation(object constObject, Document document, object plugin) : base(document)
        {
            ConstObject = constObject;
            VolatileObject = constObject;
            Plugin = plugin;
            if (constObject is ProxyOperation proxy)
            {
                proxy.Operation = this;
                TypeID = proxy.HostTypeID;
                Name = DisplayName = proxy.HostTypeName;
            }
        }

        public int TypeID { get; set; }

        public object ConstObject { get; private set; }

        public object VolatileObject { get; private set; }

        /// <summary>The plug-in the operation belongs to.</summary>
        public object Plugin { get; }

        public void SetUniqueName(string name)
        {
            Name = DisplayName = name;
        }

        /// <summary>The plug-in object's real property of that name; null when it lists none of that name.</summary>
        public override double? GetRealProperty(string name)
        {
            var proxy = ConstObject as ProxyObject;
            if (proxy == null || !proxy.HostProperties().Exists(p => p.Name == name && p.ValueType == PropertyArray.Type.Real))
                return null;
            return proxy.HostRealProp(name);
        }

        /// <summary>The plug-in object's text property of that name; null when it lists none of that name.</summary>
        public override string GetTextProperty(string name)
        {
            var proxy = ConstObject as ProxyObject;
            if (proxy == null || !proxy.HostProperties().Exists(p => p.Name == name && p.ValueType == PropertyArray.Type.Text))
                return null;
            return proxy.HostTextProp(name);
        }

        /// <summary>Builds the operation: its plug-in object makes the geometry (an update only when the plug-in object says it changed).</summary>
        public override void Regenerate(bool updateOnly)
        {
            if (ConstObject is ProxyOperation proxy && (!updateOnly || proxy.HostIsReallyChanged()))
                proxy.HostMakeGeometry();
        }

        /// <summary>
        /// Host side: the document saved and opened again: the plug-in object's data is written (with the version it
        /// gives), the plug-in makes a new object for the operation's type id (as for a document it opens), and that
        /// object reads the data back; the host's part of the operation (name, references, attributes) stays. False when
        /// the plug-in makes no object for the type.
        /// </summary>
        public bool HostReload(Plugin plugin)
        {
            var proxy = (ProxyOperation)ConstObject;
            byte[] data;
            using (var stream = new MemoryStream())
            {
                proxy.HostWrite(stream);
                data = stream.ToArray();
            }
            var reloaded = plugin.CreateProxy(Document, System.IntPtr.Zero, TypeID) as ProxyOperation;
            if (reloaded == null)
                return false;
            reloaded.Operation = this;
            ConstObject = VolatileObject = reloaded;
            using (var stream = new MemoryStream(data))
                reloaded.HostRead(stream, proxy.HostVersion);
            return true;
        }
    }
}
