using App.Fragments;

namespace ParameterDialogs
{
    /// <summary>
    /// The names the railing dimension editor (DimensionEditor) reads and sets its three groups by.
    /// The profile (BendParameters): the start and end gaps are its primary and secondary values (what
    /// BendLineBuilder.ComputeValue/ComputeValueAlt start from: GetPrimaryValue/GetSecondaryValue) with their flags, the
    /// step its spacing (the value the step count divides) with its flag. The dimension (LinearDimension): its offset is
    /// its height (the value the offsets are computed up to, LinearDimension.GetValue), with that flag; its width flag the
    /// width's; whether it is centred its one plain flag (Visible) and its shift its first margin (the rail's, in the
    /// fragment builder's reading: the same stored values).
    /// </summary>
    internal static class DimensionEditorNames
    {
        extension(BendParameters x)
        {
            public double GetStartGap() => x.GetSpeed();

            public void SetStartGap(double value) => x.SetSpeed(value);

            public bool IsStartGapSet
            {
                get => x.SpeedIncluded;
                set => x.SpeedIncluded = value;
            }

            public double GetEndGap() => x.GetAcceleration();

            public void SetEndGap(double value) => x.SetAcceleration(value);

            public bool IsEndGapSet
            {
                get => x.AccelerationIncluded;
                set => x.AccelerationIncluded = value;
            }

            public double GetStep() => x.GetSpacing();

            public void SetStep(double value) => x.SetSpacing(value);

            public bool IsStepSet
            {
                get => x.SpacingSet;
                set => x.SpacingSet = value;
            }
        }

        extension(LinearDimension x)
        {
            public double GetOffset() => x.GetHeight();

            public void SetOffset(double value) => x.SetHeight(value);

            public bool IsOffsetSet => x.HeightSet;

            public bool IsWidthSet => x.WidthSet;

            public bool IsCentered
            {
                get => x.Visible;
                set => x.Visible = value;
            }

            public double Shift
            {
                get => x.LeftMargin;
                set => x.LeftMargin = value;
            }
        }
    }
}
