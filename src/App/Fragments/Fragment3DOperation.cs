/*
 * Wraps a 3D fragment so that it can be handled through the feature-element, parameter-set,
 * notch-surface, notch-plane, frame and operation-body interfaces. The constructor keeps the
 * fragment, the repository and an optional offset point, and reads the unit scale from the
 * fragment's document. Complete must be called next; it fills Lcs, Builder, Context and the three
 * points from a placement built by PlaneBuilder, and until then those properties are null. A few
 * interface members return this object's own state, and the rest are passed to a
 * ConnectorFragment. That ConnectorFragment is built from the same three inputs and completed the
 * first time it is needed.
 */
using System;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Config;
using App.Geometry.Contracts;
using App.Ranges;
using D;
using Fragments;
using Localization2;

namespace App.Fragments
{
    public partial class Fragment3DOperation : IFeatureElement, IHasNotchSurface, IHasNotchPlane, IHasFrame, IParameterSet, IOperationBody
    {
        /// <summary>
        /// The wrapped fragment. It is what Operation returns and where FragmentId, Lcs and the
        /// placement come from. The constructor reads its Document, so it must be set before
        /// anything else.
        /// </summary>
        private Fragment3D _sourceFragment;

        /// <summary>
        /// Optional and null by default. Complete uses it to choose how Origin is found, and it is
        /// also passed to PlaneBuilder and to the ConnectorFragment behind Feature.
        /// </summary>
        private BasePoint3D _offsetPoint;

        /// <summary>
        /// Set in Complete from GetTopEdge of the same placement that becomes Builder.
        /// </summary>
        private CoordinateSystem _frame;

        /// <summary>
        /// Repository from the constructor, passed to FragmentBase.CreateFromFragment in Complete
        /// and to the ConnectorFragment constructor.
        /// </summary>
        private global::Profiles.IRecordRepository _context;

        /// <summary>
        /// Идентификатор операции
        /// </summary>
        public uint FragmentId
        {
            get
            {
                // Returns 0 when there is no source fragment, so 0 means no fragment rather than a
                // valid id.
                return _sourceFragment != null ? (uint)_sourceFragment.ObjectId : 0;
            }
        }

        /// <summary>
        ///  масштаб
        /// </summary>
        public double Scale
        {
            get
            {
                // Set once in the constructor from the document's UnitConverter; the initial value
                // of 1 is always overwritten there, and Complete does not change it.
                return _unitConvertScale;
            }
        }

        public Operation Operation
        {
            get
            {
                // Returns the wrapped fragment itself, seen as an Operation, so callers get the
                // same object that was passed to the constructor.
                return _sourceFragment;
            }
        }

        /// <summary>
        /// Система координат
        /// </summary>
        public LCS Lcs { get; private set; }

        /// <summary>
        /// The placement built in Complete; null until Complete reaches that step.
        /// </summary>
        public INotchProfile Builder { get; private set; }

        /// <summary>
        /// Built in Complete from the wrapped fragment and the repository; null before that.
        /// </summary>
        public FragmentBase Context { get; private set; }

        /// <summary>
        /// Start point of the placement's start interval, wrapped in a new Point3D by Complete.
        /// </summary>
        public BasePoint3D OriginPoint { get; private set; }

        /// <summary>
        /// End point of the placement's radius, wrapped in a new Point3D by Complete.
        /// </summary>
        public BasePoint3D TargetPoint { get; private set; }

        /// <summary>
        /// Unlike the other points, this has a public setter and is also written through
        /// IOperationBody.Origin(point), so the value Complete gives it can later be replaced.
        /// </summary>
        public BasePoint3D Origin { get; set; }

        /// <summary>
        /// Событие, возникающее в случае изменений в объекте
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        ///  масштаб
        /// </summary>
        private double _unitConvertScale = 1;

        private string _docName = ResourceStrings.yW();

