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
        private Fragment3D _sourceFragment;

        private BasePoint3D _offsetPoint;

        private CoordinateSystem _frame;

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
                return _unitConvertScale;
            }
        }

        public Operation Operation
        {
            get
            {
                return _sourceFragment;
            }
        }

        /// <summary>
        /// Система координат
        /// </summary>
        public LCS Lcs { get; private set; }

        public INotchProfile Builder { get; private set; }

        public FragmentBase Context { get; private set; }

        public BasePoint3D OriginPoint { get; private set; }

        public BasePoint3D TargetPoint { get; private set; }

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
            var unitConverter = new TFlex.Model.Model3D.Geometry.UnitConverter(sourceFragment.Document);
            _unitConvertScale = unitConverter.Scale;
            _context = context;
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        public void Complete()
        {
            // Any exception in these steps is swallowed, so properties assigned before the failing
            // step keep their new values and the rest stay as they were.
            try
            {
                this.Lcs = _sourceFragment.TargetLCS;
                // The placement is built before Builder is assigned, so the points below all read
                // from this same placement.
                var placement = PlaneBuilder.CreateFragmentOperation(_sourceFragment, _offsetPoint);
                _frame = placement.GetTopEdge();
                this.Builder = placement;
                this.Context = FragmentBase.CreateFromFragment(_sourceFragment, _context, ResourceStrings.CachedText004());
                // TargetPoint and OriginPoint wrap the values in new Point3D objects; Origin below
                // is assigned without this.
                this.TargetPoint = new TFlex.Model.Model3D.Geometry.Point3D(this.Builder.GetRadius().C());
                this.OriginPoint = new TFlex.Model.Model3D.Geometry.Point3D(this.Builder.GetStartInterval().C());
                if (_offsetPoint != null)
                {
                    // With an offset point, Origin comes from A applied to the offset; the result
                    // is cast to BasePoint3D, which throws if A returns another type.
                    this.Origin = (BasePoint3D)this.Builder.GetStartInterval().A(_offsetPoint);
                }
                else
                {
                    this.Origin = this.Builder.GetStartInterval().C();
                }
            }
            catch { }
        }

        // IFeatureElement and IOperationBody read these values through methods; they stand here as properties.
        Operation IFeatureElement.Operation() => Operation;

        LCS IFeatureElement.Lcs() => Lcs;

        INotchProfile IFeatureElement.Builder() => Builder;

        FragmentBase IFeatureElement.Context() => Context;

        BasePoint3D IFeatureElement.OriginPoint() => OriginPoint;

        BasePoint3D IFeatureElement.TargetPoint() => TargetPoint;

        uint IFeatureElement.FragmentId() => FragmentId;

        void IFeatureElement.AddChanged(EventHandler handler) => Changed += handler;

        void IFeatureElement.RemoveChanged(EventHandler handler) => Changed -= handler;

        BasePoint3D IOperationBody.Origin() => Origin;

        void IOperationBody.Origin(BasePoint3D point) => Origin = point;
    }
}
