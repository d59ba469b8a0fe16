using Status;

namespace D
{
    /// <summary>
    /// A catalogue profile taken with its material (the callers in 020 give none: steel), for the search's answer and
    /// the placing tools.
    /// </summary>
    public class ObjectHandle : ObjectReference
    {
        public ObjectHandle(SteelSection profile, string material, double? density, string format)
            : base(profile, material, density, format)
        {
        }
    }
}
