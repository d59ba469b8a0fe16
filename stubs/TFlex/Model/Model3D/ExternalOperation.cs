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

        public object ConstObject { get; }

        public object VolatileObject { get; }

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
        public string GetTextProperty(string name)
        {
            var proxy = ConstObject as ProxyObject;
            if (proxy == null || !proxy.HostProperties().Exists(p => p.Name == name && p.ValueType == PropertyArray.Type.Text))
                return null;
            return proxy.HostTextProp(name);
        }

        /// <summary>Builds the operation: its plug-in object makes the geometry.</summary>
        public override void Regenerate(bool full)
        {
            if (ConstObject is ProxyOperation proxy && (full || proxy.HostIsReallyChanged()))
                proxy.HostMakeGeometry();
        }

        /// <summary>Host side: the operation as a document stores it: the type id, the data version and the plug-in object's data.</summary>
        public byte[] HostSave()
        {
            var proxy = (ProxyOperation)ConstObject;
            using (var stream = new MemoryStream())
            {
                var writer = new BinaryWriter(stream);
                writer.Write(TypeID);
                writer.Write(proxy.HostVersion);
                writer.Flush();
                proxy.HostWrite(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Host side: the operation read back from what HostSave stored (as on a document load): the plug-in makes its
        /// object for the type id, which reads its data; the references are the host's and stay with the operation.
        /// </summary>
        public static ExternalOperation HostLoad(Document document, Plugin plugin, byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                var reader = new BinaryReader(stream);
                int typeId = reader.ReadInt32();
                int version = reader.ReadInt32();
                ProxyObject proxy = plugin.CreateProxy(document, System.IntPtr.Zero, typeId);
                if (proxy == null)
                    return null;
                var operation = new ExternalOperation(proxy, document, plugin);
                proxy.HostRead(stream, version);
                return operation;
            }
        }
    }
}
