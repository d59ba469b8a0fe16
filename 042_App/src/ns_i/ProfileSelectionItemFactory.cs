using H;
using j;
using Status;

namespace i
{
    /// <summary>
    /// Makes the selection list item of a profile type; no item for null.
    /// </summary>
    public class ProfileSelectionItemFactory : ISelectionItemFactory<SteelSection, jD>
    {
        public jD Create(SteelSection value) => value == null ? null : new jD(value);
    }
}
