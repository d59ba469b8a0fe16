// Stand-in of the CAD host's API (see README).
// The host calls the protected hooks; the public members marked "host side" are how the stand-in host does it.
using System;
using System.IO;

namespace TFlex.Model
{
    /// <summary>A plug-in's object kept by the host: the plug-in derives from it and overrides the hooks it needs.</summary>
    public class ProxyObject
    {
        public ProxyObject()
        {
        }

        /// <summary>The host's object the proxy stands for (given when the host re-creates it, e.g. on a document load).</summary>
        public ProxyObject(IntPtr handle)
        {
            Handle = handle;
        }

        /// <summary>Host side: the handle the proxy was made with.</summary>
        public IntPtr Handle { get; private set; }

        protected virtual int TypeID => 0;

        protected virtual string TypeName => GetType().Name;

        protected virtual int IconID => 0;

        /// <summary>The version of the proxy's stored data; the host hands it back to Read.</summary>
        protected virtual int Version => 0;

        protected virtual void GetPropList(PropertyArray properties)
        {
        }

        protected virtual double GetRealProp(string name) => 0.0;

        protected virtual string GetTextProp(string name) => string.Empty;

        /// <summary>Writes the proxy's own data; the host's part holds nothing of the plug-in's.</summary>
        protected virtual void Write(Stream stream)
        {
        }

        protected virtual void Read(Stream stream, int version)
        {
        }

        /// <summary>A copy of the proxy for the host's copy of the object: a shallow copy.</summary>
        protected virtual ProxyObject Clone(IntPtr handle)
        {
            ProxyObject copy = (ProxyObject)MemberwiseClone();
            copy.Handle = handle;
            return copy;
        }

        protected virtual bool OnDelete() => true;

        protected virtual bool Edit(View view) => false;

        protected virtual void AdjustPopupToolBarButtonSet(View view, PopupToolBarButtonSet set)
        {
        }

        /// <summary>Host side: the type id the proxy answers.</summary>
        public int HostTypeID => TypeID;

        /// <summary>Host side: the type name the proxy answers.</summary>
        public string HostTypeName => TypeName;

        /// <summary>Host side: the version of the data the proxy writes.</summary>
        public int HostVersion => Version;

        /// <summary>Host side: stores the proxy's data (as on a document save).</summary>
        public void HostWrite(Stream stream) => Write(stream);

        /// <summary>Host side: reads the proxy's data back (as on a document load).</summary>
        public void HostRead(Stream stream, int version) => Read(stream, version);

        /// <summary>Host side: the properties the proxy lists.</summary>
        public PropertyArray HostProperties()
        {
            var properties = new PropertyArray();
            GetPropList(properties);
            return properties;
        }

        /// <summary>Host side: a real property's value.</summary>
        public double HostRealProp(string name) => GetRealProp(name);

        /// <summary>Host side: a text property's value.</summary>
        public string HostTextProp(string name) => GetTextProp(name);
    }
}
