using System.Collections.Generic;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor plate's hole pattern: its layout and insert mode, the distances between holes along each axis,
    /// the hole counts, whether the distances are all alike, the machining of the holes, and the start angle, pitch
    /// diameter and offset of a circular pattern, as the hole-pattern favourite keeps it;
    /// the defaults are the saved preset's.
    /// </summary>
    public class HolePatternModel
    {
        private PrimaryModeKind _holeLayout = PrimaryModeKind.Rectangular;
        private SecondaryModeKind _insertMode = SecondaryModeKind.RadiusAndCount;
        private List<Parameter> _distancesH = NewDistances();
        private List<Parameter> _distancesV = NewDistances();
        private Parameter _countHolesH = new Parameter(2.0);
        private Parameter _countHolesV = new Parameter(1.0);
        private Parameter _countHolesZ = new Parameter(3.0);
        private CheckMode _distancesHIdentical = CheckMode.No;
        private CheckMode _distancesVIdentical = CheckMode.No;
        private HoleVarsModel _holeVars = new HoleVarsModel();
        private Parameter _startW = new Parameter(0.0);
        private Parameter _pitchDiameter = new Parameter(60.0);
        private Parameter _offsetX = new Parameter(0.0);
        private Parameter _offsetY = new Parameter(0.0);
        private bool _fromOldFavorites = false;

        public PrimaryModeKind GetHoleLayout() => _holeLayout;
        public void SetHoleLayout(PrimaryModeKind value) => _holeLayout = value;
        public SecondaryModeKind GetInsertMode() => _insertMode;
        public void SetInsertMode(SecondaryModeKind value) => _insertMode = value;
        public List<Parameter> GetDistancesH() => _distancesH;
        public List<Parameter> GetDistancesV() => _distancesV;
        public Parameter GetCountHolesH() => _countHolesH;
        public Parameter GetCountHolesV() => _countHolesV;
        public Parameter GetCountHolesZ() => _countHolesZ;
        public CheckMode GetDistancesHIdentical() => _distancesHIdentical;
        public void SetDistancesHIdentical(CheckMode value) => _distancesHIdentical = value;
        public CheckMode GetDistancesVIdentical() => _distancesVIdentical;
        public void SetDistancesVIdentical(CheckMode value) => _distancesVIdentical = value;
        public HoleVarsModel GetHoleVars() => _holeVars;
        public Parameter GetStartW() => _startW;
        public Parameter GetPitchDiameter() => _pitchDiameter;
        public Parameter GetOffsetX() => _offsetX;
        public Parameter GetOffsetY() => _offsetY;
        public bool GetFromOldFavorites() => _fromOldFavorites;

        /// <summary>
        /// Seven distances of 100 along an axis, one parameter each.
        /// </summary>
        private static List<Parameter> NewDistances()
        {
            List<Parameter> distances = new List<Parameter>();
            for (int index = 0; index < 7; index++)
            {
                distances.Add(new Parameter(100.0));
            }
            return distances;
        }

        // The spelling of the panels and the form (their getters and setters are named apart; each pairs with the
        // value LoadFrom reads and PushAdvancedValues writes back, and with the favourite's copy).
        public PrimaryModeKind B() => GetHoleLayout();
        public SecondaryModeKind b() => GetInsertMode();
        public void A(PrimaryModeKind value) => SetHoleLayout(value);
        public void A(SecondaryModeKind value) => SetInsertMode(value);
        public List<Parameter> C() => GetDistancesH();
        public List<Parameter> c() => GetDistancesV();
        public Parameter D() => GetCountHolesH();
        public Parameter d() => GetCountHolesV();
        public Parameter E() => GetCountHolesZ();
        public void A(Parameter value) => _countHolesH = value;
        public void a(Parameter value) => _countHolesV = value;
        public void B(Parameter value) => _countHolesZ = value;
        public CheckMode e() => GetDistancesHIdentical();
        public CheckMode F() => GetDistancesVIdentical();
        public void A(CheckMode value) => SetDistancesHIdentical(value);
        public void a(CheckMode value) => SetDistancesVIdentical(value);
        public HoleVarsModel f() => GetHoleVars();
        public Parameter G() => GetStartW();
        public Parameter g() => GetPitchDiameter();
        public Parameter H() => GetOffsetX();
        public Parameter h() => GetOffsetY();
        public void b(Parameter value) => _startW = value;
        public void C(Parameter value) => _pitchDiameter = value;
        public void c(Parameter value) => _offsetX = value;
        public void D(Parameter value) => _offsetY = value;

        /// <summary>A copy with parameters and lists of its own, and its own hole machining.</summary>
        public HolePatternModel Clone()
        {
            var copy = (HolePatternModel)MemberwiseClone();
            foreach (System.Reflection.FieldInfo field in typeof(HolePatternModel).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (field.GetValue(this) is Parameter parameter)
                    field.SetValue(copy, new Parameter(parameter.Value) { Variable = parameter.Variable });
            }
            copy._distancesH = _distancesH.ConvertAll(distance => new Parameter(distance.Value) { Variable = distance.Variable });
            copy._distancesV = _distancesV.ConvertAll(distance => new Parameter(distance.Value) { Variable = distance.Variable });
            copy._holeVars = _holeVars.Clone();
            return copy;
        }
    }
}
