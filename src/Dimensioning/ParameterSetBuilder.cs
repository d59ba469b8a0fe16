/*
 * Holds ten parameters in named slots and derives a UnitSystem kind from them. Each setter stores
 * its value, marks the set as changed and calls UpdateKind, which reads AX, AY, BX, BY and the
 * flag parameter and classifies them. SetKind fixes the kind explicitly and turns automatic
 * classification off for every later setter. The getters expose the slots under names that differ
 * from the setters', so match each getter to its setter by the field it returns.
 */
using App.Dialogs;
using TFlex.Model;

namespace Dimensioning
{
    /// <summary>
    /// Параметризованный лоток. Колонны
    /// </summary>
    internal class ParameterSetBuilder : IParameterSet
    {
        public Parameter Origin()
        {
            return pointAX;
        }

        public void SetPointAX(Parameter value)
        {
            pointAX = value;
            isChanged = true;
            UpdateKind();
        }

        public Parameter OriginSource()
        {
            return pointAY;
        }

        public void SetPointAY(Parameter value)
        {
            pointAY = value;
            isChanged = true;
            UpdateKind();
        }

        public Parameter Offset()
        {
            return pointBX;
        }

        public void SetPointBX(Parameter value)
        {
            pointBX = value;
            isChanged = true;
            UpdateKind();
        }

        public Parameter OffsetSource()
        {
            return pointBY;
        }

        public void SetPointBY(Parameter value)
        {
            pointBY = value;
            isChanged = true;
            UpdateKind();
        }

        public Parameter Scale()
        {
            return pointCX;
        }

        public void SetPointCX(Parameter value)
        {
            pointCX = value;
            isChanged = true;
            UpdateKind();
        }

        public UnitSystem Group()
        {
            return kind;
        }

        /// <summary>
        /// Sets autoKind to false, so later setters keep this kind instead of recomputing it;
        /// nothing in this class turns it back on.
        /// </summary>
        public void SetKind(UnitSystem value)
        {
            kind = value;
            isChanged = true;
            autoKind = false;
        }

        public Parameter ScaleSource()
        {
            return pointCY;
        }

        public void SetPointCY(Parameter value)
        {
            pointCY = value;
            isChanged = true;
            UpdateKind();
        }

        public Parameter Pivot()
        {
            return pointDX;
        }

        public void SetPointDX(Parameter value)
        {
            pointDX = value;
            isChanged = true;
            UpdateKind();
        }

        /// <summary>
        /// Returns the slot filled by SetFlagParameter, which UpdateKind tests through
        /// IsAtLeastOne.
        /// </summary>
        public Parameter LimitSource()
        {
            return flagParameter;
        }

        public void SetFlagParameter(Parameter value)
        {
            flagParameter = value;
            isChanged = true;
            UpdateKind();
        }

        /// <summary>
        /// Reports the changed flag, which is true from construction and after any setter call
        /// other than SetIsGrouped(false).
        /// </summary>
        public bool IsGrouped()
        {
            return isChanged;
        }

        /// <summary>
        /// The only way to clear the changed flag; unlike the other setters it leaves the kind
        /// untouched.
        /// </summary>
        public void SetIsGrouped(bool value)
        {
            isChanged = value;
        }

        /// <summary>
        /// Returns the slot filled by SetRadius.
        /// </summary>
        public Parameter PivotSource()
        {
            return radius;
        }

        public void SetRadius(Parameter value)
        {
            radius = value;
            isChanged = true;
            UpdateKind();
        }

        /// <summary>
        /// Returns the slot filled by SetOffset.
        /// </summary>
        public Parameter Limit()
        {
            return offset;
        }

        public void SetOffset(Parameter value)
        {
            offset = value;
            isChanged = true;
            UpdateKind();
        }

        /// <summary>
        /// <para> Обновить тип по заданным параметрам </para>
        /// </summary>
        private void UpdateKind()
        {
            // After SetKind, classification is frozen and the stored kind is kept.
            if (autoKind == false)
            {
                return;
            }

            // Only these four slots and the flag feed the classification; CX, CY, DX, radius and
            // offset never affect the kind.
            double hL = App.Controls.ParameterExtensions.GetDoubleValue(pointAX);
            double wL = App.Controls.ParameterExtensions.GetDoubleValue(pointAY);
            double hR = App.Controls.ParameterExtensions.GetDoubleValue(pointBX);
            double wR = App.Controls.ParameterExtensions.GetDoubleValue(pointBY);
            bool flag = App.Controls.ParameterExtensions.IsAtLeastOne(flagParameter);
            kind = UnitSystem.Yard;
            // Uses exact zero tests: one pair must be positive on both sides while the other pair
            // is exactly zero. Example: AX=5, BX=3, AY=0, BY=0 matches, but AX=5, BX=0 does not.
            if ((hL > 0 && hR > 0 && wL == 0 && wR == 0) || (hL == 0 && hR == 0 && wL > 0 && wR > 0))
            {
                if (flag)
                {
                    kind = UnitSystem.Millimeter;
                    return;
                }

                kind = UnitSystem.Meter;
                return;
            }

            // All four positive, for example 5, 2, 3, 4, gives Centimeter when the flag is set and
            // Inch otherwise.
            if (hL > 0 && hR > 0 && wL > 0 && wR > 0)
            {
                if (flag)
                {
                    kind = UnitSystem.Centimeter;
                    return;
                }

                kind = UnitSystem.Inch;
                return;
            }

            // Anything else ends as Foot, including any negative value or a pair with only one
            // positive side.
            kind = UnitSystem.Foot;
            return;
        }

        /// <summary>
        /// While automatic classification is on, every UpdateKind pass ends on one of five other
        /// values, so Yard is seen only before the first setter call.
        /// </summary>
        private bool isChanged = true;
        private UnitSystem kind = UnitSystem.Yard;
        private bool autoKind = true;
        private Parameter pointAX = new Parameter(0);
        private Parameter pointAY = new Parameter(0);
        private Parameter pointBX = new Parameter(0);
        private Parameter pointBY = new Parameter(0);
        private Parameter pointCX = new Parameter(0);
        private Parameter pointCY = new Parameter(0);
        private Parameter pointDX = new Parameter(0);
        /// <summary>
        /// The flag slot starts at 1, while every other slot starts at 0.
        /// </summary>
        private Parameter flagParameter = new Parameter(1);
        private Parameter radius = new Parameter(0);
        private Parameter offset = new Parameter(0);
    }
}
