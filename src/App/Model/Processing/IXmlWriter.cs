using System.Xml;

namespace App.Model.Processing
{
    public interface IXmlWriter
    {
        void AppendNodeContent(XmlNode p0);
        /// <summary>
        /// The default of p1 is compiled into each call site, so changing it needs callers rebuilt.
        /// </summary>
        void AppendElement(XmlNode p0, string p1 = "");
    }
}
