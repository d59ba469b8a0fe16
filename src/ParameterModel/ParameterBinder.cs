using System.Linq;
using BoltEnums;
using BoltLayouts;
using BoltOptions;
using BoltVariables;

namespace ParameterModel
{
    /// <summary>
    /// Carries a picked bolt's mark parameters into the bolt array and back (used by
    /// the parameter editor and the bolted-connection command).
    /// </summary>
    public static partial class ParameterBinder
    {
        /// <summary>
        /// The picked bolt's thread goes into the plate it joined in (section): that plate's bore hole takes the thread's
        /// diameter and no bore or machining and no hole of its own, its hole row a round through hole; a threaded bolt makes
        /// the array's threaded-part option apply.
        /// </summary>
        public static void A(Attachments.ReferenceHandle mark, LinearBoltArray model, int section)
        {
            if (mark == null || model == null)
                return;
            BoreHoleVars[] holes = model.A().GetBoreHoles();
            if (section >= 0 && section < holes.Length)
            {
                holes[section].A(mark.j().f().e().Value);
                holes[section].A(BoreHoleType.None);
                holes[section].A(MachiningType.None);
                holes[section].IsEnabled = false;
            }
            if (section + 1 < model.B().Count)
            {
                model.B()[section + 1].A(HoleShape.Round);
                model.B()[section + 1].A(CircularHoleKind.Through);
            }
            if (mark.j().f().g() == States.ActiveState.Active)
                model.B(true);
        }
    }
}
