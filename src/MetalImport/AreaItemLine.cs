using TFlex.Model;
using TFlex.Model.Model2D;

namespace MetalImport
{
    internal class AreaItemLine : AreaItem
    {
        /// <summary>
        /// Every call builds a fresh outline in the given document; nothing is cached between
        /// calls.
        /// </summary>
        public override Outline CreateOutline(Document document, Node start, Node end) => new SegmentOutline(document, start, end);
    }
}
