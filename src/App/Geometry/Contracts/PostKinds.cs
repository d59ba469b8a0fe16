/*
 * Defines post kind name constants and maps a localized segment name to a SegmentKind.
 */
namespace App.Geometry.Contracts
{
    public static class PostKinds
    {
        public const string Undefined = "Undefined";
        public const string GeneratorPost = "GeneratorPfosten";
        public const string DesignerPost = "DesignerPfosten";
        public static SegmentKind ParseSegmentKind(string name)
        {
            // Start is the fallback, so any name that matches neither the middle nor the end
            // resource text, null included, yields Start.
            SegmentKind ret = SegmentKind.Start;
            if (name == Localization2.ResourceStrings.MiddleSegmentName())
                ret = SegmentKind.Middle;
            else if (name == Localization2.ResourceStrings.EndSegmentName()) ret = SegmentKind.End;
            return ret;
        }
    }
}
