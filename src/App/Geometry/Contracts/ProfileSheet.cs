/*
 * Builds a ContourSegment from a sheet profile. The constructor samples every edge of every loop
 * of the profile's sheet-contour bodies into a cached point list and wraps each loop in a child
 * LoopSheet, grouped by loop type. Size, 2D points and bounds all come from the cached list, while
 * curve sets and the region are put together from the child LoopSheets. LoadOrCreate is the cached
 * entry point: it looks up a stored segment by the source item's Guid, and on a miss it inserts a
 * parameterized 3D fragment, finds its marked reference profile and builds a sheet from it. The
 * projection plane comes from the profile's planar surface and is handed on to every child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Localization2;
using D;
using a;
using b;
using Geometry;
using C;
using c;
using A;
using App.Dialogs;
using Dialogs;
using ParameterValue = A.ParameterValue;

namespace App.Geometry.Contracts
{
    public class ProfileSheet : ContourSegment
    {
        public double Width { get => width; private set => width = value; }

        private double width;
        public double Height { get => height; private set => height = value; }

        private double height;
        /// <summary>
        /// Set only when the profile's surface is a BasePlaneSurface. BuildProfiles, MapToPoints,
        /// UpdateSize, GetBounds and ToBody all read it.
        /// </summary>
        public Geometry2.PlaneProjector Plane { get => plane; private set => plane = value; }

        private Geometry2.PlaneProjector plane;
        public uint OwnerId { get => ownerId; private set => ownerId = value; }

        private uint ownerId;
        /// <summary>
        /// BuildProfiles fills this with the LoopSheets of exterior loops, and ToBody builds them
        /// as outer contours. OuterProfiles holds the interior loops, which ToBody builds as inner
        /// contours.
        /// </summary>
        public ContourSegment[] InnerProfiles { get => innerProfiles; private set => innerProfiles = value; }

        private ContourSegment[] innerProfiles;
        public ContourSegment[] OuterProfiles { get => outerProfiles; private set => outerProfiles = value; }

        private ContourSegment[] outerProfiles;
        public int Order { get => order; set => order = value; }

        private int order;

        public global::Core.CurveSet[] CurveLoops => CollectCurveLoops();

        public global::Core.CurveSet[] EdgeLoops => CollectEdgeLoops();

        public Guid Identifier { get => identifier; private set => identifier = value; }

        private Guid identifier;

        public string Label { get => label; private set => label = value; }

        private string label;


        /// <summary>
        /// Samples of every edge of the profile's sheet contour, taken once by the constructor with
        /// the default sampler. Clones share this same list instance.
        /// </summary>
        private List<Point3D> points;

        /// <summary>
        /// Takes the inner group's curve sets first and then the outer group's. Each LoopSheet
        /// contributes at most one set, so there is at most one entry per classified loop.
        /// </summary>
        private global::Core.CurveSet[] CollectCurveLoops()
        {
            List<global::Core.CurveSet> _ = new List<global::Core.CurveSet>();

            foreach (ContourSegment d in InnerProfiles) _.AddRange(d.CurveLoops);
            foreach (ContourSegment d in OuterProfiles) _.AddRange(d.CurveLoops);

            return _.ToArray();
        }

        private global::Core.CurveSet[] CollectEdgeLoops()
        {
            List<global::Core.CurveSet> _ = new List<global::Core.CurveSet>();

            foreach (ContourSegment d in InnerProfiles) _.AddRange(d.EdgeLoops);
            foreach (ContourSegment d in OuterProfiles) _.AddRange(d.EdgeLoops);

            return _.ToArray();
        }

        /// <summary>
        /// Clears the cache before sampling, so a second call replaces the points instead of
        /// appending to them. Bodies and loops are reached through casts from object, so an element
        /// that is not a BaseBody or BaseLoop throws an InvalidCastException.
        /// </summary>
        private void CollectPoints(GeometryTools.CurveSampler options, Profile p)
        {
            // A missing profile or missing geometry is reported as a DiagnosticException carrying
            // an error code, a caption and details.
            if (p == null || p.Geometry == null) throw new DiagnosticException(ResourceStrings.ProfileGeometryMissing(),
                ErrorCode.ProfileGeometryMissing, ResourceStrings.ProfileGeometryCaption(), ResourceStrings.ProfileGeometryDetails());

            points.Clear();

            ModelBodies bodies = p.Geometry.SheetContour;

            foreach (object o in bodies)
                foreach (object o1 in ((BaseBody)o).Loops)
                    foreach (BaseEdge be in ((BaseLoop)o1).Edges)
                        points.AddRange(options.SampleEdge(be));
        }

        /// <summary>
        /// Wraps every loop of every sheet-contour body in a LoopSheet. Each one gets the document
        /// unit scale, its own projector over this sheet's plane, and sizes computed with the
        /// default sampler. Plane must already be set, which the constructor does before calling
        /// this.
        /// </summary>
        private void BuildProfiles(Profile k)
        {
            List<ContourSegment> ld = new List<ContourSegment>();
            List<ContourSegment> ld2 = new List<ContourSegment>();
            UnitConverter uc = new UnitConverter(k.Document);

            if (k == null || k.Geometry == null) throw new Exception(ResourceStrings.ProfileGeometryMissing());

            ModelBodies bodies = k.Geometry.SheetContour;

            foreach (object o in bodies)
                foreach (BaseLoop o1 in ((BaseBody)o).Loops)
                {
                    LoopSheet xd = new LoopSheet(o1);

                    xd.Scale = uc.Scale;
                    xd.Plane = new Geometry2.PlaneProjector((BasePlane)Plane);

                    GeometryTools.CurveSampler x = GeometryTools.CurveSampler.Default();
                    xd.UpdateSize(x);

                    // Interior loops go to the list stored as OuterProfiles, and exterior loops to
                    // the one stored as InnerProfiles. A loop of any other type is still sized but
                    // then dropped.
                    if (o1.LoopType == LoopType.Interior) ld.Add(xd);
                    else if (o1.LoopType == LoopType.Exterior) ld2.Add(xd);
                }

            OuterProfiles = ld.ToArray();
            InnerProfiles = ld2.ToArray();
        }

        /// <summary>
        /// Projects the cached points rather than taking fresh samples. The options argument is
        /// ignored, so the result reflects the sampler used at construction.
        /// </summary>
        public global::Geometry.Point2D[] MapToPoints(GeometryTools.CurveSampler options)
        {
            List<global::Geometry.Point2D> _ = new List<global::Geometry.Point2D>();

            Array.ForEach(points.ToArray(), p =>
            {
                global::Geometry.Point2D point = Plane.ToPlanePoint(p);

                _.Add(point);
            });

            return _.ToArray();
        }

        /// <summary>
        /// Returns a copy of the cached list, and options is ignored.
        /// </summary>
        public Point3D[] GetSheetPoints(GeometryTools.CurveSampler options) => points.ToArray();

        Point3D[] ContourSegment.GetPoints(GeometryTools.CurveSampler options) => GetSheetPoints(options);

        /// <summary>
        /// Uses the same centred sizing as LoopSheet.UpdateSize, applied to the cached points of
        /// all loops together. For example, Y from -2 to 1.5 gives Height max(2, 1.5) * 2 = 4. The
        /// constructor does not call this, but LoadOrCreate does right after construction.
        /// </summary>
        public void UpdateSize(GeometryTools.CurveSampler options)
        {
            global::Geometry.Point2D[] _ = MapToPoints(options);

            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double minY = double.MaxValue;

            for (int i = 0; i < _.Length; i++)
            {
                if (maxX < _[i].X) maxX = _[i].X;
                if (minX > _[i].X) minX = _[i].X;

                if (maxY < _[i].Y) maxY = _[i].Y;
                if (minY > _[i].Y) minY = _[i].Y;
            }

            Width = Math.Round(Math.Max(Math.Abs(maxX), Math.Abs(minX)) * 2, 5);
            Height = Math.Round(Math.Max(Math.Abs(maxY), Math.Abs(minY)) * 2, 5);
        }

        /// <summary>
        /// Builds one contour per child and collects them all into a single region: InnerProfiles
        /// become outer loops and OuterProfiles become inner loops. Curves are converted with the
        /// scale field, which the constructor takes from the document's UnitConverter, whereas
        /// LoopSheet.ToBody uses 1.0.
        /// </summary>
        public global::Contours.IRegion ToBody()
        {
            var _ = new List<global::Contours.IContour>();
            foreach (ContourSegment s in InnerProfiles)
            {
                var _d = s.EdgeLoops;
                var _c = global::Contours.ContourConverter.CreateLoopBuilder(LoopType.Outer);

                foreach (global::Core.CurveSet ck in _d)
                    foreach (global::Core.CurveRange bv in ck.Curves)
                    {
                        var _bv = Plane.ConvertToGeometry(bv, scale);

                        _c.AddSegment(_bv);
                    }

                _.Add(_c.BuildContour(true, null));
            }

            foreach (ContourSegment s in OuterProfiles)
            {
                var _d = s.EdgeLoops;
                var _c = global::Contours.ContourConverter.CreateLoopBuilder(LoopType.Inner);

                foreach (global::Core.CurveSet ck in _d)
                    foreach (global::Core.CurveRange bv in ck.Curves)
                    {
                        var _bv = Plane.ConvertToGeometry(bv, scale);

                        _c.AddSegment(_bv);
                    }

                _.Add(_c.BuildContour(true, null));
            }

            return global::Contours.ContourConverter.CreateRegion(_.ToArray());
        }

        /// <summary>
        /// Sheets made by the parameterless constructor keep 0.001. The Profile constructor
        /// replaces it and Clone copies it.
        /// </summary>
        private double scale = 0.001;

        /// <summary>
        /// Order matters here: Plane must be set before BuildProfiles, which hands it to each
        /// child. The later OwnerId and Label assignments override the earlier ones, so a
        /// ReferenceProfile with an owner reports the owner's ObjectId and any other profile
        /// reports its own.
        /// </summary>
        public ProfileSheet(Profile p)
        {
            Label = ResourceStrings.CachedText004();
            Identifier = Guid.NewGuid();
            Order = 1;
            points = new List<Point3D>();
            OwnerId = (uint)p.ObjectId;
            InnerProfiles = new ContourSegment[0];
            OuterProfiles = new ContourSegment[0];
            scale = new UnitConverter(p.Document).Scale;
            if (p.Geometry != null &&
                p.Geometry.Surface != null &&
                p.Geometry.Surface is BasePlaneSurface _bps)
                Plane = new Geometry2.PlaneProjector(_bps.Plane);

            OwnerId = (p is ReferenceProfile _rp && _rp.Owner != null) ?
                (uint)_rp.Owner.ObjectId : (uint)p.ObjectId;
            Label = p.DisplayName;
            // Fills the point cache used by MapToPoints, UpdateSize and GetBounds. It throws
            // before BuildProfiles runs if the profile has no geometry.
            CollectPoints(GeometryTools.CurveSampler.Default(), p);
            BuildProfiles(p);
        }

        /// <summary>
        /// Leaves points, both child arrays and Plane null. Clone uses it and fills them in.
        /// </summary>
        public ProfileSheet() { }

        /// <summary>
        /// Uses the same rotated-frame tight bounds as LoopSheet.GetBounds, computed from the
        /// cached points instead of fresh samples, and options is ignored.
        /// </summary>
        public Rectangle GetBounds(double offset, GeometryTools.CurveSampler options)
        {
            Geometry2.Vector dir = (Geometry2.Vector)((Plane)Plane).XAxis *
                (Geometry2.Matrix)new global::Core.AxisRotationMatrix((Geometry2.Vector)((Plane)Plane).Normal, offset);

            Geometry2.PlaneProjector _pl = new Geometry2.PlaneProjector(new Plane(((Plane)Plane).Origin, ((Plane)Plane).Normal, (Direction)dir));

            List<Point> _pl2dpnts = new List<Point>();

            Array.ForEach(points.ToArray(), p =>
            {
                Point point = (Point)_pl.ToPlanePoint(p);

                _pl2dpnts.Add(point);
            });

            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double minY = double.MaxValue;

            foreach (Point _a in _pl2dpnts)
            {
                if (maxX < _a.X) maxX = _a.X;
                if (minX > _a.X) minX = _a.X;

                if (maxY < _a.Y) maxY = _a.Y;
                if (minY > _a.Y) minY = _a.Y;
            }

            return new Rectangle(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// Factory that checks the cache first, keyed by the source item's Guid within the profile
        /// cache section. On a miss it inserts and regenerates a fragment and takes the first
        /// ReferenceProfile whose lower-cased original name contains the marker. It then builds a
        /// sheet labelled with the item's abbreviation and owned by the fragment. Returns null when
        /// no such profile is found.
        /// </summary>
        public static ContourSegment LoadOrCreate(IProfileSource d, Document doc)
        {
            ContourSegment _ = null;

            Guid fid = d.GetItem().Guid;
            var _0 = ValueStore.GetValue<ContourSegment>(ResourceStrings.ProfileCacheSection(), fid.ToString());

            if (_0 == null)
            {
                Fragment3D fr3d = CreateFragment(d, doc);
                if (fr3d != null)
                {
                    Profile _p = null;

                    foreach (object o in fr3d.Reference)
                        if (o is ReferenceProfile _rp)
                            if (_rp.OriginalName.ToLower().Contains(ResourceStrings.ProfileNameMarker()))
                            {
                                _p = _rp;
                                break;
                            }

                    if (_p != null)
                    {
                        _ = new ProfileSheet(_p)
                        {
                            Label = d.GetItem().Description.Abbreviation,
                            OwnerId = (uint)fr3d.ObjectId
                        };

                        _.UpdateSize(GeometryTools.CurveSampler.Default());

                        // Only sheets with at least one classified loop are cached, so an empty
                        // result is built again on the next call.
                        if (_.OuterProfiles.Length != 0 ||
                            _.InnerProfiles.Length != 0)
                            ValueStore.SetValue(ResourceStrings.ProfileCacheSection(), fid.ToString(), _);

                        // The source profile is flagged Auxiliary only after the sheet has been
                        // built from it.
                        _p.Auxiliary = true;
                    }
                }
            }
            else _ = _0;

            return _;
        }

        /// <summary>
        /// Inserts the item's file into doc as a 3D fragment, then copies eight values from
        /// SurfaceParameters onto fragment variables looked up by names from ResourceStrings. All
        /// values are set before Regenerate, so the regenerated geometry reflects them.
        /// </summary>
        static Fragment3D CreateFragment(IProfileSource xs, Document doc)
        {
            Fragment3D fr3d = new Fragment3D(xs.GetItem().FilePath, doc);

            ParameterValue _bt = AttributeFinder.GetFragmentVariableValue(fr3d, ResourceStrings.SecondParameterName(), true, false, true);
            ParameterValue _dist = AttributeFinder.GetFragmentVariableValue(fr3d, ResourceStrings.FirstParameterName(), true, false, true);
            ParameterValue _frt = AttributeFinder.GetFragmentVariableValue(fr3d, ResourceStrings.SixthParameterName(), true, false, true);
            ParameterValue _frb = AttributeFinder.GetFragmentVariableValue(fr3d, ResourceStrings.SeventhParameterName(), true, false, true);
            ParameterValue _fst = AttributeFinder.GetFragmentVariableValue(fr3d, ResourceStrings.FourthParameterName(), true, false, true);
            ParameterValue _fsb = AttributeFinder.GetFragmentVariableValue(fr3d, ResourceStrings.FifthParameterName(), true, false, true);
            ParameterValue _olmb = AttributeFinder.GetFragmentVariableValue(fr3d, ResourceStrings.EighthParameterName(), true, false, true);
            ParameterValue _itot = AttributeFinder.GetFragmentVariableValue(fr3d, ResourceStrings.ThirdParameterName(), true, false, true);

            SurfaceParameters _i = new SurfaceParameters(xs);

            _bt.Set((Parameter)_i.secondParameter);
            _dist.Set((Parameter)_i.firstParameter);
            _frt.Set((Parameter)_i.sixthParameter);
            _frb.Set((Parameter)_i.seventhParameter);
            _fst.Set((Parameter)_i.fourthParameter);
            _fsb.Set((Parameter)_i.fifthParameter);
            _olmb.Set((Parameter)_i.eighthParameter);
            _itot.Set((Parameter)_i.thirdParameter);

            fr3d.Regenerate(false);

            return fr3d;
        }

        /// <summary>
        /// Copies the scalar fields and Identifier, gives the clone its own projector over the same
        /// plane and clones each child. The cached point list is still shared with the source.
        /// </summary>
        public ContourSegment Clone() => new ProfileSheet()
        {
            points = points,
            OwnerId = OwnerId,
            scale = scale,
            Identifier = Identifier,
            Plane = new Geometry2.PlaneProjector((BasePlane)Plane),
            Label = Label,
            Width = Width,
            Height = Height,
            OuterProfiles = OuterProfiles
                .Select(k => k.Clone()).ToArray(),
            InnerProfiles = InnerProfiles
                .Select(k => k.Clone()).ToArray(),
            Order = Order,
        };
    }
}
