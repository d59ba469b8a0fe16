using ModelObjectInfo = Status.SteelSection;

namespace D
{
    /// <summary>
    /// What a converted object is built from (written from its callers, which hand a FragmentRecord
    /// to the operation builders): the profile and the name of the coordinate system of its source
    /// fragment.
    /// </summary>
    public interface IObjectDescriptorSource
    {
        ModelObjectInfo GetProfile();

        string GetSourceLcsName();
    }
}
