using H;
using j;
using Status;

namespace i
{
    /// <summary>
    /// Makes the selection list item of a profile type; no item for null (written for the build from its callers).
    /// </summary>
    public class io : ISelectionItemFactory<SteelSection, jD>
    {
        public jD Create(SteelSection value) => value == null ? null : new jD(value);
    }
}
