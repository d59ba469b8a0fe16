using TFlex.Model;

namespace A
{
    /// <summary>An event's objects as the rod commands read them (the objects removed from a selection list).</summary>
    public interface ISelectionSource
    {
        ModelObject[] GetSelectedObjects();
    }
}
