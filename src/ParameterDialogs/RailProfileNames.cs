using App.Fragments;
using J;

namespace ParameterDialogs
{
    /// <summary>
    /// The names the railing parameter grid reads and sets a settings' rail profile (ViewSettings' Tint: its
    /// "angle settings") by, as the properties dialog hands the label series' profiles to the same kind of editor (profile,
    /// size, key text and their three flags, in that order): the mode is the linked profile (cMT), the angle its size
    /// (B()), the direction its key (C(), the series' key is C() too); the mode's flag is cMt (the manipulator command sets
    /// it with the picked profile), the angle's and direction's the next two (cMU, cMu), in their declared order.
    /// </summary>
    internal static class RailProfileNames
    {
        public static Tint GetAngleSettings(this ViewSettings x) => x.GetTint();

        extension(Tint x)
        {
            public ParameterValue Mode
            {
                get => x.LinkedObject;
                set => x.LinkedObject = value;
            }

            public double GetAngle() => x.GetNumericValue();

            public void SetAngle(double value) => x.SetNumericValue(value);

            public string GetDirection() => x.GetObjectKey();

            public void SetDirection(string value) => x.SetObjectKey(value);

            public bool ModeModified
            {
                get => x.cMt;
                set => x.cMt = value;
            }

            public bool AngleModified
            {
                get => x.cMU;
                set => x.cMU = value;
            }

            public bool DirectionModified
            {
                get => x.cMu;
                set => x.cMu = value;
            }
        }
    }
}
