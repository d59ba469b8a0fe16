/*
 * Maps a steel section to a fragment by wrapping it, without stamping key text or display name as
 * BuildItem does.
 */
using a;
using App.Fragments;
using App.Model.Processing;

namespace Dimensioning
{
    public sealed class ItemConverter : IConverter<global::Status.SteelSection, FragmentBase>
    {
        public FragmentBase Convert(global::Status.SteelSection model)
        {
            return FragmentBase.Wrap(model);
        }
    }
}
