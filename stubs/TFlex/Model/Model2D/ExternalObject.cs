// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>A 2D object of a plug-in: the host keeps the plug-in's object for it and its references.</summary>
    public class ExternalObject : Object2D
    {
        private readonly Dictionary<int, ModelObject> references = new Dictionary<int, ModelObject>();

        public ExternalObject(ProxyObject2D proxy, Document document, object plugin) : base(document)
        {
            Proxy = proxy;
            Plugin = plugin;
            if (proxy != null)
                proxy.Owner2D = this;
        }

        public ProxyObject2D Proxy { get; }

        /// <summary>The plug-in the object belongs to.</summary>
        public object Plugin { get; }

        public override TFlex.Drawing.Rectangle BoundRect => new TFlex.Drawing.Rectangle();

        /// <summary>The object in the reference slot; null when the slot is empty.</summary>
        public ModelObject GetReference(int index) => references.TryGetValue(index, out ModelObject reference) ? reference : null;

    }
}