        /// <summary>
        /// sourceFragment must not be null: its Document is read here to get the unit scale.
        /// </summary>
        public Fragment3DOperation(Fragment3D sourceFragment, global::Profiles.IRecordRepository context, BasePoint3D offsetPoint = null)
        {
            _sourceFragment = sourceFragment;
            _offsetPoint = offsetPoint;
            // The converter is built only to read its Scale, so the scale is fixed to the document
            // the fragment belongs to at construction time.
            var unitConverter = new UnitConverter(sourceFragment.Document);
            _unitConvertScale = unitConverter.Scale;
            _context = context;
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        public void Complete()
        {
            // Any exception in these steps is passed on to the caller, so properties assigned before the failing
            // step keep their new values and the rest stay as they were.
            try
            {
                // Taken directly from the fragment's target LCS before anything is built, so this
                // step does not depend on the offset point.
                this.Lcs = _sourceFragment.TargetLCS;
                // The placement is built before Builder is assigned, so the points below all read
                // from this same placement.
                var placement = PlaneBuilder.CreateFragmentOperation(_sourceFragment, _offsetPoint);
                // Read from the placement before Builder is assigned; the same placement object is
                // then stored in Builder.
                _frame = placement.GetTopEdge();
                this.Builder = placement;
                // The third argument is a fixed resource text; the fragment and repository are the
                // ones given to the constructor.
                this.Context = FragmentBase.CreateFromFragment(_sourceFragment, _context, ResourceStrings.CachedText004());
                // TargetPoint and OriginPoint wrap the values in new Point3D objects; Origin below
                // is assigned without this.
                this.TargetPoint = new TFlex.Model.Model3D.Geometry.Point3D(this.Builder.GetRadius().GetEndPoint());
                // OriginPoint always comes from the interval's Origin, even when an offset point
                // is given, so it can differ from Origin.
                this.OriginPoint = new TFlex.Model.Model3D.Geometry.Point3D(this.Builder.GetStartInterval().Origin);
                if (_offsetPoint != null)
                {
                    // With an offset point, Origin comes from A applied to the offset; the result
                    // is cast to BasePoint3D, which throws if A returns another type.
                    this.Origin = (BasePoint3D)this.Builder.GetStartInterval().Project(_offsetPoint);
                }
                else
                {
                    // Without an offset point, Origin and OriginPoint both come from the same
                    // start-interval Origin. OriginPoint holds it inside a new Point3D, while
                    // Origin takes the value as returned.
                    this.Origin = this.Builder.GetStartInterval().Origin;
                }
            }
            catch { throw; }
        }

        // IFeatureElement and IOperationBody read these values through methods; they stand here as properties.
        Operation IFeatureElement.Operation() => Operation;

        /// <summary>
        /// These accessors return the same values as the public properties, so before Complete they
        /// return null for Lcs, Builder, Context and the two points.
        /// </summary>
        LCS IFeatureElement.Lcs() => Lcs;

        INotchProfile IFeatureElement.Builder() => Builder;

        FragmentBase IFeatureElement.Context() => Context;

        BasePoint3D IFeatureElement.OriginPoint() => OriginPoint;

        BasePoint3D IFeatureElement.TargetPoint() => TargetPoint;

        /// <summary>
        /// Returns 0 when there is no source fragment, as the property does.
        /// </summary>
        uint IFeatureElement.FragmentId() => FragmentId;

        /// <summary>
        /// Subscriptions go to this object's own Changed event and are not passed to Feature, so
        /// they are kept even if Feature is never created.
        /// </summary>
        void IFeatureElement.AddChanged(EventHandler handler) => Changed += handler;

        void IFeatureElement.RemoveChanged(EventHandler handler) => Changed -= handler;

        BasePoint3D IOperationBody.Origin() => Origin;

        /// <summary>
        /// Replaces Origin only; OriginPoint and TargetPoint keep the values set by Complete.
        /// </summary>
        void IOperationBody.Origin(BasePoint3D point) => Origin = point;

        /// <summary>
        /// The rest of what IFeatureElement, IParameterSet and IOperationBody ask for stands in ConnectorFragment,
        /// the feature element of the same fragment, built from the same fragment, context and offset point and
        /// completed on first use; these members are read from it.
        /// </summary>
        private ConnectorFragment _feature;

        /// <summary>
        /// Lazily creates the connector the first time any forwarded member is called. It does not
        /// depend on this object's Complete, because the ConnectorFragment builds and completes its
        /// own state from the same inputs.
        /// </summary>
        private ConnectorFragment Feature
        {
            get
            {
                if (_feature == null)
                {
                    // Uses the same fragment, repository and offset point as this object, so both
                    // describe the same fragment and offset.
                    _feature = new ConnectorFragment(_sourceFragment, _context, _offsetPoint);
                    _feature.Complete();
                }
                return _feature;
            }
        }

        /// <summary>
        /// Every member from here on casts Feature to the interface being served and calls the
        /// member of the same name with the same arguments. The first such call also builds and
        /// completes the connector.
        /// </summary>
        void IFeatureElement.ApplyNames(string[] names) => ((IFeatureElement)Feature).ApplyNames(names);

        void IFeatureElement.ApplyStyle(DocumentEventArgs args) => ((IFeatureElement)Feature).ApplyStyle(args);

        void IFeatureElement.Attach(App.Dialogs.IParameterSet parameters, bool update) => ((IFeatureElement)Feature).Attach(parameters, update);

        /// <summary>
        /// Category is asked for by both IFeatureElement and IOperationBody; each is passed
        /// separately through its own interface cast on Feature.
        /// </summary>
        ProfileType IFeatureElement.Category() => ((IFeatureElement)Feature).Category();

        TFlex.Model.Model3D.Visual.Decoration[] IFeatureElement.CreateDecorations(Document document) => ((IFeatureElement)Feature).CreateDecorations(document);

        void IFeatureElement.Detach() => ((IFeatureElement)Feature).Detach();

        Parameter IFeatureElement.Dimension() => ((IFeatureElement)Feature).Dimension();

        BasePoint3D IFeatureElement.EndPoint() => ((IFeatureElement)Feature).EndPoint();

        INotchSurface IFeatureElement.Face() => ((IFeatureElement)Feature).Face();

        INotchSurface IFeatureElement.FaceSet() => ((IFeatureElement)Feature).FaceSet();

        Guid IFeatureElement.Identifier() => ((IFeatureElement)Feature).Identifier();

        IDimensionSet IFeatureElement.InputParameters() => ((IFeatureElement)Feature).InputParameters();

        BaseInterval IFeatureElement.Interval() => ((IFeatureElement)Feature).Interval();

        /// <summary>
        /// Reports the connector's state, not whether this object's Complete has run.
        /// </summary>
        bool IFeatureElement.IsFinished() => ((IFeatureElement)Feature).IsFinished();

        bool IFeatureElement.IsHidden() => ((IFeatureElement)Feature).IsHidden();

        bool IFeatureElement.IsLocked() => ((IFeatureElement)Feature).IsLocked();

        bool IFeatureElement.IsSelected() => ((IFeatureElement)Feature).IsSelected();

        IDimensionSet IFeatureElement.OutputParameters() => ((IFeatureElement)Feature).OutputParameters();

        App.Dialogs.IParameterSet IFeatureElement.PrimaryBody() => ((IFeatureElement)Feature).PrimaryBody();

        void IFeatureElement.RebuildJoins() => ((IFeatureElement)Feature).RebuildJoins();

        object IFeatureElement.ResolveItem(ParameterId id) => ((IFeatureElement)Feature).ResolveItem(id);

        App.Dialogs.IParameterSet IFeatureElement.SecondaryBody() => ((IFeatureElement)Feature).SecondaryBody();

        /// <summary>
        /// Hidden and selected state live in Feature; this class keeps no copy of them.
        /// </summary>
        void IFeatureElement.SetHidden(bool value) => ((IFeatureElement)Feature).SetHidden(value);

        void IFeatureElement.SetSelected(bool value) => ((IFeatureElement)Feature).SetSelected(value);

        BasePoint3D IFeatureElement.StartPoint() => ((IFeatureElement)Feature).StartPoint();

        /// <summary>
        /// IOperationBody has its own UpdateFeature, which is forwarded separately; both end up on
        /// the same Feature instance.
        /// </summary>
        void IFeatureElement.UpdateFeature(bool force) => ((IFeatureElement)Feature).UpdateFeature(force);

        void IFeatureElement.Validate() => ((IFeatureElement)Feature).Validate();

        /// <summary>
        /// Returns the connector's frame, not the _frame field set in Complete.
        /// </summary>
        IDirectedPoint IHasFrame.GetFrame() => ((IHasFrame)Feature).GetFrame();

        void IHasFrame.ResetFrame() => ((IHasFrame)Feature).ResetFrame();

        IValueHolder IHasNotchPlane.GetNotchPlane() => ((IHasNotchPlane)Feature).GetNotchPlane();

        void IHasNotchPlane.Refresh() => ((IHasNotchPlane)Feature).Refresh();

        IDirectionHolder IHasNotchSurface.GetSurface() => ((IHasNotchSurface)Feature).GetSurface();

        void IHasNotchSurface.Reset() => ((IHasNotchSurface)Feature).Reset();

        /// <summary>
        /// The dimension and tolerance reach the connector unchanged, and its NotchKind result is
        /// returned as is.
        /// </summary>
        NotchKind IOperationBody.ApplyPlaneHit(PlanarDimension dimension, double tolerance) => ((IOperationBody)Feature).ApplyPlaneHit(dimension, tolerance);

        NotchKind IOperationBody.ApplyToPlane(BasePlane plane, double tolerance) => ((IOperationBody)Feature).ApplyToPlane(plane, tolerance);

        ProfileType IOperationBody.Category() => ((IOperationBody)Feature).Category();

        /// <summary>
        /// The sequence comes straight from the connector; this class neither buffers nor copies
        /// it.
        /// </summary>
        System.Collections.Generic.IEnumerable<global::C.Axis2> IOperationBody.EnumeratePoints() => ((IOperationBody)Feature).EnumeratePoints();

        INotchSurface IOperationBody.ExtractFaceGeometry(BaseFace face, bool checkBounds, double tolerance) => ((IOperationBody)Feature).ExtractFaceGeometry(face, checkBounds, tolerance);

        PlanarDimension IOperationBody.FindClosestPlane(System.Collections.Generic.IReadOnlyCollection<BasePlane> planes, double tolerance, JointStyle style) => ((IOperationBody)Feature).FindClosestPlane(planes, tolerance, style);

        PlanarDimension IOperationBody.FindClosestToFace(BaseFace face, JointStyle style) => ((IOperationBody)Feature).FindClosestToFace(face, style);

        /// <summary>
        /// The plane, style, tolerance and point are passed in the same order they arrive.
        /// </summary>
        PlanarDimension IOperationBody.FindClosestToPlane(BasePlane plane, JointStyle style, double tolerance, BasePoint3D point) => ((IOperationBody)Feature).FindClosestToPlane(plane, style, tolerance, point);

        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<global::C.Axis2, global::C.Axis2>> IOperationBody.GetPairs() => ((IOperationBody)Feature).GetPairs();

        global::C.Axis2 IOperationBody.GetReferencePoint() => ((IOperationBody)Feature).GetReferencePoint();

        global::C.Axis2 IOperationBody.Primary() => ((IOperationBody)Feature).Primary();

        global::C.CurvePointCollection IOperationBody.ProjectSample(global::C.Axis2 axis) => ((IOperationBody)Feature).ProjectSample(axis);

        BaseInterval IOperationBody.Range() => ((IOperationBody)Feature).Range();

        /// <summary>
        /// The object comes from the connector and is not checked against the wrapped fragment.
        /// </summary>
        ModelObject IOperationBody.Source() => ((IOperationBody)Feature).Source();

        ParameterKind IOperationBody.Type() => ((IOperationBody)Feature).Type();

        void IOperationBody.UpdateFeature(bool force) => ((IOperationBody)Feature).UpdateFeature(force);

        global::C.Axis2[] IOperationBody.Vertices() => ((IOperationBody)Feature).Vertices();

        /// <summary>
        /// IParameterSet members act only on Feature's parameters; none of them changes this
        /// object's properties.
        /// </summary>
        void IParameterSet.Attach(INotchSurface surface, JointStyle style) => ((IParameterSet)Feature).Attach(surface, style);

        void IParameterSet.AttachPoint(ModelPoint3D point) => ((IParameterSet)Feature).AttachPoint(point);

        void IParameterSet.BindOffset(Parameter parameter) => ((IParameterSet)Feature).BindOffset(parameter);

        void IParameterSet.BindParameter(Parameter parameter) => ((IParameterSet)Feature).BindParameter(parameter);

        /// <summary>
        /// The out value is whatever the connector's BindPoint assigns.
        /// </summary>
        void IParameterSet.BindPoint(ModelPoint3D point, out Variable variable) => ((IParameterSet)Feature).BindPoint(point, out variable);

        void IParameterSet.BindScale(Parameter parameter) => ((IParameterSet)Feature).BindScale(parameter);

        void IParameterSet.ClearParameterAlt(Parameter parameter) => ((IParameterSet)Feature).ClearParameterAlt(parameter);

        void IParameterSet.DetachPoint(ModelPoint3D point) => ((IParameterSet)Feature).DetachPoint(point);

        /// <summary>
        /// IOperationBody has a FindClosestPlane with the same parameters, and both are sent to the
        /// same connector.
        /// </summary>
        PlanarDimension IParameterSet.FindClosestPlane(System.Collections.Generic.IReadOnlyCollection<BasePlane> planes, double tolerance, JointStyle style) => ((IParameterSet)Feature).FindClosestPlane(planes, tolerance, style);

        global::App.Controls.MeasureSpec IParameterSet.FindResult(ParameterId id) => ((IParameterSet)Feature).FindResult(id);

        void IParameterSet.LockParameter(Parameter parameter) => ((IParameterSet)Feature).LockParameter(parameter);

        object IParameterSet.ReadParameterValue(ParameterId id) => ((IParameterSet)Feature).ReadParameterValue(id);

        void IParameterSet.ResetParameter(Parameter parameter) => ((IParameterSet)Feature).ResetParameter(parameter);

        void IParameterSet.ResetParameterAlt(Parameter parameter) => ((IParameterSet)Feature).ResetParameterAlt(parameter);

        /// <summary>
        /// Changes the connector's coordinate system only; this object's Lcs keeps the fragment's
        /// TargetLCS from Complete.
        /// </summary>
        void IParameterSet.SetCoordinateSystem(LCS lcs, bool toConnector) => ((IParameterSet)Feature).SetCoordinateSystem(lcs, toConnector);

        void IParameterSet.SetDirectionFree(BaseDirection direction, bool flag) => ((IParameterSet)Feature).SetDirectionFree(direction, flag);

        void IParameterSet.SetDirectionLocked(BaseDirection direction, bool flag) => ((IParameterSet)Feature).SetDirectionLocked(direction, flag);

        void IParameterSet.SetPlaneFree(BasePlane plane, bool flag) => ((IParameterSet)Feature).SetPlaneFree(plane, flag);

        void IParameterSet.SetPlaneLocked(BasePlane plane, bool flag) => ((IParameterSet)Feature).SetPlaneLocked(plane, flag);

        void IParameterSet.SetPointAligned(BasePoint3D point, bool flag) => ((IParameterSet)Feature).SetPointAligned(point, flag);

        void IParameterSet.SetPointFree(BasePoint3D point, bool flag) => ((IParameterSet)Feature).SetPointFree(point, flag);

        void IParameterSet.SetPointLocked(BasePoint3D point, bool flag) => ((IParameterSet)Feature).SetPointLocked(point, flag);

        /// <summary>
        /// The value is forwarded as an object; any type checks happen in the connector.
        /// </summary>
        void IParameterSet.SetValue(ParameterId id, object value) => ((IParameterSet)Feature).SetValue(id, value);
    }
}
