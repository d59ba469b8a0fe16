/*
 * Holds one long hole's settings for a bolt favourite: five ParameterItem values (diameter, axis
 * distance, opening and the two hole offsets) and two hole-shape enums. Update copies each value
 * from a BoltVariables.LongholeVars by casting the stored item to Parameter and setting its Value.
 */
using System.Reflection;
using TFlex.Model;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class LongholeVarsFavoriteItemPayload
    {
        /// <summary>
        /// Initial values are diameter 17.5, axis distance 30 and opening 30, with no offset.
        /// Update replaces them.
        /// </summary>
        public Parameters2.ParameterItem Diameter { get; set; } = new Parameters2.ParameterItem(17.5);
        
        public Parameters2.ParameterItem AxisDistance { get; set; } = new Parameters2.ParameterItem(30d);
        
        public Parameters2.ParameterItem Opening { get; set; } = new Parameters2.ParameterItem(30d);
        
        public Parameters2.ParameterItem HoleOffsetX { get; set; } = new Parameters2.ParameterItem(0d);
        
        public Parameters2.ParameterItem HoleOffsetY { get; set; } = new Parameters2.ParameterItem(0d);
        
        /// <summary>
        /// Both shape enums start at their A members, and Update overwrites them by plain
        /// assignment.
        /// </summary>
        public BoltLayouts.HoleShape LinearHoleType { get; set; } = BoltLayouts.HoleShape.A;
        
        public BoltOptions.CircularHoleKind CircularHoleType { get; set; } = BoltOptions.CircularHoleKind.A;

        /// <summary>
        /// Copies only the parameter values, not the parameter objects. A null source leaves the
        /// current values unchanged.
        /// </summary>
        public void Update(BoltVariables.LongholeVars longholeVars)
        {
            if (longholeVars == null)
            {
                return;
            }

            ((Parameter)this.Diameter).Value = longholeVars.GetDiameter().Value;
            ((Parameter)this.AxisDistance).Value = longholeVars.GetAxisDistance().Value;
            ((Parameter)this.Opening).Value = longholeVars.GetOpening().Value;
            ((Parameter)this.HoleOffsetX).Value = longholeVars.GetOffsetX().Value;
            ((Parameter)this.HoleOffsetY).Value = longholeVars.GetOffsetY().Value;
            // The shape enums are read after all five values. No value is checked or clamped on
            // the way in.
            this.LinearHoleType = longholeVars.C();
            this.CircularHoleType = longholeVars.c();
        }
    }
}
