using TFlex.Model;

namespace BoltVariables
{
    /// <summary>
    /// The variables of one slotted hole of a bolt array: diameter, axis distance, opening, offsets (x and y),
    /// the linear hole shape C() and the circular
    /// hole kind c(). In the array's "all rows" entry the flags IsSameDiameter() ... IsSameOffsetY()
    /// tell whether all rows agree, and the setters
    /// of a parameter (SetDiameter ... SetOffsetY) copy a row's value into it.
    /// </summary>
    public class LongholeVars
    {
        private readonly Parameter diameter = new Parameter(0d);

        private readonly Parameter axisDistance = new Parameter(0d);

        private readonly Parameter opening = new Parameter(0d);

        private readonly Parameter offsetX = new Parameter(0d);

        private readonly Parameter offsetY = new Parameter(0d);

        private BoltLayouts.HoleShape linearHoleType;

        private BoltOptions.CircularHoleKind circularHoleType;

        public Parameter GetDiameter() => this.diameter;

        public Parameter GetAxisDistance() => this.axisDistance;

        public Parameter GetOpening() => this.opening;

        public Parameter GetOffsetX() => this.offsetX;

        public Parameter GetOffsetY() => this.offsetY;

        public BoltLayouts.HoleShape C() => this.linearHoleType;

        public BoltOptions.CircularHoleKind c() => this.circularHoleType;

        private bool sameDiameter = true, sameAxisDistance = true, sameOpening = true, sameShape = true, sameCircularKind = true, sameOffsetX = true, sameOffsetY = true;

        public bool IsSameDiameter() => this.sameDiameter;

        public bool IsSameAxisDistance() => this.sameAxisDistance;

        public bool IsSameOpening() => this.sameOpening;

        public bool IsSameShape() => this.sameShape;

        public bool IsSameCircularKind() => this.sameCircularKind;

        public bool IsSameOffsetX() => this.sameOffsetX;

        public bool IsSameOffsetY() => this.sameOffsetY;

        public void SetSameDiameter(bool value) => this.sameDiameter = value;

        public void SetSameAxisDistance(bool value) => this.sameAxisDistance = value;

        public void SetSameOpening(bool value) => this.sameOpening = value;

        public void SetSameShape(bool value) => this.sameShape = value;

        public void SetSameCircularKind(bool value) => this.sameCircularKind = value;

        public void SetSameOffsetX(bool value) => this.sameOffsetX = value;

        public void SetSameOffsetY(bool value) => this.sameOffsetY = value;

        public void SetDiameter(Parameter value) => Copy(value, this.diameter);

        public void SetAxisDistance(Parameter value) => Copy(value, this.axisDistance);

        public void SetOpening(Parameter value) => Copy(value, this.opening);

        public void SetOffsetX(Parameter value) => Copy(value, this.offsetX);

        public void SetOffsetY(Parameter value) => Copy(value, this.offsetY);

        private static void Copy(Parameter from, Parameter to)
        {
            to.Value = from.Value;
            to.Variable = from.Variable;
        }

        public void A(BoltLayouts.HoleShape value)
        {
            this.linearHoleType = value;
        }

        public void A(BoltOptions.CircularHoleKind value)
        {
            this.circularHoleType = value;
        }

        /// <summary>The bolted-connection command's name of the linear hole shape.</summary>
        public BoltLayouts.HoleShape Shape
        {
            get => this.linearHoleType;
            set => this.linearHoleType = value;
        }

        /// <summary>The bolted-connection command's name of the circular hole kind.</summary>
        public BoltOptions.CircularHoleKind Kind
        {
            get => this.circularHoleType;
            set => this.circularHoleType = value;
        }
    }
}
