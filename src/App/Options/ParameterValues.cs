using App.Utilities;
using L;
using TFlex.Model;

namespace App.Options
{
    /// <summary>
    /// A step's or platform's fastening as 013's fastening panel reads it: 057's ConnectorParameters2 (of a
    /// FavoritePayload). A()/A(kind) the kind (StepConnection); C(), c(), D(), d(), e() the plate's distance, angle,
    /// height, hole distance and thickness (the group whose second value is an angle); B(), b(), E() the collar's
    /// distance, length and thickness.
    /// </summary>
    internal class ParameterValues
    {
        private readonly ConnectorParameters2 values;

        public ParameterValues(ConnectorParameters2 values)
        {
            this.values = values;
        }

        public ModeKind A() => (ModeKind)values.StepConnection;

        public void A(ModeKind value) => values.StepConnection = (Axis)value;

        public Parameter C() => values.PlateDistance;

        public Parameter c() => values.PlateAngle;

        public Parameter D() => values.PlateHeight;

        public Parameter d() => values.PlateHoleDistance;

        public Parameter e() => values.PlateThickness;

        public Parameter B() => values.CollarDistance;

        public Parameter b() => values.CollarLength;

        public Parameter E() => values.CollarThickness;
    }
}
