using System.Linq;
using j;

namespace BendedMetalFavorites
{
    /// <summary>
    /// A new bent beam's model in the editor: the catalogue's first profile, placed
    /// by its centre, until a favourite or the profile panel chooses another.
    /// </summary>
    public static class BendModelFactory
    {
        public static BendModel Create(Profiles.IRecordRepository catalogue)
        {
            var model = new BendModel();
            model.A(catalogue?.Find().FirstOrDefault());
            model.A(D.FixPointKind.Center);
            return model;
        }
    }
}
