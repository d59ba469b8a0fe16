using System.Collections.Generic;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>
    /// The machining of the holes of a pattern: bore machining, chamfer and counterbore, hole diameter, long and
    /// banana holes and the side they are made from. The hole-variables
    /// favourite copies each value in and out; the sizes are the host's parameters, the defaults the saved
    /// preset's.
    /// </summary>
    public class HoleVarsModel
    {
        private SavedValue _boreMachining = default;
        /// <summary>
        /// Each model gets its own Parameter instances, so no two models share a default.
        /// </summary>
        private Parameter _chamferDia = new Parameter(33.0);
        private Parameter _chamferT = new Parameter(3.0);
        private Parameter _chamferW = new Parameter(90.0);
        private Parameter _counterboreT = new Parameter(3.0);
        private Parameter _counterboreW = new Parameter(45.0);
        private Parameter _axisDistance = new Parameter(20.0);
        private Parameter _diameter = new Parameter(13.5);
        private Parameter _longholeW = new Parameter(0.0);
        private Parameter _openingW = new Parameter(20.0);
        private CategoryKindValue _bananahole = CategoryKindValue.No;
        private FlagKind _insertBoreholes = FlagKind.RadiusAndCount;
        private CategoryKindValue _longhole = CategoryKindValue.No;
        private OrientationType _machiningOrientation = OrientationType.Top;
        /// <summary>
        /// This field has no setter in this class. MemberwiseClone carries its value into every
        /// copy.
        /// </summary>
        private bool _fromOldFavorites = false;

        public SavedValue GetBoreMachining() => _boreMachining;
        public void SetBoreMachining(SavedValue value) => _boreMachining = value;
        public Parameter GetChamferDia() => _chamferDia;
        public Parameter GetChamferT() => _chamferT;
        public Parameter GetChamferW() => _chamferW;
        public Parameter GetCounterboreT() => _counterboreT;
        public Parameter GetCounterboreW() => _counterboreW;
        public Parameter GetAxisDistance() => _axisDistance;
        public Parameter GetDiameter() => _diameter;
        public Parameter GetLongholeW() => _longholeW;
        public Parameter GetOpeningW() => _openingW;
        public CategoryKindValue GetBananahole() => _bananahole;
        public void SetBananahole(CategoryKindValue value) => _bananahole = value;
        public FlagKind GetInsertBoreholes() => _insertBoreholes;
        public void SetInsertBoreholes(FlagKind value) => _insertBoreholes = value;
        public CategoryKindValue GetLonghole() => _longhole;
        public void SetLonghole(CategoryKindValue value) => _longhole = value;
        public OrientationType GetMachiningOrientation() => _machiningOrientation;
        public void SetMachiningOrientation(OrientationType value) => _machiningOrientation = value;
        public bool GetFromOldFavorites() => _fromOldFavorites;

        /// <summary>
        /// E() reads the axis distance while E(Parameter) replaces the opening width. Letters do
        /// not pair getters with setters.
        /// </summary>
        public Parameter E() => GetAxisDistance();
        public Parameter e() => GetDiameter();
        public Parameter F() => GetLongholeW();
        public Parameter f() => GetOpeningW();
        public CategoryKindValue G() => GetBananahole();
        public CategoryKindValue H() => GetLonghole();
        public void A(CategoryKindValue value) => SetBananahole(value);
        public void a(CategoryKindValue value) => SetLonghole(value);
        public void A(FlagKind value) => SetInsertBoreholes(value);
        /// <summary>
        /// Replacing an instance breaks the link with anyone holding the old Parameter, whereas the
        /// favourite code writes Value into whichever instance is current.
        /// </summary>
        public void D(Parameter value) => _diameter = value;
        public void d(Parameter value) => _longholeW = value;
        public void E(Parameter value) => _openingW = value;
        public void c(Parameter value) => _axisDistance = value;

        /// <summary>A copy with parameters of its own.</summary>
        public HoleVarsModel Clone()
        {
            var copy = (HoleVarsModel)MemberwiseClone();
            // Every Parameter field gets a new instance with the same Value and Variable. Enums
            // and the flag are copied as they are by MemberwiseClone, and a new Parameter field is
            // covered without edits.
            foreach (System.Reflection.FieldInfo field in typeof(HoleVarsModel).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (field.GetValue(this) is Parameter parameter)
                    field.SetValue(copy, new Parameter(parameter.Value) { Variable = parameter.Variable });
            }
            return copy;
        }
    }
}
