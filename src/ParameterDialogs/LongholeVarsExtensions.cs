/*
 * Copies a favorite payload onto one set of hole variables: diameter, axis distance, opening, both
 * offsets and both hole types. A null payload leaves the variables unchanged.
 */
using WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite;

namespace ParameterDialogs
{
    public static class LongholeVarsExtensions
    {
        public static void ApplyLongholeVarsFavorite(this BoltVariables.LongholeVars lhV, LongholeVarsFavoriteItemPayload varsPayload)
        {
            if (varsPayload == null)
            {
                return;
            }

            // Only each parameter's Value is replaced, so the parameter objects held by lhV stay
            // the same.
            lhV.GetDiameter().Value     = varsPayload.Diameter.Value;
            lhV.GetAxisDistance().Value = varsPayload.AxisDistance.Value;
            lhV.GetOpening().Value   = varsPayload.Opening.Value;
            lhV.GetOffsetX().Value = varsPayload.HoleOffsetX.Value;
            lhV.GetOffsetY().Value = varsPayload.HoleOffsetY.Value;

            // Both hole types are written through A, the linear one first and then the circular
            // one.
            lhV.A(varsPayload.LinearHoleType);
            lhV.A(varsPayload.CircularHoleType);
        }
    }
}
