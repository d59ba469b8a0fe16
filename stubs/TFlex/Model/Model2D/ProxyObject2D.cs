// Stand-in of the CAD host's API (see README).
// The host calls the protected hooks; the public members marked "host side" are how the stand-in host does it.
using System;

namespace TFlex.Model.Model2D
{
    /// <summary>The plug-in's side of an external 2D object: the plug-in derives its drawn objects from it.</summary>
    public class ProxyObject2D : ProxyObject
    {
        public ProxyObject2D()
        {
        }

        public ProxyObject2D(IntPtr handle) : base(handle)
        {
        }

        /// <summary>The host's object of this proxy; null until the proxy is put in a document.</summary>
        public ExternalObject Owner2D { get; internal set; }

        /// <summary>Draws the object.</summary>
        protected virtual void Draw(TFlex.Drawing.Graphics graphics)
        {
        }

        /// <summary>Host side: draws the object on the graphics.</summary>
        public void HostDraw(TFlex.Drawing.Graphics graphics) => Draw(graphics);
    }
}
