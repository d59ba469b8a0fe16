using TFlex.Model;

namespace App.Fragments
{
    /// <summary>
    /// Regenerate as the railing planner calls it, with its argument named updateOnly (the stand-in's object names it
    /// full): an update only is a regeneration that is not full.
    /// </summary>
    public static class ModelObjectRegeneration
    {
        public static void Regenerate(this ModelObject modelObject, bool updateOnly) => modelObject.Regenerate(!updateOnly);
    }
}
