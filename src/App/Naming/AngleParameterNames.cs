using System;

namespace App.Naming
{
    /// <summary>
    /// The names the rail editors' panels (App.Fragments' ParameterGridPanel and SettingsDialog) call
    /// the rail editor (AngleParameter: a profile picker with its material and a rotation angle) and the post plate editor
    /// (AngleFlagParameter) by, each pointed at the member that does it, as their callers use them: A(handler) the pick
    /// of a profile (the panel stores profile and material), B(handler) the picker laid out anew (passed on as a panel
    /// event), A(bool) enabled, B(bool) events suppressed, A() the profile, a() its material, A(profile, angle, material,
    /// profile set, angle set, material set) all three shown (ApplyParameters), A(profile, true) the profile shown. The
    /// plate editor: A(handler) its configure button clicked (the panel's subscriber configures the plate), B(handler) its
    /// own value event (AngleChanged, which hides AngleRotator's rotation event; SettingsDialog takes the rotation from
    /// AngleRotator's), A(plate, angle, name, three flags) Initialize, A(plate) the plate shown.
    /// </summary>
    public static class AngleParameterNames
    {
        public static void A(this AngleParameter x, EventHandler handler) => x.AddAngleChanged(handler);

        public static void B(this AngleParameter x, EventHandler handler) => x.AddConfirmed(handler);

        public static void A(this AngleParameter x, bool enabled) => x.RootEnabled = enabled;

        public static void B(this AngleParameter x, bool suppressed) => x.SuppressEvents = suppressed;

        public static J.ParameterValue A(this AngleParameter x) => x.Profile;

        public static string a(this AngleParameter x) => x.ContentControl;

        public static void A(this AngleParameter x, J.ParameterValue profile, double angle, string material, bool profileSet, bool angleSet, bool materialSet) =>
            x.ApplyParameters(profile, angle, material, profileSet, angleSet, materialSet);

        public static void A(this AngleParameter x, J.ParameterValue profile, bool enable) => x.SetDocument(profile, enable);

        public static void A(this AngleFlagParameter x, EventHandler handler) => x.Refreshed += handler;

        public static void B(this AngleFlagParameter x, EventHandler handler) => x.AngleChanged += handler;

        public static void A(this AngleFlagParameter x, J.BendOperation plate, double angle, string name, bool plateSet, bool angleSet, bool nameSet) =>
            x.Initialize(plate, angle, name, plateSet, angleSet, nameSet);

        public static void A(this AngleFlagParameter x, J.BendOperation plate) => x.SetSource(plate);
    }
}
