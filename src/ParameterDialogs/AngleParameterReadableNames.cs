using System;
using App.Naming;

namespace ParameterDialogs
{
    /// <summary>
    /// The readable names the railing panel (ParameterDialogs' ParameterGridPanel) calls the rail
    /// editor (App.Naming.AngleParameter) by: the pick of a profile (AddModeChanged: the panel stores the profile as the
    /// mode and the material as the direction), the picker laid out anew (AddRefreshRequested), the profile (GetMode) and
    /// its material (GetDirection), all three shown (SetValues) and the profile shown (SetValue).
    /// </summary>
    public static class AngleParameterReadableNames
    {
        public static void AddModeChanged(this AngleParameter x, EventHandler handler) => x.AddAngleChanged(handler);

        public static void AddRefreshRequested(this AngleParameter x, EventHandler handler) => x.AddConfirmed(handler);

        public static J.ParameterValue GetMode(this AngleParameter x) => x.Profile;

        public static string GetDirection(this AngleParameter x) => x.ContentControl;

        public static void SetValues(this AngleParameter x, J.ParameterValue mode, double angle, string direction, bool modeSet, bool angleSet, bool directionSet) =>
            x.ApplyParameters(mode, angle, direction, modeSet, angleSet, directionSet);

        public static void SetValue(this AngleParameter x, J.ParameterValue value, bool isFromCAD) => x.SetDocument(value, isFromCAD);
    }
}
