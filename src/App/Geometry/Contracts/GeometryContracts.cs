/*
 * Declares the contracts for notch geometry: enums for roles, kinds, joint types and directions,
 * the NotchNames key strings, and interfaces with no shared state or behavior. An INotchFactory
 * yields an INotchedPart from a document or from a model operation. The part exposes its entries
 * through GetState as an INotchCollection of INotchItem. INotchSet pairs start and end notches: it
 * takes INotchDefinition values and returns INotchSurface, the same type that
 * INotchDefinition.GetProfile returns and IParameterSet.Attach accepts. IParameterSet and
 * INotchProfile carry parameters keyed by ParameterId, along with planes, faces and intervals.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Geometry.Contracts
{
    public enum SurfaceRole
    {
        Primary,
        Secondary,
        Auxiliary,
    }
    public enum ParameterKind
    {
        Numeric,
        Textual,
        Boolean,
    }
    /// <summary>
    /// Holds string keys for notch parameters, grouped into start and end sets with top and bottom
    /// variants under the prefixes a, e, r and d. Each constant is a literal used as a lookup key.
    /// Renaming a constant is harmless, but changing its text changes which stored parameter is
    /// found. Keep each value exactly as written when adding sibling keys.
    /// </summary>
    public static class NotchNames
    {
        public const string NotchStartTypeKey = "NotchStartType";
        public const string NotchEndTypeKey = "NotchEndType";
        public const string NotchStartKey = "aNotchStart";
        public const string TopStartKeyDe = "a_Start_oben";
        public const string BottomStartKeyDe = "a_Start_unten";
        public const string NotchEndKey = "aNotchEnd";
        public const string TopEndKeyDe = "a_Ende_oben";
        public const string BottomEndKeyDe = "a_Ende_unten";
        public const string StartKeyEn = "e_Start";
        public const string TopNotchStartKey = "eTopNotchStart";
        public const string BottomNotchStartKey = "eBottomNotchStart";
        public const string EndKeyEn = "e_Ende";
        public const string TopNotchEndKey = "eTopNotchEnd";
        public const string BottomNotchEndKey = "eBottomNotchEnd";
        public const string RadiusNotchStartKey = "rNotchStart";
        public const string RadiusStartTopKeyDe = "r_Start_oben";
        public const string RadiusStartBottomKeyDe = "r_Start_unten";
        public const string RadiusNotchEndKey = "rNotchEnd";
        public const string RadiusEndTopKeyDe = "r_Ende_oben";
        public const string RadiusEndBottomKeyDe = "r_Ende_unten";
        public const string DepthNotchStartKey = "dNotchStart";
        public const string DepthStartTopKeyDe = "d_Start_oben";
        public const string DepthStartBottomKeyDe = "d_Start_unten";
        public const string DepthNotchEndKey = "dNotchEnd";
        public const string DepthEndTopKeyDe = "d_Ende_oben";
        public const string DepthEndBottomKeyDe = "d_Ende_unten";
        /// <summary>
        /// Like the two type keys at the top, these have no letter prefix and no top or bottom
        /// variant.
        /// </summary>
        public const string NotchStartOffset = "NotchStartOffset";
        public const string NotchEndOffset = "NotchEndOffset";
    }
    public enum NotchSide
    {
        Inner,
        Outer,
        Both,
    }
    public enum NotchKind
    {
        None,
        Rectangular,
        Rounded,
        Chamfered,
    }
    public enum EdgeKind
    {
        Straight,
        Curved,
        Mixed,
    }
    public enum JointStyle
    {
        Plain,
        Reinforced,
        Sealed,
    }
    /// <summary>
    /// Each quantity is followed by its Alt twin, so under the implicit numbering every base member
    /// is even and its Alt is one more: Width is 0 and WidthAlt 1, Radius is 8 and RadiusAlt 9. The
    /// 24 pairs fill 0 to 47, and Mode, the only unpaired member, is 48. Inserting a member
    /// mid-list renumbers everything after it, which matters wherever the numeric value is stored
    /// or compared.
    /// </summary>
    public enum ParameterId
    {
        Width,
        WidthAlt,
        Height,
        HeightAlt,
        Depth,
        DepthAlt,
        Thickness,
        ThicknessAlt,
        Radius,
        RadiusAlt,
        Angle,
        AngleAlt,
        Offset,
        OffsetAlt,
        Length,
        LengthAlt,
        Count,
        CountAlt,
        Scale,
        ScaleAlt,
        Tolerance,
        ToleranceAlt,
        Gap,
        GapAlt,
        Spacing,
        SpacingAlt,
        Margin,
        MarginAlt,
        Pitch,
        PitchAlt,
        Elevation,
        ElevationAlt,
        Rotation,
        RotationAlt,
        Weight,
        WeightAlt,
        Density,
        DensityAlt,
        Ratio,
        RatioAlt,
        Order,
        OrderAlt,
        Index,
        IndexAlt,
        Tag,
        TagAlt,
        Label,
        LabelAlt,
        Mode,
    }
    public enum ProfileType
    {
        Unknown,
        Round,
        Square,
        Oval,
        Hexagon,
        Custom,
        Composite,
    }
    /// <summary>
    /// Each member carries a DescriptionAttribute from System.ComponentModel, which is read through
    /// reflection. The texts differ from the member names (ReverseButt holds "StoßReverse",
    /// FalseMiter holds "FalscheGehrung"), so ToString and the description give different strings.
    /// A lookup by description text has to go through the attribute.
    /// </summary>
    public enum JointType
    {
        [Description("None")]
        None,
        [Description("Stoß")]
        Butt,
        [Description("Gehrung")]
        Miter,
        [Description("StoßReverse")]
        ReverseButt,
        [Description("FalscheGehrung")]
        FalseMiter,
    }
    public enum SideKind
    {
        Front,
        Back,
        Both,
    }
    public enum SegmentKind
    {
        Start,
        Middle,
        End,
    }
    /// <summary>
    /// Only Backward is given a value and the rest count up from it, so Neutral is 0, Forward 1,
    /// Upward 2 and Downward 3, and default(Direction2) is Neutral.
    /// </summary>
    public enum Direction2
    {
        Backward = -1,
        Neutral,
        Forward,
        Upward,
        Downward,
    }
    /// <summary>
    /// Negative -1, Zero 0 and Positive 1 match the results of Math.Sign, so (Sign)Math.Sign(x)
    /// maps directly; for x = -2.5 it gives Negative.
    /// </summary>
    public enum Sign
    {
        Negative = -1,
        Zero,
        Positive,
    }
    public enum Quadrant
    {
        First,
        Second,
        Third,
    }
    public interface IHasNotchPlane
    {
        [System.Runtime.CompilerServices.SpecialName]
        global::Fragments.IValueHolder GetNotchPlane();
        void Refresh();
    }
    /// <summary>
    /// Describes one notch: its kind, plane, position, width, depth, and a profile returned as
    /// INotchSurface. INotchSet.SetStartDefinition and SetEndDefinition accept this type.
    /// </summary>
    public interface INotchDefinition
    {
        [System.Runtime.CompilerServices.SpecialName]
        NotchKind GetKind();
        [System.Runtime.CompilerServices.SpecialName]
        BasePlane GetPlane();
        [System.Runtime.CompilerServices.SpecialName]
        global::Fragments.IDimensionSet GetPoint();
        [System.Runtime.CompilerServices.SpecialName]
        Point3D GetPosition();
        [System.Runtime.CompilerServices.SpecialName]
        double GetWidth();
        [System.Runtime.CompilerServices.SpecialName]
        double GetDepth();
        [System.Runtime.CompilerServices.SpecialName]
        INotchSurface GetProfile();
    }
    public interface IHasNotchSurface
    {
        [System.Runtime.CompilerServices.SpecialName]
        global::Fragments.IDirectionHolder GetSurface();
        void Reset();
    }
    /// <summary>
    /// Pairs a start notch with an end notch, each with its own surface and point. The setters take
    /// a definition while the getters return surfaces, and the contract alone does not say how a
    /// definition becomes the surface that is returned.
    /// </summary>
    public interface INotchSet
    {
        [System.Runtime.CompilerServices.SpecialName]
        global::Fragments.IFeatureElement GetFeature();
        [System.Runtime.CompilerServices.SpecialName]
        global::Fragments.IDimensionSet GetDimensions();
        [System.Runtime.CompilerServices.SpecialName]
        INotchSurface GetStartNotch();
        [System.Runtime.CompilerServices.SpecialName]
        INotchSurface GetEndNotch();
        [System.Runtime.CompilerServices.SpecialName]
        BasePoint3D GetStartPoint();
        [System.Runtime.CompilerServices.SpecialName]
        BasePoint3D GetEndPoint();
        void SetStartDefinition(INotchDefinition p0);
        void SetEndDefinition(INotchDefinition p0);
        ReadOnlyCollection<App.Controls.VariableData> GetNotches();
    }
    /// <summary>
    /// The central notch contract: a part bound to a document, path, placement, direction and
    /// parameter, with GetState exposing its notch entries as an INotchCollection. It mixes reads,
    /// setters and the calls Update, Apply and Clear, and the interface itself fixes no order among
    /// them.
    /// </summary>
    public interface INotchedPart
    {
        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Path3D GetPath();
        [System.Runtime.CompilerServices.SpecialName]
        Document GetDocument();
        [System.Runtime.CompilerServices.SpecialName]
        D.IProfileSource GetPlacement();
        [System.Runtime.CompilerServices.SpecialName]
        BaseDirection GetDirection();
        [System.Runtime.CompilerServices.SpecialName]
        Parameter GetParameter();
        [System.Runtime.CompilerServices.SpecialName]
        bool IsEnabled();
        [System.Runtime.CompilerServices.SpecialName]
        void SetEnabled(bool value);
        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Suppression GetSuppression();
        [System.Runtime.CompilerServices.SpecialName]
        string GetName();
        void SetPath(TFlex.Model.Model3D.Path3D p0);
        void SetPlacement(D.IProfileSource p0);
        void SetDirection(BaseDirection p0);
        void SetIndices(int p0, int p1);
        void SetParameter(Parameter p0);
        IReadOnlyCollection<global::Fragments.IFeatureElement> GetNotchList();
        void SetJointType(JointType p0);
        void Update();
        void Apply();
        void Clear();
        ModelObject GetObject();
        INotchCollection GetState();
        IReadOnlyList<App.Config.CoordinateSystem> GetItems();
        ModelObject GetFirstObject();
        ModelObject[] GetObjects();
        string GetTitle();
        /// <summary>
        /// The overload is chosen by the argument's static type. A literal 5 binds to the int
        /// version, 5.0 to the double one and "5" to the string one. A long argument binds to
        /// double, because long converts implicitly to double but not to int.
        /// </summary>
        void SetParameterValue(string p0, double p1);
        void SetParameterValue(string p0, string p1);
        void SetParameterValue(string p0, int p1);
    }
    /// <summary>
    /// As an INotifyPropertyChanged, an item reports changes through PropertyChanged. It carries
    /// separate start and end intervals and limits, a set of uint flags that AddObjectId extends,
    /// and a stream round trip through WriteStream and ReadStream.
    /// </summary>
    public interface INotchItem : INotifyPropertyChanged
    {
        [System.Runtime.CompilerServices.SpecialName]
        int GetPosition();
        [System.Runtime.CompilerServices.SpecialName]
        bool IsEnabled();
        [System.Runtime.CompilerServices.SpecialName]
        string GetLabel();
        [System.Runtime.CompilerServices.SpecialName]
        uint[] GetFlags();
        [System.Runtime.CompilerServices.SpecialName]
        JointType GetJoint();
        [System.Runtime.CompilerServices.SpecialName]
        global::Fragments.IDimensionSet GetOwner();
        [System.Runtime.CompilerServices.SpecialName]
        void SetSource(global::Fragments.IDimensionSet p0);
        [System.Runtime.CompilerServices.SpecialName]
        BaseInterval GetInterval();
        [System.Runtime.CompilerServices.SpecialName]
        void SetStartInterval(BaseInterval p0);
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetRange();
        [System.Runtime.CompilerServices.SpecialName]
        void SetStartLimit(C.Axis2 p0);
        [System.Runtime.CompilerServices.SpecialName]
        BaseInterval GetOffsetInterval();
        [System.Runtime.CompilerServices.SpecialName]
        void SetEndInterval(BaseInterval p0);
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetOffsetRange();
        [System.Runtime.CompilerServices.SpecialName]
        void SetEndLimit(C.Axis2 p0);
        BasePoint3D[] CollectOriginPoints(Document p0);
        void WriteStream(System.IO.Stream p0);
        void ReadStream(System.IO.Stream p0);
        void AddObjectId(uint p0);
    }
    public interface IHasFrame
    {
        [System.Runtime.CompilerServices.SpecialName]
        global::Fragments.IDirectedPoint GetFrame();
        void ResetFrame();
    }
    /// <summary>
    /// Parameter values are read and written by ParameterId and typed as object, so the result of
    /// ReadParameterValue must be cast to the type that was stored. The Set…Locked, Set…Free and
    /// SetPointAligned methods each take one geometry item and a bool.
    /// </summary>
    public interface IParameterSet
    {
        object ReadParameterValue(ParameterId p0);
        void SetValue(ParameterId p0, object p1);
        void SetPointLocked(BasePoint3D p0, bool p1);
        void SetPointFree(BasePoint3D p0, bool p1);
        void SetDirectionLocked(BaseDirection p0, bool p1);
        void SetPlaneLocked(BasePlane p0, bool p1);
        void SetPointAligned(BasePoint3D p0, bool p1);
        void SetDirectionFree(BaseDirection p0, bool p1);
        void SetPlaneFree(BasePlane p0, bool p1);
        void BindParameter(Parameter p0);
        void BindPoint(ModelPoint3D p0, out Variable p1);
        void BindOffset(Parameter p0);
        void AttachPoint(ModelPoint3D p0);
        void BindScale(Parameter p0);
        void DetachPoint(ModelPoint3D p0);
        /// <summary>
        /// The optional bool defaults to false; like every C# optional value, it is compiled into
        /// the caller.
        /// </summary>
        void SetCoordinateSystem(TFlex.Model.Model3D.LCS p0, bool p1 = false);
        void ClearParameterAlt(Parameter p0);
        void ResetParameter(Parameter p0);
        void ResetParameterAlt(Parameter p0);
        void LockParameter(Parameter p0);
        void Attach(INotchSurface p0, JointStyle p1);
        global::App.Controls.MeasureSpec FindResult(ParameterId p0);
        App.Ranges.PlanarDimension FindClosestPlane(IReadOnlyCollection<BasePlane> p0, double p1, JointStyle p2);
    }
    public interface INotchProfile
    {
        [System.Runtime.CompilerServices.SpecialName]
        D.ContourSegment Context();
        [System.Runtime.CompilerServices.SpecialName]
        App.Model.Processing.IProfileSet GetRadius();
        [System.Runtime.CompilerServices.SpecialName]
        double GetAngle();
        [System.Runtime.CompilerServices.SpecialName]
        double GetHeight();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetStartInterval();
        [System.Runtime.CompilerServices.SpecialName]
        BaseInterval GetEndInterval();
        [System.Runtime.CompilerServices.SpecialName]
        BaseInterval GetRange();
        [System.Runtime.CompilerServices.SpecialName]
        Point3D GetPoint();
        [System.Runtime.CompilerServices.SpecialName]
        App.Config.CoordinateSystem GetTopEdge();
        [System.Runtime.CompilerServices.SpecialName]
        App.Config.CoordinateSystem GetBottomEdge();
        [System.Runtime.CompilerServices.SpecialName]
        App.Config.CoordinateSystem GetCorner();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetStartFace();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetEndFace();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetInnerFace();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetOuterFace();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetLeftFace();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetRightFace();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetTopFace();
        [System.Runtime.CompilerServices.SpecialName]
        C.Axis2 GetBottomFace();
        [System.Runtime.CompilerServices.SpecialName]
        BasePoint3D GetCenter();
        /// <summary>
        /// Calling GetPlanes() with no argument passes 0, the default compiled into the call site.
        /// </summary>
        Plane[] GetPlanes(double p0 = 0d);
        void Commit();
        void Rollback();
        void SetRange(BaseInterval p0);
        BasePlane[] FindOpposingPlanes(BaseDirection p0);
        Dimensioning.Point3DPair FindExtremePoints(App.Model.Processing.IPointSolver p0);
        C.PlaneBoundSet[] GetFaces();
        C.PlaneBoundSet[] BuildBoundsBetween(double p0, double p1);
    }
    public interface INotchSurface
    {
        [System.Runtime.CompilerServices.SpecialName]
        BaseSurface Surface();
        [System.Runtime.CompilerServices.SpecialName]
        NotchKind Target();
        [System.Runtime.CompilerServices.SpecialName]
        double GetMinValue();
        [System.Runtime.CompilerServices.SpecialName]
        double GetMaxValue();
        [System.Runtime.CompilerServices.SpecialName]
        double GetTolerance();
        [System.Runtime.CompilerServices.SpecialName]
        SurfaceParameters GetShape();
        [System.Runtime.CompilerServices.SpecialName]
        a.ElementKind GetAxis();
        [System.Runtime.CompilerServices.SpecialName]
        int GetIndex();
        [System.Runtime.CompilerServices.SpecialName]
        void SetChangeVersion(int p0);
        [System.Runtime.CompilerServices.SpecialName]
        bool IsVisible();
        [System.Runtime.CompilerServices.SpecialName]
        void SetActive(bool p0);
        /// <summary>
        /// AddChanged and RemoveChanged take an EventHandler. Removal matches by delegate equality,
        /// so a handler is detached only when the same method and target are passed to
        /// RemoveChanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        void AddChanged(EventHandler p0);
        [System.Runtime.CompilerServices.SpecialName]
        void RemoveChanged(EventHandler p0);
        /// <summary>
        /// Clone returns the interface type, so a copy can be taken without knowing the
        /// implementing class.
        /// </summary>
        INotchSurface Clone();
    }
    /// <summary>
    /// Builds an INotchedPart either from a document and a D.IProfileSource or from a model
    /// operation. CanCreate takes the same operation type, so a caller can test an operation before
    /// CreateFromOperation or CreateForOperation.
    /// </summary>
    public interface INotchFactory
    {
        INotchedPart Create(Document p0, D.IProfileSource p1);
        bool CanCreate(TFlex.Model.Model3D.Operation p0);
        INotchedPart CreateFromOperation(TFlex.Model.Model3D.Operation p0);
        INotchedPart CreateForOperation(TFlex.Model.Model3D.Operation p0);
    }
    /// <summary>
    /// SetEntryState and FindEntry address entries by an int. GetEntries gives them as a read-only
    /// list, and WriteEntries and ReadEntries move the whole set through a stream.
    /// </summary>
    public interface INotchCollection
    {
        [System.Runtime.CompilerServices.SpecialName]
        IReadOnlyList<INotchItem> GetEntries();
        void SetEntryState(int p0, JointType p1);
        INotchItem FindEntry(int p0);
        void WriteEntries(System.IO.Stream p0);
        void ReadEntries(System.IO.Stream p0);
        void ClearEntries();
    }
    public interface INotchExporter
    {
        global::Fragments.IPathSegment Export(Document p0);
    }
}
