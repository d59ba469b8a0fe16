// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>An object added to or removed from an object select control.</summary>
    public class ObjectSelectControlChange
    {
        public ObjectSelectControlObject PlainObject { get; }
    }
}
