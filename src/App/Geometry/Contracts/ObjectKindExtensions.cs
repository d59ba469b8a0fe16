/*
 * Maps a segment kind to its localized label; Middle and End each have their own text.
 */
using Localization2;

namespace App.Geometry.Contracts
{
    public static class ObjectKindExtensions
    {
        public static string GetLabel(this SegmentKind kind)
        {
            switch (kind)
            {
                case SegmentKind.Middle:
                    return ResourceStrings.MiddleSegmentLabel();
                case SegmentKind.End:
                    return ResourceStrings.EndSegmentLabel();
                // Every other kind, including undefined enum values, gets the shared other label.
                default:
                    return ResourceStrings.OtherSegmentLabel();
            }
        }
    }
}
