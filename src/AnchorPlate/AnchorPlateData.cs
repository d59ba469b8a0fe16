using System.Collections.Generic;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>
    /// One anchor plate's settings: its form and sizes, edges, material, thread, the second plate and the
    /// anchor cylinder, its hole pattern, the middle hole and whether the beam sticks through. The anchor-plate favourite
    /// copies each value in and out; the sizes are the host's parameters, the
    /// defaults the saved preset's.
    /// </summary>
    public class AnchorPlateData
    {
        private FirstChoiceKind _grundform = FirstChoiceKind.Square;
        /// <summary>
        /// Every field initializer makes a new Parameter, so two plates never share a default
        /// instance.
        /// </summary>
        private Parameter _height = new Parameter(80.0);
        private Parameter _width1 = new Parameter(130.0);
        private Parameter _width2 = new Parameter(150.0);
        private Parameter _length = new Parameter(130.0);
        private Parameter _depth = new Parameter(130.0);
        private Parameter _materialstaerke = new Parameter(15.0);
        /// <summary>
        /// default gives the enum's zero value, whichever member that is.
        /// </summary>
        private FlangeKind _outerEdgeType = default;
        private Parameter _outerEdgeDist = new Parameter(5.0);
        /// <summary>
        /// Read once when the plate is created, so a later change to the pooled text does not reach
        /// this plate.
        /// </summary>
        private string _material = Strings.StringPool.LazyText230();
        private ThirdChoiceKind _wpType = ThirdChoiceKind.Hotrolled;
        private Parameter _boreholeThread = new Parameter(12.0);
        private FlangeKind _topEdgeType = default;
        private Parameter _topEdgeDist = new Parameter(3.0);
        private SecondaryCheckState _insertSecondAnchorplate = SecondaryCheckState.No;
        private PrimaryCheckState _insertCylinder = PrimaryCheckState.Cylinder;
        private Parameter _cylinderLength = new Parameter(50.0);
        private HolePatternModel _holepatternVars = new HolePatternModel();
        private FourthChoiceKind _middleholeType = default;
        private FlangeKind _middleholeEdgeType = default;
        private Parameter _middleholeEdgeDist = new Parameter(5.0);
        private Parameter _middholeOffsetX = new Parameter(0.0);
        private Parameter _middholeOffsetY = new Parameter(0.0);
        private Parameter _middleholeWidth = new Parameter(30.0);
        private Parameter _middleholeHeight = new Parameter(30.0);
        private Parameter _middleholeDiameter = new Parameter(30.0);
        private Parameter _middleholeLongholeDist = new Parameter(30.0);
        private Parameter _middleholeRad = new Parameter(5.0);
        private Parameter _middleholeRotW = new Parameter(0.0);
        private FifthChoiceKind _beamStickThrough = FifthChoiceKind.Yes;
        private bool _insertConnectingElementsParts = false;

        public FirstChoiceKind GetGrundform() => _grundform;
        public void SetGrundform(FirstChoiceKind value) => _grundform = value;
        /// <summary>
        /// The getters hand out the stored Parameter itself. Writing its Value changes this plate
        /// in place, which is how the favourite code fills hole values.
        /// </summary>
        public Parameter GetHeight() => _height;
        public Parameter GetWidth1() => _width1;
        public Parameter GetWidth2() => _width2;
        public Parameter GetLength() => _length;
        public Parameter GetDepth() => _depth;
        public Parameter GetMaterialstaerke() => _materialstaerke;
        public FlangeKind GetOuterEdgeType() => _outerEdgeType;
        public void SetOuterEdgeType(FlangeKind value) => _outerEdgeType = value;
        public Parameter GetOuterEdgeDist() => _outerEdgeDist;
        public string GetMaterial() => _material;
        public void SetMaterial(string value) => _material = value;
        public ThirdChoiceKind GetWpType() => _wpType;
        public void SetWpType(ThirdChoiceKind value) => _wpType = value;
        public Parameter GetBoreholeThread() => _boreholeThread;
        public FlangeKind GetTopEdgeType() => _topEdgeType;
        public void SetTopEdgeType(FlangeKind value) => _topEdgeType = value;
        public Parameter GetTopEdgeDist() => _topEdgeDist;
        public SecondaryCheckState GetInsertSecondAnchorplate() => _insertSecondAnchorplate;
        public void SetInsertSecondAnchorplate(SecondaryCheckState value) => _insertSecondAnchorplate = value;
        public PrimaryCheckState GetInsertCylinder() => _insertCylinder;
        public void SetInsertCylinder(PrimaryCheckState value) => _insertCylinder = value;
        public Parameter GetCylinderLength() => _cylinderLength;
        public HolePatternModel GetHolepatternVars() => _holepatternVars;
        public FourthChoiceKind GetMiddleholeType() => _middleholeType;
        public void SetMiddleholeType(FourthChoiceKind value) => _middleholeType = value;
        public FlangeKind GetMiddleholeEdgeType() => _middleholeEdgeType;
        public void SetMiddleholeEdgeType(FlangeKind value) => _middleholeEdgeType = value;
        public Parameter GetMiddleholeEdgeDist() => _middleholeEdgeDist;
        public Parameter GetMiddholeOffsetX() => _middholeOffsetX;
        public Parameter GetMiddholeOffsetY() => _middholeOffsetY;
        public Parameter GetMiddleholeWidth() => _middleholeWidth;
        public Parameter GetMiddleholeHeight() => _middleholeHeight;
        public Parameter GetMiddleholeDiameter() => _middleholeDiameter;
        public Parameter GetMiddleholeLongholeDist() => _middleholeLongholeDist;
        public Parameter GetMiddleholeRad() => _middleholeRad;
        public Parameter GetMiddleholeRotW() => _middleholeRotW;
        public FifthChoiceKind GetBeamStickThrough() => _beamStickThrough;
        public void SetBeamStickThrough(FifthChoiceKind value) => _beamStickThrough = value;
        public bool GetInsertConnectingElementsParts() => _insertConnectingElementsParts;
        public void SetInsertConnectingElementsParts(bool value) => _insertConnectingElementsParts = value;

        // The spelling of the form (its getters and setters are named apart; each pairs with the value LoadFrom reads
        // and the Push methods write back, and with the favourite's copy).
        public FirstChoiceKind A() => GetGrundform();
        public void A(FirstChoiceKind value) => SetGrundform(value);
        public Parameter B() => GetHeight();
        public Parameter b() => GetWidth1();
        public Parameter C() => GetWidth2();
        public Parameter c() => GetLength();
        public Parameter D() => GetDepth();
        public Parameter E() => GetMaterialstaerke();
        /// <summary>
        /// The Parameter overloads replace the stored instance, so code still holding the old one
        /// no longer affects this plate. Overloads are chosen by argument type and letter:
        /// A(Parameter) sets the height, A(FlangeKind) the outer edge type and a(FlangeKind) the
        /// top edge type.
        /// </summary>
        public void A(Parameter value) => _height = value;
        public void a(Parameter value) => _width1 = value;
        /// <summary>
        /// B() reads the height but B(Parameter) sets the second width. A getter and a setter that
        /// share a letter need not touch the same field.
        /// </summary>
        public void B(Parameter value) => _width2 = value;
        public void b(Parameter value) => _length = value;
        public void C(Parameter value) => _depth = value;
        public void c(Parameter value) => _materialstaerke = value;
        public FlangeKind e() => GetOuterEdgeType();
        public void A(FlangeKind value) => SetOuterEdgeType(value);
        public Parameter F() => GetOuterEdgeDist();
        public void D(Parameter value) => _outerEdgeDist = value;
        public string f() => GetMaterial();
        public void A(string value) => SetMaterial(value);
        public ThirdChoiceKind G() => GetWpType();
        public void A(ThirdChoiceKind value) => SetWpType(value);
        public Parameter q() => GetBoreholeThread();
        public FlangeKind H() => GetTopEdgeType();
        public void a(FlangeKind value) => SetTopEdgeType(value);
        public Parameter h() => GetTopEdgeDist();
        public void E(Parameter value) => _topEdgeDist = value;
        public SecondaryCheckState I() => GetInsertSecondAnchorplate();
        public void A(SecondaryCheckState value) => SetInsertSecondAnchorplate(value);
        public PrimaryCheckState i() => GetInsertCylinder();
        public void A(PrimaryCheckState value) => SetInsertCylinder(value);
        public Parameter J() => GetCylinderLength();
        public void e(Parameter value) => _cylinderLength = value;
        public HolePatternModel j() => GetHolepatternVars();
        public FourthChoiceKind K() => GetMiddleholeType();
        public void A(FourthChoiceKind value) => SetMiddleholeType(value);
        public Parameter l() => GetMiddholeOffsetX();
        public Parameter M() => GetMiddholeOffsetY();
        public Parameter m() => GetMiddleholeWidth();
        public Parameter N() => GetMiddleholeHeight();
        public Parameter n() => GetMiddleholeDiameter();
        public Parameter O() => GetMiddleholeLongholeDist();
        public Parameter o() => GetMiddleholeRad();
        public Parameter P() => GetMiddleholeRotW();
        /// <summary>
        /// H(Parameter) sets the middle-hole height, while H() reads the top edge type.
        /// </summary>
        public void H(Parameter value) => _middleholeHeight = value;
        public void g(Parameter value) => _middleholeWidth = value;
        public void h(Parameter value) => _middleholeDiameter = value;
        public void I(Parameter value) => _middleholeLongholeDist = value;
        public void J(Parameter value) => _middleholeRotW = value;
        public void i(Parameter value) => _middleholeRad = value;
        public void f(Parameter value) => _middholeOffsetX = value;
        public void G(Parameter value) => _middholeOffsetY = value;
        public FifthChoiceKind p() => GetBeamStickThrough();
        public void A(FifthChoiceKind value) => SetBeamStickThrough(value);
        public bool Q() => GetInsertConnectingElementsParts();
        public void A(bool value) => SetInsertConnectingElementsParts(value);

        // The command's spelling: the anchor is the cylinder under the plate, the mirror the second plate.
        public PrimaryCheckState GetAnchorState() => GetInsertCylinder();
        public void SetAnchorState(PrimaryCheckState value) => SetInsertCylinder(value);
        public SecondaryCheckState GetMirrorState() => GetInsertSecondAnchorplate();
        public void SetMirrorState(SecondaryCheckState value) => SetInsertSecondAnchorplate(value);

        /// <summary>The plate's form, the type it is marked with in the document.</summary>
        public FirstChoiceKind GetPlateType() => GetGrundform();

        /// <summary>The plate's thickness.</summary>
        public Parameter GetThickness() => GetMaterialstaerke();

        /// <summary>The size of the plate its connection is made for: its thickness.</summary>
        public double GetDimensions() => GetMaterialstaerke().Value;

        private PlateGeometry _geometry;

        /// <summary>The ending and hole pattern its layout is built from.</summary>
        public PlateGeometry GetGeometry() => _geometry ?? (_geometry = new PlateGeometry(this));

        /// <summary>
        /// A copy with parameters of its own (values and variables copied), for a second plate made from this one.
        /// </summary>
        public AnchorPlateData Clone()
        {
            var copy = (AnchorPlateData)MemberwiseClone();
            // Cleared so that the copy builds its own geometry from itself instead of reusing the
            // one built for this plate.
            copy._geometry = null;
            // Walks only the private instance fields declared on this class. A new Parameter field
            // is copied without any change here, but a field of any other reference type stays
            // shared with the source.
            foreach (System.Reflection.FieldInfo field in typeof(AnchorPlateData).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                // Null fields fail the is test and stay null in the copy.
                if (field.GetValue(this) is Parameter parameter)
                    field.SetValue(copy, new Parameter(parameter.Value) { Variable = parameter.Variable });
            }
            // The hole pattern is not a Parameter, so the loop leaves it shared; its own Clone
            // gives the copy a separate one.
            copy._holepatternVars = _holepatternVars.Clone();
            return copy;
        }
    }
}
