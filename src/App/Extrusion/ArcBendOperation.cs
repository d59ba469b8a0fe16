/*
 * Defines a T-FLEX CAD model operation that lays a rolled profile along an arc, in one of three
 * modes: centre and radius, two points and radius, or three points. Each input is kept either as a
 * fixed value in a field or as a variable or geometry bound to a numbered reference slot. On
 * regeneration, MakeGeometry calls UpdateFromReferences, which pulls bound values into the fields,
 * measures the profile bounds and runs the builder for the current mode. That builder writes the
 * LCS origin, axis points, radius, sweep and centre into real properties of the operation.
 * CreateLcsFragment builds a points LCS bound to those properties and inserts the profile fragment
 * on it, keeping its id in i_AssemblyID, which later calls use to find the fragment. The arc
 * search methods cut the placement circle with planes to find forward or backward arcs and write
 * the resulting sweep and offsets into variables of the fragment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;


namespace App.Extrusion
{
    using M = TFlex.Model.Model3D;
    /// <summary>
    /// Операция построения проката по дуге
    /// </summary>
    public partial class ArcBendOperation : PropertyOperation, global::J.IBendHost, global::f.IBendProvider, global::H.IFeatureSource
    {
        /// <summary>
        /// Keys for the local coordinate system stored with the operation. The Z components use a
        /// capital "Z", so existing data depends on that exact spelling.
        /// </summary>
        private const string LCS_ORIGIN_X = "lcs_origin_x";
        private const string LCS_ORIGIN_Y = "lcs_origin_y";
        private const string LCS_ORIGIN_Z = "lcs_origin_z";
        private const string LCS_DIRX_X = "lcs_dirx_x";
        private const string LCS_DIRX_Y = "lcs_dirx_y";
        private const string LCS_DIRX_Z = "lcs_dirx_Z";
        private const string LCS_DIRY_X = "lcs_diry_x";
        private const string LCS_DIRY_Y = "lcs_diry_y";
        private const string LCS_DIRY_Z = "lcs_diry_Z";
        private const string LCS_DIRZ_X = "lcs_dirz_x";
        private const string LCS_DIRZ_Y = "lcs_dirz_y";
        private const string LCS_DIRZ_Z = "lcs_dirz_Z";

        /// <summary>
        /// Each key is an exact string, including the non-ASCII character in the two opening-angle
        /// keys, so any change to a spelling produces a different key.
        /// </summary>
        private const string BOGEN_RADIUS = "bogen_radius";
        private const string BOGEN_OFFANGLE_START = "bogen_öffnungswinkel_start";
        private const string BOGEN_OFFANGLE_END = "bogen_öffnungswinkel_ende";
        private const string BOGEN_OFFANGLE_ROTATION = "bogen_rotation";
        private const string MITER_START = "gehrungswinkel_start";
        private const string MITER_END = "gehrungswinkel_ende";
        private const string SWING_START = "rotationswinkel_start";
        private const string SWING_END = "rotationswinkel_ende";
        private const string BOGEN_CENTER_X = "bogen_center_x";
        private const string BOGEN_CENTER_Y = "bogen_center_y";
        private const string BOGEN_CENTER_Z = "bogen_center_z";
        private const string BOGEN_RADIUS_MITTEN = "bogen_mitten_radius";

        /// <summary>
        /// Maps each stored reference to a slot index of the operation. The names do not match what
        /// the slots hold: radius is in OriginPrimary, sweep in OriginSecondary, start point in
        /// NormalSecondary, second point in RadiusPrimary, third point in RadiusSecondary,
        /// direction in NormalPrimary, offset in DirectionSecondary, reversed flag in
        /// OffsetPrimary, LCS in OffsetSecondary and bend side in AngleSecondary. Renumbering a
        /// slot breaks references in saved documents.
        /// </summary>
        private enum ReferenceSlot
        {
            OriginPrimary = 0,
            OriginSecondary = 1,
            DirectionPrimary = 2,
            DirectionSecondary = 3,
            NormalPrimary = 4,
            NormalSecondary = 5,
            RadiusPrimary = 6,
            RadiusSecondary = 7,
            AnglePrimary = 8,
            AngleSecondary = 9,
            OffsetPrimary = 10,
            OffsetSecondary = 11,
            ReversePrimary = 12,
            ReverseSecondary = 13,
        }

        /// <summary>
        /// Object id of the inserted profile fragment. Zero means no fragment has been created yet.
        /// </summary>
        private uint i_AssemblyID;
        /// <summary>
        /// Point that places the profile on the arc. SetPlacementPoint sets it directly and
        /// SnapPlacementPoint replaces it; the arc search and boundary methods pass it to
        /// BuildArcCircle.
        /// </summary>
        private BasePoint3D i_PlacementPoint;
        /// <summary>
        /// Radius axis. SetReferenceDirection stores a plain direction here, and regeneration
        /// overwrites it with a direction bound to slot NormalPrimary. GetLocalFrame falls back to
        /// +X when it is null.
        /// </summary>
        private BaseDirection i_AxisRadius;
        /// <summary>
        /// Cached LCS from slot OffsetSecondary. When present, GetLocalFrame takes its origin and
        /// axes in place of the start point and the radius axis.
        /// </summary>
        private M.PointsLCS i_LCS;
        /// <summary>
        /// Holds the profile data and the anchor corner. It feeds RefreshProfileProperties and the
        /// anchor calculations, and it is persisted through ArcSerializer.
        /// </summary>
        private global::j.LcsBuilder i_CornerParameters;
        /// <summary>
        /// Start point. Its setter fills it at once, and regeneration refreshes it from slot
        /// NormalSecondary.
        /// </summary>
        private BasePoint3D i_BasePoint;
        private BasePoint3D i_SecondPoint;
        /// <summary>
        /// Only UpdateFromReferences fills this field, and only in three-point mode, from slot
        /// RadiusSecondary.
        /// </summary>
        private BasePoint3D i_ThirdPoint;
        /// <summary>
        /// Fixed radius or the last value read from a variable or circular edge. In three-point
        /// mode BuildThreePointArc overwrites it with the fitted radius.
        /// </summary>
        private double i_Radius;
        /// <summary>
        /// Sweep in degrees, as the wrap-around by 360 in the builders shows. The two-point and
        /// three-point builders replace it with the computed sweep.
        /// </summary>
        private double i_SweepAngle;
        /// <summary>
        /// Angle by which the profile is turned in its own plane. Its negated, converted value
        /// rotates the anchor and the corners before they are placed.
        /// </summary>
        private double i_Offset;
        /// <summary>
        /// Decides which of the two sweep properties receives the sweep in the two builders that
        /// read it. The three-point builder decides by the side of the third point.
        /// </summary>
        private bool i_Reversed;
        /// <summary>
        /// Offset for which the profile width, height and bounds were last measured.
        /// UpdateProfileBounds compares it with i_Offset to decide whether to measure again.
        /// </summary>
        private double i_CachedOffset;
        /// <summary>
        /// A width or height of zero forces UpdateProfileBounds to measure again, even when the
        /// offset is unchanged.
        /// </summary>
        private double i_ProfileWidth;
        private double i_ProfileHeight;
        /// <summary>
        /// Last measured profile rectangle. ApplyBendSideOffset reads its Left and Right edges.
        /// </summary>
        private TFlex.Drawing.Rectangle i_ProfileBounds;
        /// <summary>
        /// Passed into the placement context that GetPlacementContext builds for the fragment.
        /// </summary>
        private global::D.ModelContext i_ProfileSettings;
        private readonly BasePoint3D i_FixedPoint;
        /// <summary>
        /// Each arc builder stores its bend-side-adjusted radius here through SetMidAngle.
        /// </summary>
        private double i_MidAngle;
        /// <summary>
        /// The two-point and three-point builders set this field. BuildCenterRadiusArc does not, so
        /// in that mode it keeps its previous value.
        /// </summary>
        private BasePoint3D i_ArcCenter;
        private BaseDirection i_ArcNormal;
        private Plane i_ArcPlane;
        /// <summary>
        /// Only stored, persisted by Write and Read, and copied by Clone; nothing shown here reads
        /// it to change behaviour.
        /// </summary>
        private bool i_Locked;

        protected override int TypeID { get { return 1005; } }
        protected override string TypeName { get { return global::E.ChangeDescriptions.Ba(); } }
        /// <summary>
        /// Each bend mode has its own icon. Any mode not listed falls back to the centre-and-radius
        /// icon.
        /// </summary>
        protected override int IconID
        {
            get
            {
                var __IconID = 1006;
                if (this.i_BendMode == global::G.BendMode.CenterRadius)
                    __IconID = 1006;
                else if (this.i_BendMode == global::G.BendMode.TwoPoints)
                    __IconID = 1007;
                else if (this.i_BendMode == global::G.BendMode.ThreePoints)
                    __IconID = 1008;

                return __IconID;
            }
        }

        /// <summary>
        /// Returns the live builder, not a copy, so a caller that changes it changes this
        /// operation's profile data.
        /// </summary>
        public global::j.LcsBuilder GetLcsBuilder()
        {
            return this.i_CornerParameters;
        }

        /// <summary>
        /// Null while the operation is not attached to a model object.
        /// </summary>
        public TFlex.Model.Document GetDocument()
        {
            if (this.Operation == null)
                return null;

            return this.Operation.Document;
        }

        /// <summary>
        /// Сторона гиба
        /// </summary>
        public global::G.BendSide GetBendSide()
        {
            return this.i_BendSide;
        }

        /// <summary>
        /// Способ построения дуги
        /// </summary>
        public global::G.BendMode GetBendMode()
        {
            return this.i_BendMode;
        }

        public BasePoint3D GetFirstPoint()
        {
            return this.i_BasePoint;
        }

        public BasePoint3D GetSecondPoint()
        {
            return this.i_SecondPoint;
        }

        public BasePoint3D GetFixedPoint()
        {
            return this.i_FixedPoint;
        }

        /// <summary>
        /// Wraps the field only. A variable bound to slot OriginSecondary is reflected only after
        /// regeneration has copied it into the field; GetSweepParameterRef returns the variable
        /// itself.
        /// </summary>
        public Parameter GetSweepParameter()
        {
            return new Parameter(this.i_SweepAngle);
        }

        /// <summary>
        /// Despite its name, this returns the adjusted radius that the last builder run stored.
        /// </summary>
        public double GetMidAngle()
        {
            return this.i_MidAngle;
        }

        private void SetMidAngle(double v)
        {
            this.i_MidAngle = v;
        }

        /// <summary>
        /// Returns the field value, not any variable or edge bound to slot OriginPrimary;
        /// GetReferenceOrParameter returns the binding itself.
        /// </summary>
        public Parameter GetRadiusParameter()
        {
            return new Parameter(this.i_Radius);
        }

        /// <summary>
        /// The field value only; GetOffsetParameterRef prefers a variable bound to slot
        /// DirectionSecondary.
        /// </summary>
        public Parameter GetOffsetParameter()
        {
            return new Parameter(this.i_Offset);
        }

        public BasePoint3D GetArcCenterPoint()
        {
            return this.i_ArcCenter;
        }

        private void SetArcCenterPoint(BasePoint3D v)
        {
            this.i_ArcCenter = v;
        }

        public BaseDirection GetArcNormal()
        {
            return this.i_ArcNormal;
        }

        private void SetArcNormal(BaseDirection v)
        {
            this.i_ArcNormal = v;
        }

        public Plane GetArcPlane()
        {
            return this.i_ArcPlane;
        }

        private void SetArcPlane(Plane v)
        {
            this.i_ArcPlane = v;
        }

        /// <summary>
        /// ЛСК
        /// </summary>
        public M.LCS GetReferenceLcs()
        {
            // Loaded lazily and only while attached. When the slot holds something other than a
            // PointsLCS, the field stays null and the lookup is tried again on the next call.
            if (this.Operation != null && this.i_LCS == null)
            {
                var __refLCS = this.Operation.GetReference((int)ReferenceSlot.OffsetSecondary);
                if (__refLCS != null)
                    this.i_LCS = __refLCS as M.PointsLCS;
            }
            return this.i_LCS;
        }

        /// <summary>
        /// The flag is passed as a number: 1 means reversed and 0 means not reversed.
        /// </summary>
        public Parameter GetReversedParameter()
        {
            return new Parameter(this.i_Reversed == true ? 1 : 0);
        }

        /// <summary>
        /// Текст надписи на модели
        /// </summary>
        public string GetDisplayName()
        {
            // Falls back to base.TypeName, the base class property, not the override declared in
            // this class.
            if (this.Operation == null)
                return base.TypeName;
            return this.Operation.DisplayName;
        }

        public bool IsLockedState()
        {
            return this.i_Locked;
        }

        public void SetLocked(bool v)
        {
            this.i_Locked = v;
        }

        /// <summary>
        /// Returns Arc for every instance of this operation.
        /// </summary>
        public global::G.OperationStatus GetOperationKind()
        {
            return global::G.OperationStatus.Arc;
        }

        public ModelObject GetOperation()
        {
            return this.Operation;
        }

        public BasePoint3D GetPlacementPoint()
        {
            return this.i_PlacementPoint;
        }

        public void SetPlacementPoint(BasePoint3D v)
        {
            this.i_PlacementPoint = v;
        }

        /// <summary>
        /// Hidden profile points are excluded, because CollectProfilePoints is called with false.
        /// </summary>
        public global::C.CircleCurveHelper[] GetProfilePoints()
        {
            return this.CollectProfilePoints(false);
        }

        /// <summary>
        /// Same circle as GetArcCircle, built around the current placement point.
        /// </summary>
        public global::C.CircleCurveHelper GetCurrentPlacementVertex()
        {
            return this.GetArcCircle();
        }

        public BaseInterval GetInterval()
        {
            // The interval starts at 0 and ends at the sweep after conversion by AngleConverter.A.
            return new BaseInterval(0d, global::B.AngleConverter.A(this.i_SweepAngle));
        }

        public global::G.DefaultMode GetDefaultMode()
        {
            return global::G.DefaultMode.Normal;
        }

        public global::D.ModelContext GetProfileSettings()
        {
            return this.i_ProfileSettings;
        }

        internal void SetProfileSettings(global::D.ModelContext v)
        {
            this.i_ProfileSettings = v;
        }

        /// <summary>
        /// A new operation starts in centre-and-radius mode with the middle bend side; Read
        /// replaces both values from the stream.
        /// </summary>
        private global::G.BendMode i_BendMode = global::G.BendMode.CenterRadius;
        private global::G.BendSide i_BendSide = global::G.BendSide.Middle;

        /// <summary>
        /// Default radius 1000, sweep 90 and reverse sweep 0 give a new operation valid arc values
        /// before any input is given. Both constructors must set the same defaults.
        /// </summary>
        public ArcBendOperation()
        {
            // The builder is taken through S() from the current builder, and its anchor corner is
            // set to the centre before any profile data is copied out.
            this.i_CornerParameters = global::j.LcsBuilder.GetCurrent().S();
            this.i_CornerParameters.SetCorner(global::D.RectCorner.Center);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text42(), 1000d);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text43(), 90d);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text44(), 0d);
        }

        public ArcBendOperation(System.IntPtr Handle) : base(Handle)
        {
            this.i_CornerParameters = global::j.LcsBuilder.GetCurrent().S();
            this.i_CornerParameters.SetCorner(global::D.RectCorner.Center);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text42(), 1000d);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text43(), 90d);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text44(), 0d);
        }

        /// <summary>
        /// Always reports a change, so the platform treats every edit of this operation as a real
        /// change.
        /// </summary>
        protected override bool IsReallyChanged()
        {
            return true;
        }

        protected override bool Edit(TFlex.Model.View view)
        {
            return base.Edit(view);
        }

        /// <summary>
        /// Copies the persisted state into the clone. The LCS builder is copied through S() so that
        /// the clone and the original do not share one builder instance. The axis is copied only
        /// when it is a Direction; any other kind stays unset on the clone.
        /// </summary>
        protected override ProxyObject Clone(System.IntPtr Handle)
        {
            // Clone copies only the fields listed below. The start, second and third points, the
            // LCS, the profile settings and the arc centre, normal and plane keep their defaults
            // on the clone until regeneration reads the references again.
            var __pi = base.Clone(Handle) as ArcBendOperation;

            __pi.i_AssemblyID = this.i_AssemblyID;
            __pi.i_BendMode = this.i_BendMode;
            __pi.i_BendSide = this.i_BendSide;
            __pi.i_CachedOffset = this.i_CachedOffset;
            __pi.i_ProfileHeight = this.i_ProfileHeight;
            __pi.i_ProfileWidth = this.i_ProfileWidth;
            __pi.i_ProfileBounds = this.i_ProfileBounds;
            __pi.i_Reversed = this.i_Reversed;
            __pi.i_SweepAngle = this.i_SweepAngle;
            __pi.i_Radius = this.i_Radius;
            __pi.i_Offset = this.i_Offset;
            __pi.i_PlacementPoint = this.i_PlacementPoint;
            __pi.SetLocked(this.IsLockedState());
            __pi.i_CornerParameters = this.i_CornerParameters == null ? global::j.LcsBuilder.GetCurrent().S() : this.i_CornerParameters.S();
            if (this.i_AxisRadius is Direction)
                __pi.i_AxisRadius = new Direction(this.i_AxisRadius);

            return __pi;
        }

        /// <summary>
        /// The field order here must match Read exactly. Adding or moving a field changes the
        /// stream layout that saved documents depend on.
        /// </summary>
        protected override void Write(System.IO.Stream Stream)
        {
            base.Write(Stream);
            // The writer is left undisposed on purpose, because disposing a BinaryWriter closes
            // the underlying stream that the caller still uses.
            var __BinaryWriter = new System.IO.BinaryWriter(Stream);
            __BinaryWriter.Write(this.i_AssemblyID);
            __BinaryWriter.Write((int)this.i_BendMode);
            __BinaryWriter.Write((int)this.i_BendSide);
            __BinaryWriter.Write(this.i_Radius);
            __BinaryWriter.Write(this.i_SweepAngle);
            // The cached offset is written instead of i_Offset, so the stored offset is the last
            // one for which the profile bounds were measured successfully.
            __BinaryWriter.Write(this.i_CachedOffset);
            __BinaryWriter.Write(this.i_ProfileHeight);
            __BinaryWriter.Write(this.i_ProfileWidth);
            global::h.ArcSerializer.WriteRectangle(__BinaryWriter, this.i_ProfileBounds);
            __BinaryWriter.Write(this.i_Reversed);
            // A null axis is written as null; any other axis is written as a new Direction built
            // from it.
            global::h.ArcSerializer.WriteDirection(__BinaryWriter, this.i_AxisRadius == (BaseDirection)null ? null : new Direction(this.i_AxisRadius));
            __BinaryWriter.Write(this.IsLockedState());
            global::h.ArcSerializer.A(__BinaryWriter, this.i_CornerParameters);
        }

        /// <summary>
        /// Reads fields in the same order as Write. i_Offset is not stored on its own, so it is
        /// restored from the cached offset.
        /// </summary>
        protected override void Read(System.IO.Stream Stream, int StreamVersion)
        {
            base.Read(Stream, StreamVersion);
            // As in Write, the reader is not disposed, so the caller's stream stays open.
            var __BinaryReader = new System.IO.BinaryReader(Stream);
            this.i_AssemblyID = __BinaryReader.ReadUInt32();
            this.i_BendMode = (global::G.BendMode)__BinaryReader.ReadInt32();
            this.i_BendSide = (global::G.BendSide)__BinaryReader.ReadInt32();
            this.i_Radius = __BinaryReader.ReadDouble();
            this.i_SweepAngle = __BinaryReader.ReadDouble();
            this.i_CachedOffset = __BinaryReader.ReadDouble();
            this.i_ProfileHeight = __BinaryReader.ReadDouble();
            this.i_ProfileWidth = __BinaryReader.ReadDouble();
            this.i_ProfileBounds = global::h.ArcSerializer.ReadRectangle(__BinaryReader);
            this.i_Reversed = __BinaryReader.ReadBoolean();
            this.i_AxisRadius = global::h.ArcSerializer.ReadDirection(__BinaryReader);
            this.SetLocked(__BinaryReader.ReadBoolean());
            this.i_CornerParameters = global::h.ArcSerializer.B(__BinaryReader);
            this.i_Offset = this.i_CachedOffset;
        }

        /// <summary>
        /// Yields the fragment by its stored id. The value may be null if the fragment no longer
        /// exists.
        /// </summary>
        protected override IEnumerable<ModelObject> GetMarkObjects()
        {
            if (this.Operation != null)
            {
                // The stored id is cast straight to an ObjectId; an id of 0 is still looked up.
                yield return this.Operation.Document.GetObjectById((ObjectId)this.i_AssemblyID);
            }
        }

        /// <summary>
        /// Stores a copy of the builder. It also zeroes the cached offset and the profile sizes, so
        /// the next UpdateProfileBounds measures the new profile again.
        /// </summary>
        public void SetLcsBuilder(global::j.LcsBuilder v)
        {
            // A null builder makes S() throw here, before any field has changed.
            this.i_CornerParameters = v.S();
            this.i_CachedOffset = 0d;
            this.i_ProfileHeight = 0d;
            this.i_ProfileWidth = 0d;
            // The profile properties are rewritten from the new builder straight away, so the
            // operation's properties match it even before the next regeneration.
            this.RefreshProfileProperties();
            if (this.Operation != null)
                this.Operation.MarkChanged();
        }

        /// <summary>
        /// Clears any variable bound to the bend side, so that the fixed value assigned here is the
        /// one that takes effect.
        /// </summary>
        public void SetBendSide(global::G.BendSide value)
        {
            if (this.Operation != null)
                this.Operation.SetReference((int)ReferenceSlot.AngleSecondary, (ModelObject.Reference)null);
            this.i_BendSide = value;
            if (this.Operation != null)
                this.Operation.MarkChanged();
        }

        /// <summary>
        /// A variable takes priority and is evaluated during regeneration. A fixed value is
        /// accepted only in the range 0 to Outside; anything outside that range leaves the side
        /// unchanged.
        /// </summary>
        public void SetBendSideParameter(Parameter value)
        {
            if (this.Operation == null)
                return;
            if (value.Variable != null)
                this.Operation.SetReference((int)ReferenceSlot.AngleSecondary, value.Variable);
            else
            {
                var __Type = value.IntValue;
                if (__Type >= 0 && __Type <= (int)global::G.BendSide.Outside)
                {
                    this.i_BendSide = (global::G.BendSide)__Type;
                    this.Operation.SetReference((int)ReferenceSlot.AngleSecondary, (ModelObject.Reference)null);
                }
            }
            // The operation is marked changed even when an out-of-range value was ignored and
            // nothing changed.
            this.Operation.MarkChanged();
        }

        /// <summary>
        /// Changing the mode leaves the slots of the previous mode bound; ClearModeReferences is
        /// what removes them.
        /// </summary>
        public void SetBendMode(global::G.BendMode v)
        {
            this.i_BendMode = v;
            if (this.Operation != null)
                this.Operation.MarkChanged();
        }

        /// <summary>
        /// Each Configure method sets the mode before the inputs, so the reference slots are
        /// interpreted for that mode.
        /// </summary>
        public void ConfigureCenterRadius(ModelPoint3D a, Parameter radius, Parameter sweep)
        {
            this.i_BendMode = global::G.BendMode.CenterRadius;
            this.SetStartPoint(a);
            this.SetRadiusParameter(radius);
            this.SetSweepParameter(sweep);
        }

        public void ConfigureTwoPoints(ModelPoint3D a, ModelPoint3D v, Parameter radius)
        {
            this.i_BendMode = global::G.BendMode.TwoPoints;
            this.SetStartPoint(a);
            this.SetSecondPoint(v);
            this.SetRadiusParameter(radius);
        }

        /// <summary>
        /// No radius or sweep is taken in this mode, because BuildThreePointArc derives both from
        /// the three points.
        /// </summary>
        public void ConfigureThreePoints(ModelPoint3D a, ModelPoint3D v, ModelPoint3D w)
        {
            this.i_BendMode = global::G.BendMode.ThreePoints;
            this.SetStartPoint(a);
            this.SetSecondPoint(v);
            this.SetThirdPoint(w);
        }

        /// <summary>
        /// Точка привязки
        /// </summary>
        /// <param name="value"></param>
        public void SetStartPoint(ModelPoint3D value)
        {
            // While detached, the call is ignored completely and the field is not set either.
            if (this.Operation == null)
                return;

            // The field is filled at once so the builders can use it before regeneration, and the
            // slot keeps the live link that UpdateFromReferences reads later.
            this.i_BasePoint = ToBase(value);
            ((M.Object3D)this.Operation).SetGeomReference((int)ReferenceSlot.NormalSecondary, (M.Object3D.GeomReference)value);
            this.Operation.MarkChanged();
        }

        /// <summary>
        /// Вторая точка дуги
        /// </summary>
        /// <param name="value"></param>
        public void SetSecondPoint(ModelPoint3D value)
        {
            // The second point goes into slot RadiusPrimary, which is also where
            // GetEndPointGeometry reads it back.
            if (this.Operation == null)
                return;

            this.i_SecondPoint = ToBase(value);
            ((M.Object3D)this.Operation).SetGeomReference((int)ReferenceSlot.RadiusPrimary, (M.Object3D.GeomReference)value);
            this.Operation.MarkChanged();
        }

        /// <summary>
        /// Третья точка дуги
        /// </summary>
        /// <param name="value"></param>
        public void SetThirdPoint(ModelPoint3D value)
        {
            // Only the slot is set here; i_ThirdPoint is filled from it during regeneration in
            // three-point mode.
            if (this.Operation == null)
                return;

            ((M.Object3D)this.Operation).SetGeomReference((int)ReferenceSlot.RadiusSecondary, (M.Object3D.GeomReference)value);
            this.Operation.MarkChanged();
        }

        /// <summary>
        /// Радиус дуги
        /// </summary>
        /// <param name="value"></param>
        public void SetRadiusParameter(Parameter value)
        {
            if (this.Operation == null)
                return;

            // Either binds a variable to the slot or clears the slot and stores the fixed value. A
            // fixed value is never combined with a bound variable.
            if (value.Variable != null)
            {
                this.Operation.SetReference((int)ReferenceSlot.OriginPrimary, value.Variable);
            }
            else
            {
                this.Operation.SetReference((int)ReferenceSlot.OriginPrimary, (ModelObject.Reference)null);
                this.i_Radius = value.Value;
            }
            this.Operation.MarkChanged();
        }

        /// <summary>
        /// Accepts only a topological edge whose curve is a circle; anything else is ignored. With
        /// an operation present, the edge is bound as a reference so the radius follows it. Without
        /// an operation, the radius is copied once and divided by the document scale.
        /// </summary>
        public void SetReferenceObject(ModelObject value)
        {
            if (value is M.TopolReference == false)
                return;

            var reference = value as M.TopolReference;
            if (reference.Topol is ModelEdge == false || (reference.Topol as ModelEdge).Curve is CircleCurve == false)
                return;

            if (this.Operation != null)
            {
                this.Operation.SetReference((int)ReferenceSlot.OriginPrimary, reference);
                return;
            }

            // For example, an edge radius of 500 with a document scale of 10 stores a radius of
            // 50.
            this.i_Radius = ((reference.Topol as ModelEdge).Curve as CircleCurve).Radius / new UnitConverter(value.Document).Scale;
        }

        /// <summary>
        /// Угол раскрытия дуги
        /// </summary>
        /// <param name="value"></param>
        public void SetSweepParameter(Parameter value)
        {
            // Works like SetRadiusParameter but on slot OriginSecondary; only centre-and-radius
            // mode reads a variable from that slot.
            if (this.Operation == null)
                return;

            if (value.Variable != null)
            {
                this.Operation.SetReference((int)ReferenceSlot.OriginSecondary, value.Variable);
            }
            else
            {
                this.Operation.SetReference((int)ReferenceSlot.OriginSecondary, (ModelObject.Reference)null);
                this.i_SweepAngle = value.Value;
            }
            this.Operation.MarkChanged();
        }

        public void SetReferenceDirection(BaseDirection value)
        {
            if (this.Operation == null)
                return;

            // A model direction is bound to slot NormalPrimary and copied into i_AxisRadius on
            // regeneration. Any other direction is stored directly and is persisted through Write
            // rather than through a slot.
            if (value is ModelDirection)
                ((M.Object3D)this.Operation).SetGeomReference((int)ReferenceSlot.NormalPrimary, (M.Object3D.GeomReference)(value as ModelDirection));
            else
                this.i_AxisRadius = value;
            this.Operation.MarkChanged();
        }

        public void SetReferenceLcs(M.PointsLCS v)
        {
            // The LCS is cached even while detached, unlike the other setters, and the operation
            // is not marked changed.
            this.i_LCS = v;
            if (this.Operation == null)
                return;
            this.Operation.SetReference((int)ReferenceSlot.OffsetSecondary, v);
        }

        /// <summary>
        /// A bound variable returns early without touching i_Offset, which is refreshed from the
        /// variable during regeneration. This setter does not mark the operation changed.
        /// </summary>
        public void SetOffsetParameter(Parameter value)
        {
            if (this.Operation == null)
                return;

            if (value.Variable != null)
            {
                this.Operation.SetReference((int)ReferenceSlot.DirectionSecondary, value.Variable);
                return;
            }
            this.Operation.SetReference((int)ReferenceSlot.DirectionSecondary, (ModelObject.Reference)null);
            this.i_Offset = value.Value;
        }

        /// <summary>
        /// A variable is bound and the method returns at once. A fixed value counts as reversed
        /// only when its integer value is exactly 1, so 2 or -1 mean not reversed.
        /// </summary>
        public void SetReversedParameter(Parameter checkBox)
        {
            if (this.Operation == null)
                return;

            if (checkBox.Variable != null)
            {
                this.Operation.SetReference((int)ReferenceSlot.OffsetPrimary, checkBox.Variable);
                return;
            }
            // A fixed value leaves slot OffsetPrimary as it is, so a variable still bound there
            // overwrites this field at the next regeneration.
            this.i_Reversed = checkBox.IntValue == 1;
        }

        /// <summary>
        /// Clears the slots the current mode does not use, so leftover inputs from another mode are
        /// not read back.
        /// </summary>
        public void ClearModeReferences()
        {
            if (this.Operation == null)
                return;

            switch (this.i_BendMode)
            {
                // Three-point mode derives radius and sweep, so both slots that hold them are
                // cleared.
                case global::G.BendMode.ThreePoints:
                    this.Operation.SetReference((int)ReferenceSlot.OriginPrimary, (ModelObject.Reference)null);
                    this.Operation.SetReference((int)ReferenceSlot.OriginSecondary, (ModelObject.Reference)null);
                    break;

                // Two-point mode keeps the start point, second point and radius, and drops the
                // third point and the sweep.
                case global::G.BendMode.TwoPoints:
                    this.Operation.SetReference((int)ReferenceSlot.RadiusSecondary, (ModelObject.Reference)null);
                    this.Operation.SetReference((int)ReferenceSlot.OriginSecondary, (ModelObject.Reference)null);
                    break;

                // Centre-and-radius mode keeps only the start point among the points, so both
                // extra point slots are cleared.
                case global::G.BendMode.CenterRadius:
                    this.Operation.SetReference((int)ReferenceSlot.RadiusPrimary, (ModelObject.Reference)null);
                    this.Operation.SetReference((int)ReferenceSlot.RadiusSecondary, (ModelObject.Reference)null);
                    break;
            }
            this.Operation.MarkChanged();
        }

        public ModelObject GetOperationObject()
        {
            return this.Operation;
        }

        /// <summary>
        /// Регенерация операции
        /// </summary>
        /// <param name="v"></param>
        public void RegenerateOperation(bool v)
        {
            // The operation is always regenerated; the flag decides whether the fragment is
            // regenerated as well.
            if (this.Operation == null)
                return;

            this.Operation.Regenerate(true);
            this.Operation.MarkChanged();
            if (!v)
                return;

            // The null-conditional call skips regeneration when no object has the stored id, for
            // example before CreateLcsFragment has run.
            this.Operation.Document.GetObjectById((ObjectId)this.i_AssemblyID)?.Regenerate(true);
        }

        /// <summary>
        /// The order of steps matters. The operation is regenerated and the profile properties are
        /// refreshed before the LCS is built from them. Changes are applied before the fragment is
        /// inserted on that LCS. The fragment and the operation are then cross-linked by id
        /// attributes.
        /// </summary>
        public void CreateLcsFragment()
        {
            if (this.Operation == null)
                return;

            this.Operation.Regenerate(true);
            // The builder gets its code before RefreshProfileProperties copies its data into the
            // operation's properties.
            this.i_CornerParameters.SetCode(global::e.AttributeCodes.TA);
            this.RefreshProfileProperties();
            // BuildPointsLcs reads the nine origin and axis point properties that the builder run
            // during the regeneration above has just written.
            var __lcs = this.BuildPointsLcs();
            __lcs.Regenerate(false);
            this.Operation.Document.ApplyChanges(true);
            // The object returned by the builder's A call becomes the fragment, and its id is kept
            // below for every later lookup.
            var __3D = this.i_CornerParameters.A(this.Operation.Document, (M.LCS)__lcs, this.i_CornerParameters.GetConnectorName());

            // The ObjectId is cast to uint to fit i_AssemblyID; GetMarkObjects, GetFragment and
            // the other lookups cast it back.
            this.i_AssemblyID = (uint)__3D.ObjectId;

            __3D.GetAttributes().SetTextAttribute(global::J.AttributeNames.axT, this.Operation.ObjectId.ToString());
            __3D.GetAttributes().SetTextAttribute(global::G.AttributeKey.adf, global::D.LcsTemplate.kn);
            this.Operation.GetAttributes().SetTextAttribute(global::J.AttributeNames.axt, __3D.ObjectId.ToString());

            global::j.LcsBuilder.a(__3D);
            __3D.Regenerate(true);
            this.Operation.MarkChanged();
        }

        /// <summary>
        /// Builds a points LCS from three triples of real properties: origin, a point on X and a
        /// point on Y. The result is tied to the operation's variables through the reference and
        /// attribute bindings.
        /// </summary>
        private M.PointsLCS BuildPointsLcs()
        {
            // Three property triples define the LCS: origin, a point on X and a point on Y, named
            // exactly like the properties that PlaceLcsFrame and the two-point and three-point
            // builders write.
            var originNode = new global::I.NodeBuilder(global::App.Extrusion.Strings.StringTable.Text45(), global::App.Extrusion.Strings.StringTable.Text46(), global::App.Extrusion.Strings.StringTable.Text47(), this.Operation);
            var directionXNode = new global::I.NodeBuilder(global::App.Extrusion.Strings.StringTable.Text48(), global::App.Extrusion.Strings.StringTable.Text49(), global::App.Extrusion.Strings.StringTable.Text50(), this.Operation);
            var directionYNode = new global::I.NodeBuilder(global::App.Extrusion.Strings.StringTable.Text51(), global::App.Extrusion.Strings.StringTable.Text52(), global::App.Extrusion.Strings.StringTable.Text53(), this.Operation);

            var collector = new global::I.PointCollector();
            collector.A(originNode);
            collector.a(directionXNode);
            collector.B(directionYNode);

            var bindings = new List<global::j.AttributeBinding>();

            var lcs = collector.A(this.Operation.Document);
            // The reference bindings are added first and the attribute bindings after them, and
            // all are applied to the new LCS in that order.
            var references = new global::f.ArcReferences(-1);
            bindings.AddRange(references.A(this.Operation));

            var attributeBindings = this.CreateAttributeBindings();
            bindings.AddRange(attributeBindings);
            bindings.ForEach(binding => binding.A(lcs));

            return lcs;
        }

        /// <summary>
        /// The two overloads route by value type: numbers go to real properties and strings go to
        /// text properties.
        /// </summary>
        private void SetProfileProperty(string name, double value)
        {
            this.SetRealProp(name, value);
        }

        private void SetProfileProperty(string name, string value)
        {
            this.SetTextProp(name, value);
        }

        /// <summary>
        /// Copies the builder's profile data into properties of the operation. With no builder,
        /// nothing is written.
        /// </summary>
        private void RefreshProfileProperties()
        {
            if (this.i_CornerParameters == null) return;
            this.SetProfileProperty(global::e.AttributeCodes.sO, this.i_CornerParameters.C());
            this.SetProfileProperty(global::e.AttributeCodes.ss, this.i_CornerParameters.m());
            this.SetProfileProperty(global::e.AttributeCodes.sT, this.i_CornerParameters.c());
            this.SetProfileProperty(global::e.AttributeCodes.st, this.i_CornerParameters.D());
            this.SetProfileProperty(global::e.AttributeCodes.sx, this.i_CornerParameters.K());
            this.SetProfileProperty(global::e.AttributeCodes.sU, this.i_CornerParameters.V().Description.Standard);
            this.SetProfileProperty(global::e.AttributeCodes.sv, this.i_CornerParameters.A().ToString());
            // Enum.GetName returns null for a value that has no name in MaterialSort, and that
            // null is passed on as the text value.
            this.SetProfileProperty(global::e.AttributeCodes.sW, System.Enum.GetName(typeof(global::A.MaterialSort), this.i_CornerParameters.l()));
            this.SetProfileProperty(global::e.AttributeCodes.sw, this.i_CornerParameters.GetConnectorName());
            // The corner enum is stored as a real number through an int cast, for example a corner
            // value of 4 becomes 4.0.
            this.SetProfileProperty(global::e.AttributeCodes.sX, (double)(int)this.i_CornerParameters.GetCorner());
            this.SetProfileProperty(global::e.AttributeCodes.sV, (double)this.i_CornerParameters.L());
            this.SetProfileProperty(global::e.AttributeCodes.sJ, this.i_CornerParameters.e());
            this.SetProfileProperty(global::e.AttributeCodes.si, this.i_CornerParameters.E());
            this.SetProfileProperty(global::e.AttributeCodes.sp, this.i_CornerParameters.P());
            this.SetProfileProperty(global::e.AttributeCodes.so, this.i_CornerParameters.i());
            this.SetProfileProperty(global::e.AttributeCodes.sP, this.i_CornerParameters.J());
            this.SetProfileProperty(global::e.AttributeCodes.sq, this.i_CornerParameters.j());
            this.SetProfileProperty(global::e.AttributeCodes.sN, this.i_CornerParameters.F());
            this.SetProfileProperty(global::e.AttributeCodes.sn, this.i_CornerParameters.f());
            this.SetProfileProperty(global::e.AttributeCodes.sw, this.i_CornerParameters.GetConnectorName());
        }

        /// <summary>
        /// Binds the offset, radius, sweep, reverse sweep and profile properties of the operation
        /// to the attribute codes used by the fragment.
        /// </summary>
        private global::j.AttributeBinding[] CreateAttributeBindings()
        {
            var list = new List<global::j.AttributeBinding>();

            // Each binding ties one property of the operation, found by its string-table name, to
            // one attribute code. The builders and UpdateFromReferences write the same properties,
            // so the fragment follows them.
            var lengthBinding = new global::j.AttributeBinding(global::App.Extrusion.Strings.StringTable.Text54(), this.Operation);
            lengthBinding.A(global::e.AttributeCodes.sY);
            var radiusBinding = new global::j.AttributeBinding(global::App.Extrusion.Strings.StringTable.Text42(), this.Operation);
            radiusBinding.A(global::e.AttributeCodes.TC);
            var sweepBinding = new global::j.AttributeBinding(global::App.Extrusion.Strings.StringTable.Text43(), this.Operation);
            sweepBinding.A(global::e.AttributeCodes.Tc);
            var reverseSweepBinding = new global::j.AttributeBinding(global::App.Extrusion.Strings.StringTable.Text44(), this.Operation);
            reverseSweepBinding.A(global::e.AttributeCodes.TD);
            var profileBinding = new global::j.AttributeBinding(global::App.Extrusion.Strings.StringTable.Text55(), this.Operation);
            profileBinding.A(global::e.AttributeCodes.sO);

            list.Add(lengthBinding);
            list.Add(radiusBinding);
            list.Add(sweepBinding);
            list.Add(reverseSweepBinding);
            list.Add(profileBinding);

            return list.ToArray();
        }

        /// <summary>
        /// Pulls the current reference values into fields before the base geometry is built.
        /// </summary>
        protected override bool MakeGeometry()
        {
            UpdateFromReferences();
            return base.MakeGeometry();
        }

        /// <summary>
        /// Reads every bound reference into its field first, then builds the arc for the current
        /// mode. A reference of an unexpected type leaves the stored value unchanged. A bend side
        /// read from a variable is truncated to an integer and ignored when it falls outside 0 to
        /// Outside.
        /// </summary>
        private void UpdateFromReferences()
        {
            if (this.Operation == null)
                return;

            // The converter is created for each call, so a scale change in the document is picked
            // up at the next regeneration.
            var unit = new UnitConverter(this.Operation.Document);

            // The profile properties are written before any reference is read, so they are current
            // even when the mode builder returns early.
            RefreshProfileProperties();

            // All shared slots are read once up front. The mode-specific slots are read only
            // inside the branch for the current mode.
            var refLCS = this.Operation.GetReference((int)ReferenceSlot.OffsetSecondary);
            var refReversed = this.Operation.GetReference((int)ReferenceSlot.OffsetPrimary);
            var refBendSide = this.Operation.GetReference((int)ReferenceSlot.AngleSecondary);
            var refStartPoint = ((M.Object3D)this.Operation).GetGeomReference((int)ReferenceSlot.NormalSecondary);
            var refSecondPoint = ((M.Object3D)this.Operation).GetGeomReference((int)ReferenceSlot.RadiusPrimary);
            var refDirection = ((M.Object3D)this.Operation).GetGeomReference((int)ReferenceSlot.NormalPrimary);
            var refOffset = this.Operation.GetReference((int)ReferenceSlot.DirectionSecondary);
            // Only a Variable changes the offset. Without one, the value from SetOffsetParameter
            // or from Read stays.
            if (refOffset != null && refOffset is Variable offsetVariable)
                this.i_Offset = offsetVariable.RealValue;

            // The slot is read as a ModelDirection; anything else leaves the previous axis
            // unchanged.
            if (refDirection != null)
            {
                var modelDirection = refDirection as ModelDirection;
                if (modelDirection != (BaseDirection)null)
                    this.i_AxisRadius = modelDirection;
            }

            if (refStartPoint != null && refStartPoint is ModelPoint3D modelPoint3D)
                this.i_BasePoint = ToBase(modelPoint3D);
            if (refSecondPoint != null && refSecondPoint is ModelPoint3D modelPoint3D2)
                this.i_SecondPoint = ToBase(modelPoint3D2);

            if (refBendSide != null && refBendSide is Variable bendSideVariable)
            {
                var __Type = (int)bendSideVariable.RealValue;
                if (__Type >= 0 && __Type <= (int)global::G.BendSide.Outside)
                    this.i_BendSide = (global::G.BendSide)__Type;
            }

            // Only a value of exactly 1.0 means reversed, so 0.999 from a variable counts as not
            // reversed.
            if (refReversed != null && refReversed is Variable reversedVariable)
                this.i_Reversed = reversedVariable.RealValue == 1d;

            // A missing or differently typed reference does not clear an LCS that is already
            // cached.
            if (refLCS != null && refLCS is M.PointsLCS pointsLCS)
                this.i_LCS = pointsLCS;

            if (this.i_BendMode == global::G.BendMode.CenterRadius)
            {
                // In this mode the radius can come from a variable or from a circular edge; the
                // sweep can come only from a variable.
                var __Radius1 = this.Operation.GetReference((int)ReferenceSlot.OriginPrimary);
                var __Radius2 = this.Operation.GetReference((int)ReferenceSlot.OriginSecondary);

                if (__Radius1 != null)
                {
                    if (__Radius1 is Variable __Variable1)
                    {
                        if (__Variable1 != null)
                            this.i_Radius = __Variable1.RealValue;
                    }
                    else if (__Radius1 is M.TopolReference __TopolReference1)
                    {
                        var edge = __TopolReference1.Topol as ModelEdge;
                        if (edge != (ModelTopol)null && edge.Curve is CircleCurve)
                            this.i_Radius = (edge.Curve as CircleCurve).Radius / unit.Scale;
                    }
                }
                if (__Radius2 != null && __Radius2 is Variable __Variable2)
                {
                    if (__Variable2 != null)
                        this.i_SweepAngle = __Variable2.RealValue;
                }

                // The bounds are measured before the build, because ApplyBendSideOffset reads
                // i_ProfileBounds.
                this.UpdateProfileBounds();
                this.BuildCenterRadiusArc();
                return;
            }

            if (this.i_BendMode == global::G.BendMode.TwoPoints)
            {
                // The sweep slot is not read here, because BuildTwoPointArc computes the sweep
                // from the two points.
                var __Radius = this.Operation.GetReference((int)ReferenceSlot.OriginPrimary);

                if (__Radius != null && __Radius is Variable __Variable)
                {
                    if (__Variable != null)
                        this.i_Radius = __Variable.RealValue;
                }
                else if (__Radius is M.TopolReference __TopolReference)
                {
                    // An edge binding is checked only when the slot does not hold a Variable; its
                    // radius is divided by the document scale, as in SetReferenceObject.
                    var edge = __TopolReference.Topol as ModelEdge;
                    if (edge != (ModelTopol)null && edge.Curve is CircleCurve)
                        this.i_Radius = (edge.Curve as CircleCurve).Radius / unit.Scale;
                }

                this.UpdateProfileBounds();
                this.BuildTwoPointArc();
                return;
            }

            // Any other mode value returns without building, so the previously written properties
            // stay unchanged.
            if (this.i_BendMode != global::G.BendMode.ThreePoints)
                return;

            // The third point is read only in this mode; in the other modes i_ThirdPoint keeps its
            // last value.
            var refThirdPoint = ((M.Object3D)this.Operation).GetGeomReference((int)ReferenceSlot.RadiusSecondary);
            if (refThirdPoint != null && refThirdPoint is ModelPoint3D modelPoint3D3)
                this.i_ThirdPoint = ToBase(modelPoint3D3);

            this.UpdateProfileBounds();
            this.BuildThreePointArc();
        }

        /// <summary>
        /// Measures the profile again only when the offset changed or a size is still zero, and
        /// only when the fragment exists. A failure is swallowed and the previous sizes are kept,
        /// so the next call tries again. The offset property is written in every case.
        /// </summary>
        private void UpdateProfileBounds()
        {
            if (this.i_Offset != this.i_CachedOffset || this.i_ProfileHeight == 0d || this.i_ProfileWidth == 0d)
            {
                if (this.Operation.Document.GetObjectById((ObjectId)this.i_AssemblyID) is M.Fragment3D)
                {
                    try
                    {
                        var constraintSource = GetConstraintSource();
                        constraintSource.SetOptions(global::a.ProfileOptions.G());
                        // If GetConstraintSource returns null, the calls here throw, and the catch
                        // below keeps the old sizes and the old cached offset.
                        var rect = constraintSource.GetBounds(-this.i_Offset, global::a.ProfileOptions.G());
                        this.i_ProfileHeight = rect.Height;
                        this.i_ProfileWidth = rect.Width;
                        // The cached offset moves only after a successful measurement, so a failed
                        // attempt is repeated on the next regeneration.
                        this.i_CachedOffset = this.i_Offset;
                        this.i_ProfileBounds = rect;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The current offset property is written even when no measurement happened.
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text54(), this.i_Offset);
        }

        /// <summary>
        /// Returns null when the fragment is missing or the profile lookup throws. Callers that use
        /// the result directly need the fragment to exist.
        /// </summary>
        private global::D.ConstraintSource GetConstraintSource()
        {
            global::D.ConstraintSource constraintSource = null;
            var fragment3D = this.Operation.Document.GetObjectById((ObjectId)this.i_AssemblyID) as M.Fragment3D;
            if (fragment3D != null)
            {
                try
                {
                    // The profile is looked up by name inside the fragment's reference; the catch
                    // turns any failure into a null result.
                    constraintSource = new global::G.ProfileAdapter(fragment3D.Reference.FindByName(global::App.Extrusion.Strings.StringTable.Text56()) as M.Profile);
                }
                catch (Exception)
                {
                }
            }
            return constraintSource;
        }

        /// <summary>
        /// Wraps the drawing point as a PlanarPoint, rotates it by the converted angle and returns
        /// the coordinates as a PlanarOffset.
        /// </summary>
        private global::B.PlanarOffset RotatePoint(TFlex.Drawing.Point nativePoint, double ang)
        {
            var planarPoint = new global::B.PlanarPoint(nativePoint.X, nativePoint.Y);
            planarPoint = planarPoint.Rotate(global::B.AngleConverter.A(ang));

            return new global::B.PlanarOffset(planarPoint.GetX(), planarPoint.GetY());
        }

        /// <summary>
        /// Moves the radius by the profile extent for the chosen side. Example with scale 1 and
        /// Right = 20: Inside gives 1000 - (0 - 20) = 1020. With Left = -20, Outside gives 1000 +
        /// (-20) = 980. Middle returns the radius unchanged.
        /// </summary>
        private double ApplyBendSideOffset(double dim)
        {
            var unit = new UnitConverter(this.Operation.Document);

            var real = dim;
            if (this.i_BendSide == global::G.BendSide.Inside)
            {
                var __width = (0d - this.i_ProfileBounds.Right) / unit.Scale;
                real -= __width;
            }
            else if (this.i_BendSide == global::G.BendSide.Outside)
            {
                var __width = (this.i_ProfileBounds.Left - 0d) / unit.Scale;
                real += __width;
            }

            return real;
        }

        /// <summary>
        /// Without a direction, the radius axis defaults to +X and the other axes are derived from
        /// it. A present LCS overrides both the axes and the origin.
        /// </summary>
        private Point3D GetLocalFrame(out Direction dirX, out Direction dirY, out Direction dirZ)
        {
            var vectorRadius = this.i_AxisRadius;
            if (vectorRadius == (BaseDirection)null)
                vectorRadius = new Direction(1d, 0d, 0d);

            // Without an LCS, the frame origin is the start point; i_BasePoint must be set in that
            // case.
            var point = this.i_LCS != null ? new Point3D(this.i_LCS.Geometry.Origin) : new Point3D(this.i_BasePoint);
            var direction = new Direction(vectorRadius);
            // Without an LCS, dirZ is the radius axis, dirX is MakeOrtho of it, and dirY is the
            // normalised cross product of dirX and dirZ.
            var direction2 = direction.MakeOrtho();
            var direction3 = direction2.CrossProduct(direction).NormalizedVector();

            if (this.i_LCS != null)
            {
                direction2 = new Direction(this.i_LCS.Geometry.DirectionX);
                direction3 = new Direction(this.i_LCS.Geometry.DirectionY);
                direction = new Direction(this.i_LCS.Geometry.DirectionZ);
                point = new Point3D(this.i_LCS.Geometry.Origin);
            }
            // A copy of the point is returned, so callers can scale it in place without changing
            // the LCS or the start point.
            var point2 = new Point3D(point);

            dirX = direction2;
            dirY = direction3;
            dirZ = direction;
            return point2;
        }

        /// <summary>
        /// Shifts the origin by the rotated profile anchor only in centre-and-radius mode. The
        /// properties are written in model units, that is, after division by the scale, and are not
        /// multiplied back.
        /// </summary>
        private Point3D PlaceLcsFrame(out Direction dirX, out Direction dirY, out Direction dirZ)
        {
            Direction localZ = null;
            Direction localX = null;
            Direction localY = null;

            var point = this.GetLocalFrame(out localX, out localY, out localZ);

            var unit = new UnitConverter(this.Operation.Document);
            // The anchor from the builder's W() is rotated about (0,0) by the negated, converted
            // offset and then multiplied by the scale in both components.
            var anchor = this.i_CornerParameters.W();

            var offset = new global::B.PlanarOffset(anchor.X, anchor.Y);
            offset = offset.A(new global::B.PlanarOffset(0d, 0d), -global::B.AngleConverter.A(this.i_Offset));
            offset.A(offset.A() * unit.Scale);
            offset.a(offset.a() * unit.Scale);

            // The shift moves against the anchor, along -Y by its first component and along -Z by
            // its second, so that the anchor corner ends up on the arc line.
            Direction shift = new Direction(0d, 0d, 0d) + localY * -offset.A() + localZ * -offset.a();

            if (this.i_BendMode == global::G.BendMode.CenterRadius)
                point += shift;

            // The point leaves this method in model units, for example 5000 with a scale of 1000
            // becomes 5.
            point.X /= unit.Scale;
            point.Y /= unit.Scale;
            point.Z /= unit.Scale;

            // The X and Y points lie one unit from the origin along the local axes and give the
            // LCS its directions.
            var pointX = point + localX;
            var pointY = point + localY;

            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text45(), point.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text46(), point.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text47(), point.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text48(), pointX.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text49(), pointX.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text50(), pointX.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text51(), pointY.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text52(), pointY.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text53(), pointY.Z);

            dirX = localX;
            dirY = localY;
            dirZ = localZ;

            return point;
        }

        /// <summary>
        /// Nothing is built for a non-positive radius, a zero sweep, or when there is neither a
        /// start point nor an LCS.
        /// </summary>
        private void BuildCenterRadiusArc()
        {
            // Because && binds tighter than ||, the missing-position check needs both the start
            // point and the LCS to be absent.
            if (this.i_Radius <= 0d || this.i_SweepAngle == 0d || this.i_BasePoint == (BasePoint3D)null && this.i_LCS == null)
                return;

            Direction dirX = null;
            Direction dirY = null;
            Direction dirZ = null;
            var origin = this.PlaceLcsFrame(out dirX, out dirY, out dirZ);

            var unit = new UnitConverter(this.Operation.Document);
            // The bend side moves the radius before the curve is built; the unadjusted i_Radius is
            // kept for the next run.
            double radius = this.ApplyBendSideOffset(this.i_Radius);

            // The origin is multiplied back by the scale, because PlaceLcsFrame returned it in
            // model units.
            origin.X = origin.X * unit.Scale;
            origin.Y = origin.Y * unit.Scale;
            origin.Z = origin.Z * unit.Scale;

            // The start lies one radius along -dirY from the origin. For example, origin (0,0,0),
            // dirY (0,1,0), radius 1000 and scale 1 give (0,-1000,0).
            var start = origin + dirY * -1d * radius * unit.Scale;
            var circleCurve = new CircleCurve(radius, new Point3D(start), dirZ, dirY);

            this.SetArcPlane(new Plane(circleCurve.Center, circleCurve.Normal, circleCurve.SemiAxis));
            this.SetArcNormal(new Direction(circleCurve.Normal));
            this.SetMidAngle(radius);

            // The adjusted radius is written, not i_Radius; with side Inside and Right = 20 at
            // scale 1, a radius of 1000 is written as 1020.
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text42(), radius);
            // The sweep goes to exactly one of the two sweep properties depending on the reversed
            // flag, and the other is set to 0.
            if (!this.i_Reversed)
            {
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text43(), this.i_SweepAngle);
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text44(), 0d);
            }
            else
            {
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text44(), this.i_SweepAngle);
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text43(), 0d);
            }
            // The centre coordinates and the curve's radius go into their own properties, next to
            // the sweep values written above.
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text57(), circleCurve.Center.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text58(), circleCurve.Center.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text59(), circleCurve.Center.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text60(), circleCurve.Radius);
        }

        /// <summary>
        /// Needs both points and a non-zero radius.
        /// </summary>
        private void BuildTwoPointArc()
        {
            if (this.i_BasePoint == (BasePoint3D)null || this.i_SecondPoint == (BasePoint3D)null || this.i_Radius == 0d)
                return;

            var startPoint = new Point3D(this.i_BasePoint);
            var endPoint = new Point3D(this.i_SecondPoint);
            var unit = new UnitConverter(this.Operation.Document);

            // The chord from start to end point defines the in-plane axis of the working plane.
            Direction chord = endPoint - startPoint;
            // A chord parallel to Z would give a zero cross product, so +X is used as the up axis
            // in that case.
            var upAxis = new Direction(0d, 0d, 1d);
            if (chord.Colinear(upAxis))
                upAxis = new Direction(1d, 0d, 0d);

            var chordDirection = chord.NormalizedVector();
            // For example, a chord along (1,0,0) with up axis (0,0,1) gives the normal (0,-1,0).
            var normal = chordDirection.CrossProduct(upAxis).NormalizedVector();

            var anchor = this.i_CornerParameters.W();
            // The anchor is rotated by the negated, converted offset, the same turn that
            // PlaceLcsFrame applies.
            var anchorOffset = new global::B.PlanarOffset(anchor.X, anchor.Y).A(new global::B.PlanarOffset(0d, 0d), -global::B.AngleConverter.A(this.i_Offset));
            var plane = new Plane(startPoint, normal, chordDirection);

            double radius = this.ApplyBendSideOffset(this.i_Radius);
            var rotatedAnchor = this.RotatePoint(anchor, -this.i_Offset);
            // For example, an adjusted radius of 1000 and a rotated anchor with first component 20
            // give an arc radius of 1020.
            double arcRadius = radius + rotatedAnchor.A();

            // When no circle can be made, the method returns before writing anything, so the
            // previous properties stay.
            var circle = global::B.ArcFactory.CreateFromRadius(startPoint, endPoint, arcRadius * unit.Scale, plane);
            if (circle == null)
                return;

            // Normalises the sweep into the range 0 to 360. For example, -90 becomes 270.
            double sweep = -global::B.AngleConverter.a(((global::C.CircleCurveHelper)new global::c.CircleCurveWrapper(circle)).a((BasePoint3D)endPoint));
            while (sweep < 0d)
                sweep += 360d;

            // The tangent at parameter 0 is compared with the chord below.
            var tangent = circle.Tangent(0d);
            // The tilt is the unsigned angle between the chord and the start tangent, and it
            // rotates the frame about its Z axis.
            double tilt = global::B.AngleConverter.a(Math.Acos(Math.Abs(chordDirection * tangent.NormalizedVector())));

            Direction frameX = null;
            Direction frameY = null;
            Direction frameZ = null;
            // The frame comes from the LCS when one is set, otherwise from the start point and the
            // radius axis.
            var framePoint = this.GetLocalFrame(out frameX, out frameY, out frameZ);

            // X and Y are turned about the frame's Z axis by the tilt; Z itself is not changed.
            var rotation = new global::C.AxisRotation((global::b.DirectionOperand)frameZ, tilt);
            var rotatedX = (Direction)((global::b.DirectionOperand)frameX * (global::b.ScalarOperand)rotation);
            var rotatedY = (Direction)((global::b.DirectionOperand)frameY * (global::b.ScalarOperand)rotation);
            Direction shift = new Direction(0d, 0d, 0d) + rotatedY * -anchorOffset.A() + frameZ * -anchorOffset.a();

            // The origin is taken into model units before the shift is added and the properties
            // are written.
            framePoint.X = framePoint.X / unit.Scale;
            framePoint.Y = framePoint.Y / unit.Scale;
            framePoint.Z = framePoint.Z / unit.Scale;

            var arcOrigin = framePoint + shift;
            var arcPointX = arcOrigin + rotatedX;
            var arcPointY = arcOrigin + rotatedY;

            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text45(), arcOrigin.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text46(), arcOrigin.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text47(), arcOrigin.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text48(), arcPointX.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text49(), arcPointX.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text50(), arcPointX.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text51(), arcPointY.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text52(), arcPointY.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text53(), arcPointY.Z);

            // The origin is multiplied back by the scale for building the curve, after the
            // properties have been written in model units.
            arcOrigin.X *= unit.Scale;
            arcOrigin.Y *= unit.Scale;
            arcOrigin.Z *= unit.Scale;

            // The computed sweep replaces any fixed sweep, so a value set with SetSweepParameter
            // has no effect in this mode.
            this.i_SweepAngle = sweep;

            var arcStart = arcOrigin + rotatedY * -1d * radius * unit.Scale;
            var arc = new CircleCurve(arcRadius, new Point3D(arcStart), frameZ, rotatedY);

            this.SetArcCenterPoint(new Point3D(arc.Center));
            this.SetArcPlane(new Plane(arc.Center, arc.Normal, arc.SemiAxis));
            this.SetArcNormal(new Direction(arc.Normal));
            // The stored value is the adjusted radius, without the anchor term that arcRadius
            // adds.
            this.SetMidAngle(radius);

            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text42(), radius);
            if (!this.i_Reversed)
            {
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text43(), this.i_SweepAngle);
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text44(), 0d);
            }
            else
            {
                // The reversed case stores the complementary angle: a sweep of 270 is stored as
                // 90.
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text44(), 360d - this.i_SweepAngle);
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text43(), 0d);
            }
            // The radius property receives the curve's radius, that is arcRadius, while the
            // property written before it holds the adjusted radius.
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text57(), arc.Center.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text58(), arc.Center.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text59(), arc.Center.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text60(), arc.Radius);
        }

        /// <summary>
        /// Needs all three points. The plane normal comes from the chord and the direction to the
        /// third point, so collinear points give no usable normal.
        /// </summary>
        private void BuildThreePointArc()
        {
            if (this.i_BasePoint == (BasePoint3D)null || this.i_SecondPoint == (BasePoint3D)null || this.i_ThirdPoint == (BasePoint3D)null)
                return;

            var startPoint = new Point3D(this.i_BasePoint);
            var endPoint = new Point3D(this.i_SecondPoint);
            var unit = new UnitConverter(this.Operation.Document);

            var anchor = this.i_CornerParameters.W();
            var anchorOffset = new global::B.PlanarOffset(anchor.X, anchor.Y).A(new global::B.PlanarOffset(0d, 0d), -global::B.AngleConverter.A(this.i_Offset));

            Direction chord = endPoint - startPoint;
            // The direction to the third point is taken from the same start point as the chord.
            Direction toThird = this.i_ThirdPoint - this.i_BasePoint;
            var thirdDirection = toThird.NormalizedVector();
            var chordDirection = chord.NormalizedVector();
            var normal = chordDirection.CrossProduct(thirdDirection).NormalizedVector();
            // For example, chord (1,0,0) and third direction (0,1,0) give the normal (0,0,1) and
            // an in-plane axis (0,1,0), so side becomes 1.
            Direction inPlane = normal.CrossProduct(chordDirection);

            // The circle is fitted through the three points in the plane that the chord and the
            // normal span; a null result leaves everything unchanged.
            var circle = global::B.ArcFactory.CreateThroughPoints(this.i_BasePoint, this.i_SecondPoint, this.i_ThirdPoint, new Plane(startPoint, normal, chordDirection));
            if (circle == null)
                return;

            double sweep = -global::B.AngleConverter.a(((global::C.CircleCurveHelper)new global::c.CircleCurveWrapper(circle)).a((BasePoint3D)endPoint));
            while (sweep < 0d)
                sweep += 360d;

            var tangent = circle.Tangent(0d);
            // Unlike the two-point builder, this dot product keeps its sign, so the tilt can range
            // over the full 0 to 180 range of the arccosine.
            double tangentDot = chordDirection * tangent.NormalizedVector();
            // The sign of side tells on which side of the chord the third point lies. A negative
            // side replaces the sweep with 360 minus the sweep and writes it as the reverse sweep.
            double side = inPlane * toThird.NormalizedVector();
            double tilt = 180d - global::B.AngleConverter.a(Math.Acos(tangentDot));

            Direction frameX = null;
            Direction frameY = null;
            Direction frameZ = null;
            var framePoint = this.GetLocalFrame(out frameX, out frameY, out frameZ);

            var rotation = new global::C.AxisRotation((global::b.DirectionOperand)frameZ, tilt);
            // frameX is replaced by its rotated version; frameZ keeps its direction.
            frameX = (Direction)((global::b.DirectionOperand)frameX * (global::b.ScalarOperand)rotation);
            var rotatedY = (Direction)((global::b.DirectionOperand)frameY * (global::b.ScalarOperand)rotation);
            Direction shift = new Direction(0d, 0d, 0d) + rotatedY * -anchorOffset.A() + frameZ * -anchorOffset.a();

            framePoint.X = framePoint.X / unit.Scale;
            framePoint.Y = framePoint.Y / unit.Scale;
            framePoint.Z = framePoint.Z / unit.Scale;

            var arcOrigin = framePoint + shift;
            var arcPointX = arcOrigin + frameX;
            var arcPointY = arcOrigin + rotatedY;

            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text45(), arcOrigin.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text46(), arcOrigin.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text47(), arcOrigin.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text48(), arcPointX.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text49(), arcPointX.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text50(), arcPointX.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text51(), arcPointY.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text52(), arcPointY.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text53(), arcPointY.Z);

            arcOrigin.X *= unit.Scale;
            arcOrigin.Y *= unit.Scale;
            arcOrigin.Z *= unit.Scale;

            this.i_SweepAngle = sweep;
            // For example, a sweep of 270 with the third point on the negative side becomes 90.
            if (side < 0d)
                this.i_SweepAngle = 360d - sweep;

            // In this mode the radius is derived from the fitted circle and overwrites i_Radius.
            double radius = this.ApplyBendSideOffset(circle.Radius / unit.Scale) - anchorOffset.A();
            // For example, a fitted radius of 1000 at scale 1 with side Middle and an anchor
            // component of 20 gives a radius of 980.
            this.i_Radius = radius;

            var arcStart = arcOrigin + rotatedY * -1d * radius * unit.Scale;
            var arc = new CircleCurve(radius, new Point3D(arcStart), frameZ, rotatedY);

            this.SetArcCenterPoint(new Point3D(arc.Center));
            this.SetArcPlane(new Plane(arc.Center, arc.Normal, arc.SemiAxis));
            this.SetArcNormal(new Direction(arc.Normal));
            this.SetMidAngle(radius);

            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text42(), radius);
            // This mode chooses the sweep property by side and ignores i_Reversed.
            if (side >= 0d)
            {
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text43(), this.i_SweepAngle);
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text44(), 0d);
            }
            else
            {
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text44(), this.i_SweepAngle);
                this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text43(), 0d);
            }
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text57(), arc.Center.X);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text58(), arc.Center.Y);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text59(), arc.Center.Z);
            this.SetRealProp(global::App.Extrusion.Strings.StringTable.Text60(), arc.Radius);
        }

        /// <summary>
        /// Callers get an object that is either the bound reference or a Parameter, so they must
        /// check its type.
        /// </summary>
        public object GetReferenceOrParameter()
        {
            if (this.Operation == null)
                return null;

            // Returns the bound reference if there is one, otherwise the fixed radius wrapped in a
            // Parameter.
            object reference = this.Operation.GetReference((int)ReferenceSlot.OriginPrimary);
            if (reference == null)
                reference = new Parameter(this.i_Radius);
            return reference;
        }

        /// <summary>
        /// A bound reference other than a Variable is ignored, and the fixed offset is returned
        /// instead.
        /// </summary>
        public Parameter GetOffsetParameterRef()
        {
            if (this.Operation == null)
                return null;

            var reference = this.Operation.GetReference((int)ReferenceSlot.DirectionSecondary);
            if (reference == null || !(reference is Variable))
                return new Parameter(this.i_Offset);
            return new Parameter(reference as Variable);
        }

        /// <summary>
        /// Returns the live geometry from slot NormalSecondary, or null when the slot is empty or
        /// holds another type.
        /// </summary>
        public ModelPoint3D GetStartPointGeometry()
        {
            if (this.Operation == null)
                return null;

            var reference = ((M.Object3D)this.Operation).GetGeomReference((int)ReferenceSlot.NormalSecondary);
            if (reference == null || !(reference is ModelPoint3D))
                return null;
            return reference as ModelPoint3D;
        }

        /// <summary>
        /// The end point is read from slot RadiusPrimary, where SetSecondPoint stores it.
        /// </summary>
        public ModelPoint3D GetEndPointGeometry()
        {
            if (this.Operation == null)
                return null;

            var reference = ((M.Object3D)this.Operation).GetGeomReference((int)ReferenceSlot.RadiusPrimary);
            if (reference == null || !(reference is ModelPoint3D))
                return null;
            return reference as ModelPoint3D;
        }

        /// <summary>
        /// Reads slot RadiusSecondary, which is filled only by SetThirdPoint.
        /// </summary>
        public ModelPoint3D GetThirdPointGeometry()
        {
            if (this.Operation == null)
                return null;

            var reference = ((M.Object3D)this.Operation).GetGeomReference((int)ReferenceSlot.RadiusSecondary);
            if (reference == null || !(reference is ModelPoint3D))
                return null;
            return reference as ModelPoint3D;
        }

        /// <summary>
        /// A bound variable takes priority; otherwise the last computed or fixed sweep is wrapped.
        /// </summary>
        public Parameter GetSweepParameterRef()
        {
            if (this.Operation == null)
                return null;

            var reference = this.Operation.GetReference((int)ReferenceSlot.OriginSecondary);
            if (reference == null || !(reference is Variable))
                return new Parameter(this.i_SweepAngle);
            return new Parameter(reference as Variable);
        }

        /// <summary>
        /// Returns only a ModelDirection; a plain direction kept in i_AxisRadius is not returned
        /// here.
        /// </summary>
        public ModelDirection GetDirectionGeometry()
        {
            if (this.Operation == null)
                return null;

            var reference = ((M.Object3D)this.Operation).GetGeomReference((int)ReferenceSlot.NormalPrimary);
            if (reference == null || !(reference is ModelDirection))
                return null;
            return reference as ModelDirection;
        }

        /// <summary>
        /// The two surfaces go into slots ReversePrimary and ReverseSecondary without marking the
        /// operation changed.
        /// </summary>
        public void SetStartSurface(ModelSurface value)
        {
            if (this.Operation == null)
                return;

            ((M.Object3D)this.Operation).SetGeomReference((int)ReferenceSlot.ReversePrimary, (M.Object3D.GeomReference)value);
        }

        public void SetEndSurface(ModelSurface value)
        {
            if (this.Operation == null)
                return;

            ((M.Object3D)this.Operation).SetGeomReference((int)ReferenceSlot.ReverseSecondary, (M.Object3D.GeomReference)value);
        }

        public global::G.ArcResult CreateArcOnPlane(BasePlane plane, double offset = 0d)
        {
            // Returns Completed whatever the solver produces; GetPlacementContext passes null when
            // the fragment is missing.
            global::G.ArcSolver.SolveAgainstPlane(this.GetPlacementContext(), plane, (BasePlane)null, 0d, 0d);
            return global::G.ArcResult.Completed;
        }

        public global::G.FaceResult CreateArcOnFace(BaseFace face, bool flag = true, double offset = 0d)
        {
            return null;
        }

        /// <summary>
        /// Works only for an ArcCandidate when an LCS exists; any other input returns Completed
        /// without changes. The start angle is normalised to at least 0 for forward arcs and to at
        /// most 0 for backward arcs. Forward arcs also have their tangent flipped.
        /// </summary>
        public global::G.ArcResult CreateArcFromCurve(global::f.ArcCurve curve, double offset = 0d)
        {
            var result = global::G.ArcResult.Completed;
            if (curve is global::J.ArcCandidate && this.i_LCS != null)
            {
                // References are refreshed first so that i_LCS and the profile data match the
                // model before the angles are measured.
                this.UpdateFromReferences();
                var candidate = curve as global::J.ArcCandidate;
                // The start angle is the angle of the LCS origin on the candidate's circle,
                // converted by AngleConverter.a.
                double startAngle = global::B.AngleConverter.a(((global::C.CircularCurve)candidate).GetCircle().a((BasePoint3D)this.i_LCS.Geometry.Origin));
                double sweepAngle = global::B.AngleConverter.a(((global::C.CircularCurve)candidate).GetSweep());
                var tangent = new Direction(((global::C.CircularCurve)curve).GetStart().GetTangent().GetDirection());
                var normal = new Direction(((global::C.CircularCurve)curve).GetStart().GetNormal().GetDirection());

                if (curve.GetKind() == global::G.ArcKind.Forward)
                {
                    tangent = tangent * -1d;
                    // For example, a start of -30 becomes 330 for a forward arc, and a start of 30
                    // becomes -330 for a backward arc.
                    while (startAngle < 0d)
                        startAngle += 360d;
                }
                else
                {
                    while (startAngle > 0d)
                        startAngle -= 360d;
                }

                // Without a fragment nothing is written, and the method still returns Completed.
                var fragment = this.GetFragment();
                if (fragment != null)
                {
                    var plane = ((global::C.CircularCurve)curve).GetEndPlane();
                    var source = global::G.FragmentHelper.CreateFragmentSource(fragment);
                    var solution = global::G.ArcSolver.SolveAgainstPlane((BasePoint3D)((global::C.CircularCurve)curve).GetStart().GetPoint(), tangent, normal, plane, source, offset, true);
                    if (solution != null)
                    {
                        // A backward arc writes the sweep and the two offsets under codes Tc, sg
                        // and sh; a forward arc writes codes TD, sH and sI.
                        if (curve.GetKind() == global::G.ArcKind.Backward)
                        {
                            var sweepParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.Tc, true, false, true);
                            var offsetXParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.sg, true, false, true);
                            var offsetYParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.sh, true, false, true);
                            // The stored sweep is the sweep minus the start angle; for example, a
                            // sweep of 90 with a start of 0 stores 90.
                            sweepParameter.SetValue(new Parameter(sweepAngle - startAngle));
                            offsetXParameter.SetValue(new Parameter(solution.GetUpOffset()));
                            offsetYParameter.SetValue(new Parameter(-solution.GetSideOffset()));
                        }
                        else
                        {
                            var reverseSweepParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.TD, true, false, true);
                            var reverseOffsetXParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.sH, true, false, true);
                            var reverseOffsetYParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.sI, true, false, true);
                            // Taken together, the branches below flip both signs whenever the
                            // normal's up and side parts are both non-zero. When up is exactly 0
                            // and side is exactly 1 or -1, only X flips, and in every other case
                            // the negated offsets stay. For example, offsets 5 and 3 with normal
                            // up 0.6 and side -0.8 end as 5 and 3.
                            double offsetX = -solution.GetUpOffset();
                            double offsetY = -solution.GetSideOffset();
                            if (solution.GetNormal().GetUp() < 0d && solution.GetNormal().GetSide() > 0d)
                            {
                                offsetX *= -1d;
                                offsetY *= -1d;
                            }
                            else if (solution.GetNormal().GetUp() > 0d && (solution.GetNormal().GetSide() > 0d || solution.GetNormal().GetSide() < 0d))
                            {
                                offsetX *= -1d;
                                offsetY *= -1d;
                            }
                            else if (solution.GetNormal().GetUp() < 0d && solution.GetNormal().GetSide() < 0d)
                            {
                                offsetY *= -1d;
                                offsetX *= -1d;
                            }
                            else if (solution.GetNormal().GetUp() == 0d)
                            {
                                if (solution.GetNormal().GetSide() == 1d || solution.GetNormal().GetSide() == -1d)
                                    offsetX *= -1d;
                            }

                            reverseSweepParameter.SetValue(new Parameter(sweepAngle - startAngle));
                            reverseOffsetXParameter.SetValue(new Parameter(offsetX));
                            reverseOffsetYParameter.SetValue(new Parameter(offsetY));
                            // A reverse sweep within 1e-5 of 0 or 360 is treated as a full turn
                            // and stored as 0.
                            if (Math.Abs(reverseSweepParameter.GetValue().Value - 360d) <= 1e-05 || Math.Abs(reverseSweepParameter.GetValue().Value) <= 1e-05)
                                reverseSweepParameter.SetValue(new Parameter(0));
                        }
                    }
                }
            }
            return result;
        }

        public global::f.ArcCurve CreateArcsFromPlanes(IReadOnlyCollection<BasePlane> planes, double offset, global::G.ArcKind kind)
        {
            // The search is delegated with this operation as the provider, so the solver reads the
            // circle and profile through the interface methods.
            return global::G.ArcSolver.FindShortestArc((global::f.IBendProvider)this, planes, offset, kind);
        }

        /// <summary>
        /// With no hint point, both arc kinds are tried and the one with the smaller GetSweep() is chosen;
        /// if GetSweep() is equal, forward is chosen. With a hint point, the sign of its angle on the
        /// placement circle selects the kind.
        /// </summary>
        public global::f.ArcCurve CreateArcFromPlane(BasePlane plane, global::G.ArcKind kind, double offset, BasePoint3D point = null)
        {
            // An explicit kind skips the comparison and returns that search's result, which may be
            // null.
            if (kind == global::G.ArcKind.Backward)
                return this.FindBackwardArc(plane, offset);
            if (kind == global::G.ArcKind.Forward)
                return this.FindForwardArc(plane, offset);

            global::f.ArcCurve arc = null;
            if (point == (BasePoint3D)null)
            {
                var backward = this.FindBackwardArc(plane, offset);
                var forward = this.FindForwardArc(plane, offset);
                if (backward != null && forward != null)
                    arc = ((global::C.CircularCurve)backward).GetSweep() >= ((global::C.CircularCurve)forward).GetSweep() ? forward : backward;
                else if (backward != null)
                    arc = backward;
                else if (forward != null)
                    arc = forward;
            }
            else
            {
                arc = ((global::C.CircleCurveHelper)this.BuildArcCircle(this.i_PlacementPoint)).a(point) >= 0d ? this.FindForwardArc(plane, offset) : this.FindBackwardArc(plane, offset);
            }
            return arc;
        }

        public void SnapPlacementPoint(BasePoint3D point)
        {
            if (this.Operation == null)
                return;

            // References are refreshed first, and the circle is built without a placement point; a
            // null circle leaves the point unchanged.
            this.UpdateFromReferences();
            var circle = this.BuildArcCircle((BasePoint3D)null);
            if (circle == null)
                return;

            // The stored placement point becomes whatever the circle's A returns for the given
            // point.
            this.i_PlacementPoint = ((global::C.CircleCurveHelper)circle).A(point);
        }

        /// <summary>
        /// Null when detached, when no object has the stored id, or when that object is not a
        /// Fragment3D.
        /// </summary>
        private M.Fragment3D GetFragment()
        {
            M.Fragment3D fragment = null;
            if (this.Operation != null)
            {
                var modelObject = this.Operation.Document.GetObjectById((ObjectId)this.i_AssemblyID);
                if (modelObject != null)
                    fragment = modelObject as M.Fragment3D;
            }
            return fragment;
        }

        /// <summary>
        /// Null in the same cases as GetFragment; otherwise the context combines the fragment, the
        /// profile settings and the placement point.
        /// </summary>
        public global::J.PlacementContext GetPlacementContext()
        {
            global::J.PlacementContext context = null;
            if (this.Operation != null)
            {
                var fragment = this.Operation.Document.GetObjectById((ObjectId)this.i_AssemblyID) as M.Fragment3D;
                if (fragment != null)
                    context = global::G.FragmentHelper.CreatePlacementContext((M.Operation)fragment, this.i_ProfileSettings, this.i_PlacementPoint);
            }
            return context;
        }

        private global::J.ArcCandidate FindForwardArc(BasePlane plane, double offset)
        {
            global::J.ArcCandidate candidate = null;
            var circle = this.BuildArcCircle(this.i_PlacementPoint);
            global::C.CurveHit closestHit = null;
            double closestAngle = double.MaxValue;

            // A non-zero offset moves the plane along its normal, towards the placement point.
            if (offset != 0d)
            {
                // For example, a plane at origin (0,0,100) with normal (0,0,1), a placement point
                // at the origin and offset 10 gives side 1, so the plane moves to (0,0,90).
                double side = ((BaseDirection)(plane.Origin - this.i_PlacementPoint)).NormalizedVector() * plane.Normal;
                BaseDirection shiftDirection = plane.Normal;
                if (side >= 0d)
                    shiftDirection = shiftDirection * -1d;
                // Only the origin moves; the normal and X axis of the plane are kept.
                plane = new Plane(plane.Origin + shiftDirection * offset, plane.Normal, plane.XAxis);
            }

            foreach (global::C.CurveHit hit in ((global::C.CircleCurveHelper)circle).A(plane))
            {
                if (hit.GetCurveType() != global::C.CurveType.Tangent)
                {
                    double angle = ((global::C.CircleCurveHelper)circle).a((BasePoint3D)hit.GetPoint());
                    // Angles are normalised into the range from 0 up to 2π. Hits at angle 0 and
                    // tangent hits are skipped, and the nearest remaining hit along the circle
                    // wins.
                    while (angle < 0d)
                        angle += 2d * Math.PI;
                    // For example, a hit at -π/2 is measured as 3π/2 and loses to any hit closer
                    // to the start of the circle.
                    if (angle > 0d && closestAngle > angle)
                    {
                        closestHit = hit;
                        closestAngle = angle;
                    }
                }
            }

            if (closestHit != null)
            {
                // A new FragmentBuilder serves as the source, not the operation's fragment, and
                // the solver is called with offset 0.
                global::J.FragmentSource source = new global::j.FragmentBuilder();
                var axis = ((global::C.CircleCurveHelper)circle).A(closestHit.GetPoint());
                var tangent = ((global::C.CircleCurveHelper)circle).a(closestHit.GetPoint());
                var solution = global::G.ArcSolver.SolveAgainstPlane((BasePoint3D)closestHit.GetPoint(), new Direction(axis.Direction), new Direction((BaseDirection)tangent), plane, source, 0d, false);
                var startHit = new global::C.CurveHit((BasePoint3D)closestHit.GetPoint(), (BaseDirection)tangent, circle.GetNormal(), axis.Direction);
                // The candidate carries the shifted plane, so later calls work against the offset
                // plane.
                candidate = new global::J.ArcCandidate(solution, global::G.ArcKind.Forward, (global::C.CircleCurveHelper)circle, startHit, plane);
            }
            return candidate;
        }

        /// <summary>
        /// Same search as FindForwardArc, run on the circle with its normal flipped, and the result
        /// is tagged Backward.
        /// </summary>
        private global::J.ArcCandidate FindBackwardArc(BasePlane plane, double offset)
        {
            global::J.ArcCandidate candidate = null;
            var circle = this.BuildArcCircle(this.i_PlacementPoint);
            global::C.CurveHit closestHit = null;
            double closestAngle = double.MaxValue;

            if (offset != 0d)
            {
                double side = ((BaseDirection)(plane.Origin - this.i_PlacementPoint)).NormalizedVector() * plane.Normal;
                BaseDirection shiftDirection = plane.Normal;
                if (side >= 0d)
                    shiftDirection = shiftDirection * -1d;
                plane = new Plane(plane.Origin + shiftDirection * offset, plane.Normal, plane.XAxis);
            }

            // The backward search uses the same circle with its normal flipped, so the angles run
            // the other way.
            var reversed = new global::c.CircleCurveWrapper(new CircleCurve(circle.GetRadius(), new Point3D(circle.C()), circle.GetNormal() * -1d, new Direction(circle.GetXDirection())));
            // Tangent hits and hits at angle 0 are skipped here too, and the smallest positive
            // angle wins.
            foreach (global::C.CurveHit hit in ((global::C.CircleCurveHelper)reversed).A(plane))
            {
                if (hit.GetCurveType() != global::C.CurveType.Tangent)
                {
                    double angle = ((global::C.CircleCurveHelper)reversed).a((BasePoint3D)hit.GetPoint());
                    while (angle < 0d)
                        angle += 2d * Math.PI;
                    if (angle > 0d && closestAngle > angle)
                    {
                        closestHit = hit;
                        closestAngle = angle;
                    }
                }
            }

            if (closestHit != null)
            {
                global::J.FragmentSource source = new global::j.FragmentBuilder();
                var axis = ((global::C.CircleCurveHelper)reversed).A(closestHit.GetPoint());
                var tangent = ((global::C.CircleCurveHelper)reversed).a(closestHit.GetPoint());
                var solution = global::G.ArcSolver.SolveAgainstPlane((BasePoint3D)closestHit.GetPoint(), new Direction(axis.Direction), new Direction((BaseDirection)tangent), plane, source, 0d, false);
                var startHit = new global::C.CurveHit((BasePoint3D)closestHit.GetPoint(), (BaseDirection)tangent, reversed.GetNormal(), axis.Direction);
                // The candidate keeps the flipped circle, so angles measured on it later also run
                // backwards.
                candidate = new global::J.ArcCandidate(solution, global::G.ArcKind.Backward, (global::C.CircleCurveHelper)reversed, startHit, plane);
            }
            return candidate;
        }

        /// <summary>
        /// Rebinds the attributes to the fragment's LCS and resets all four placement offsets to 0.
        /// Nothing is changed when the fragment or its LCS is missing.
        /// </summary>
        public void RefreshLcsBindings()
        {
            var bindings = this.CreateAttributeBindings();
            var fragment = this.GetFragment();
            if (fragment == null)
                return;

            // The fragment's target LCS must be a PointsLCS; otherwise no binding is applied and
            // the offsets are not reset.
            var lcs = fragment.TargetLCS as M.PointsLCS;
            if (lcs == null)
                return;

            foreach (var binding in bindings)
                binding.A(lcs);

            // The four placement variables are fetched with the same flags as in
            // CreateArcFromCurve, forward and backward pairs alike.
            var offsetXParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.sg, true, false, true);
            var offsetYParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.sh, true, false, true);
            var reverseOffsetXParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.sH, true, false, true);
            var reverseOffsetYParameter = global::A.FeatureFactory.GetVariable(fragment, global::e.AttributeCodes.sI, true, false, true);
            offsetXParameter.SetValue(new Parameter(0));
            offsetYParameter.SetValue(new Parameter(0));
            reverseOffsetXParameter.SetValue(new Parameter(0));
            reverseOffsetYParameter.SetValue(new Parameter(0));
        }

        private global::C.CircleCurveHelper[] CollectProfilePoints(bool includeHidden = false)
        {
            // Returns an empty array when the builder, the LCS or the constraint source is
            // missing.
            var points = new List<global::C.CircleCurveHelper>();
            var circle = this.BuildArcCircle((BasePoint3D)null);
            var constraintSource = this.GetConstraintSource();
            var lcs = this.i_LCS;
            if (this.GetLcsBuilder() != null && lcs != null && constraintSource != null)
            {
                var options = global::a.ProfileOptions.G();
                options.SetIncludeHidden(includeHidden);
                // Profile points are gathered with a tolerance of 0.01, and each one is passed
                // through the circle's A with false.
                options.SetTolerance(0.01);
                foreach (Point3D point in constraintSource.GetPoints(options))
                    points.Add(((global::C.CircleCurveHelper)circle).A((BasePoint3D)point, false));
            }
            return points.ToArray();
        }

        /// <summary>
        /// Takes the four profile corners, rotated by the offset, relative to the rotated anchor,
        /// and maps them into the LCS Y/Z plane. The edges form a closed loop: bottom, right, top,
        /// left. This method reads i_LCS directly.
        /// </summary>
        public List<KeyValuePair<global::C.CircleCurveHelper, global::C.CircleCurveHelper>> GetBoundaryEdges()
        {
            var edges = new List<KeyValuePair<global::C.CircleCurveHelper, global::C.CircleCurveHelper>>();

            // The four corner points are read one at a time, by setting each corner on the builder
            // from S() and calling W() after it.
            var builder = this.i_CornerParameters.S();
            builder.SetCorner(global::D.RectCorner.BottomLeft);
            var bottomLeft = builder.W();
            builder.SetCorner(global::D.RectCorner.BottomRight);
            var bottomRight = builder.W();
            builder.SetCorner(global::D.RectCorner.TopLeft);
            var topLeft = builder.W();
            builder.SetCorner(global::D.RectCorner.TopRight);
            var topRight = builder.W();

            // The corners are turned only for a non-zero offset, while the anchor below is turned
            // in every case.
            if (this.i_Offset != 0d)
            {
                var planarBottomLeft = new global::B.PlanarPoint(bottomLeft.X, bottomLeft.Y);
                var planarBottomRight = new global::B.PlanarPoint(bottomRight.X, bottomRight.Y);
                var planarTopLeft = new global::B.PlanarPoint(topLeft.X, topLeft.Y);
                var planarTopRight = new global::B.PlanarPoint(topRight.X, topRight.Y);
                var rotatedBottomLeft = planarBottomLeft.Rotate(-global::B.AngleConverter.A(this.i_Offset));
                var rotatedBottomRight = planarBottomRight.Rotate(-global::B.AngleConverter.A(this.i_Offset));
                var rotatedTopLeft = planarTopLeft.Rotate(-global::B.AngleConverter.A(this.i_Offset));
                planarTopRight = planarTopRight.Rotate(-global::B.AngleConverter.A(this.i_Offset));
                bottomLeft = new TFlex.Drawing.Point(rotatedBottomLeft.GetX(), rotatedBottomLeft.GetY());
                bottomRight = new TFlex.Drawing.Point(rotatedBottomRight.GetX(), rotatedBottomRight.GetY());
                topLeft = new TFlex.Drawing.Point(rotatedTopLeft.GetX(), rotatedTopLeft.GetY());
                topRight = new TFlex.Drawing.Point(planarTopRight.GetX(), planarTopRight.GetY());
            }

            var lcs = this.i_LCS;
            // i_LCS must be set before this call; unlike GetReferenceLcs, nothing here loads it
            // from the slot.
            var directionY = new Direction(lcs.Geometry.DirectionY);
            var directionZ = new Direction(lcs.Geometry.DirectionZ);

            var anchor = this.i_CornerParameters.W();
            var rotatedAnchor = new global::B.PlanarPoint(anchor.X, anchor.Y).Rotate(-global::B.AngleConverter.A(this.i_Offset));
            anchor = new TFlex.Drawing.Point(rotatedAnchor.GetX(), rotatedAnchor.GetY());

            // Profile X maps to the LCS Y axis and profile Y to the LCS Z axis, relative to the
            // anchor. For example, corner (10,5) with anchor (0,0) lands at origin + 10·Y + 5·Z.
            var cornerBottomLeft = (BasePoint3D)lcs.Geometry.Origin + directionY * (bottomLeft.X - anchor.X) + directionZ * (bottomLeft.Y - anchor.Y);
            var cornerBottomRight = (BasePoint3D)lcs.Geometry.Origin + directionY * (bottomRight.X - anchor.X) + directionZ * (bottomRight.Y - anchor.Y);
            var cornerTopLeft = (BasePoint3D)lcs.Geometry.Origin + directionY * (topLeft.X - anchor.X) + directionZ * (topLeft.Y - anchor.Y);
            var cornerTopRight = (BasePoint3D)lcs.Geometry.Origin + directionY * (topRight.X - anchor.X) + directionZ * (topRight.Y - anchor.Y);

            var circle = this.BuildArcCircle(this.i_PlacementPoint);
            // Without a circle the list stays empty, so the boundary methods below find nothing.
            if (circle != null)
            {
                var curveBottomLeft = ((global::C.CircleCurveHelper)circle).A((BasePoint3D)cornerBottomLeft, false);
                var curveBottomRight = ((global::C.CircleCurveHelper)circle).A((BasePoint3D)cornerBottomRight, false);
                var curveTopLeft = ((global::C.CircleCurveHelper)circle).A((BasePoint3D)cornerTopLeft, false);
                var curveTopRight = ((global::C.CircleCurveHelper)circle).A((BasePoint3D)cornerTopRight, false);
                edges.Add(new KeyValuePair<global::C.CircleCurveHelper, global::C.CircleCurveHelper>(curveBottomLeft, curveBottomRight));
                edges.Add(new KeyValuePair<global::C.CircleCurveHelper, global::C.CircleCurveHelper>(curveBottomRight, curveTopRight));
                edges.Add(new KeyValuePair<global::C.CircleCurveHelper, global::C.CircleCurveHelper>(curveTopRight, curveTopLeft));
                edges.Add(new KeyValuePair<global::C.CircleCurveHelper, global::C.CircleCurveHelper>(curveTopLeft, curveBottomLeft));
            }
            return edges;
        }

        public global::C.CircleCurveHelper GetArcCircle()
        {
            return this.BuildArcCircle(this.i_PlacementPoint);
        }

        public IEnumerable<global::C.CircleCurveHelper> EnumeratePoints()
        {
            // The first entry is the arc circle at the placement point, followed by the start
            // point of each boundary edge.
            var list = new List<global::C.CircleCurveHelper>();
            list.Add(this.GetArcCircle());
            foreach (var edge in this.GetBoundaryEdges())
                list.Add(edge.Key);
            return list;
        }

        public global::C.CurveSet GetBoundaryCurves(global::C.CircleCurveHelper curve)
        {
            var hits = new List<global::C.CurveHit>();
            // The hits from all four edges are merged into one set for the given curve.
            foreach (var edge in this.GetBoundaryEdges())
            {
                var pair = new global::c.BoundaryPair(edge.Key as global::c.CircleCurveWrapper, edge.Value as global::c.CircleCurveWrapper);
                global::C.CurveHit.IntersectWithPlaneOf(curve, edge.Key);
                var curveSet = pair.A(curve);
                hits.AddRange(curveSet);
            }
            return new global::C.CurveSet(hits, curve);
        }

        /// <summary>
        /// Returns null when there are no edges, for example when no circle could be built.
        /// </summary>
        public global::C.CurveHit FindClosestBoundaryCurve(BasePoint3D point)
        {
            global::C.CurveHit hit = null;
            var edges = this.GetBoundaryEdges();
            double minDistance = double.MaxValue;
            global::c.BoundaryPair closestPair = null;
            foreach (var edge in edges)
            {
                var pair = new global::c.BoundaryPair(edge.Key as global::c.CircleCurveWrapper, edge.Value as global::c.CircleCurveWrapper);
                double distance = pair.a(point);
                // Uses <= so that with equal distances the last edge examined wins.
                if (distance <= minDistance)
                {
                    minDistance = distance;
                    closestPair = pair;
                }
            }
            if (closestPair != null)
                hit = closestPair.A(point);
            return hit;
        }

        /// <summary>
        /// Each edge pair adds its planes, returned as objects in edge order.
        /// </summary>
        public object[] GetBoundaryPlanes()
        {
            var planes = new List<Plane>();
            foreach (var edge in this.GetBoundaryEdges())
            {
                var pair = new global::c.BoundaryPair(edge.Key as global::c.CircleCurveWrapper, edge.Value as global::c.CircleCurveWrapper);
                planes.AddRange(pair.b());
            }
            return planes.ToArray<object>();
        }

        /// <summary>
        /// Refreshes the references first. The list holds the fragment (when its id is non-zero and
        /// it exists), the operation and the LCS.
        /// </summary>
        public ModelObject[] GetDependentObjects()
        {
            var list = new List<ModelObject>();

            // The refresh runs first, so an LCS bound to its slot is cached before it is added
            // below.
            UpdateFromReferences();

            if (this.Operation != null)
            {
                // An id of 0 is skipped, so an operation without a fragment lists only itself and
                // its LCS.
                if (this.i_AssemblyID != 0)
                {
                    var __AssemblyModel = this.Operation.Document.GetObjectById((ObjectId)this.i_AssemblyID);
                    if (__AssemblyModel != null)
                        list.Add(__AssemblyModel);
                }

                list.Add(this.Operation);

                if (this.i_LCS != null)
                    list.Add(this.i_LCS);
            }

            return list.ToArray();
        }
    }
}
