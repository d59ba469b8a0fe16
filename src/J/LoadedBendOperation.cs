using System;

namespace J
{
    /// <summary>
    /// An anchor-plate configuration read from a railing setting's XML (ReadXml(node), BendOperation's reader), before it is
    /// taken over as the setting's own (g.ModelFactory.A); e() its width (the first width).
    /// </summary>
    public class LoadedBendOperation : BendOperation
    {
        public double e() => GetWidth1().Value;
    }
}
