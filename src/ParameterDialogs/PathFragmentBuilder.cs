/*
 * Builds one fragment per segment of a 3D path, plus the connector, corner and profile fragments
 * around each one, and the decorations for preview. SetPath stores the path and UpdateEndpoints
 * marks a closed path. RebuildSegments then resizes _balusters to the path's edges and links
 * neighbouring ends and angles. BuildFragments and BuildDecorations call CalculateFragments the
 * first time and RecalculateFragments after that, and both then route profile paths through
 * BuildSegmentPaths. _balusters and _balls stay index-aligned, and most steps stop when their
 * counts differ. _enMulti is rebuilt by BuildParameters for one segment at a time and applied
 * directly afterwards. LoadState and SaveState round-trip the segments through XML.
 */
namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Xml;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Visual;
    using A;
    using a;
    using App.Fragments;
    using App.Naming;
    using App.Text.Railings;
    using D;
    using e;
    using Gui;
    using H;
    using I;
    using J;
    using j;
    using Localization;
    using ParameterValue = J.ParameterValue;
    using StringTable = App.Text.Railings.StringTable;
    using VectorMath = App.Config.VectorMath;
    using ConnectorLookup = E.ConnectorLookup;
    using SettingsProvider = E.SettingsProvider;
    using BuildContext = App.Naming.BuildContext;
    using FragmentOps = a.FragmentOps;
    using ArcEdge = App.Fragments.ArcEdge;
    using Tt = App.Fragments.FragmentSet;
    using Tm = App.Fragments.PointReference;
    // 006's sweep of a rail along the path (049's bend), not 056's App.Fragments.FragmentOperation.
    using FragmentOperation = App.Fragments.Railings.FragmentOperation;

    /// <summary>
    /// Set of balusters
    /// </summary>
    public partial class PathFragmentBuilder : ParameterBase, IDisposable
    {
        #region Private fields

        /// <summary>
        /// Template segment. Its values are copied out to the segments and read back from them;
        /// BuildSegmentPaths also reads its Frame.
        /// </summary>
        private PostModel                       _balusterTemplate;

        /// <summary>
        /// One entry per path edge after RebuildSegments. An entry's position is its index in
        /// _balls and in every selection.
        /// </summary>
        private List<PostModel>                 _balusters;

        /// <summary>
        /// Which segments the Apply* and copy methods touch. It starts as the whole set in
        /// InitializeCollections.
        /// </summary>
        private BendRange                       _applyFor;

        /// <summary>
        /// The guiding path. It is null until AssignPath accepts a path with segments, and ResetAll
        /// clears it again.
        /// </summary>
        private Path3D                          _balusterPath;

        private Document                        _doc;

        /// <summary>
        /// Generated fragments, one per segment and in the same order. CalculateFragments fills
        /// this list, ClearFragments empties it, and an empty list makes the next build start over
        /// with CalculateFragments.
        /// </summary>
        private List<Fragment3D>                _balls;

        /// <summary>
        /// Parameter list for the segment being processed. BuildParameters replaces it on every
        /// call, so ApplyParameters or a fragment build has to use it before the next segment is
        /// handled.
        /// </summary>
        private List<FragmentConnection>        _enMulti;

        /// <summary>
        /// Flipped by ReverseDirection. While it is true, newly created segment paths get Reverse
        /// set, and RebuildSegments works on the list in reversed order.
        /// </summary>
        private bool                            _ignoreReverse;

        /// <summary>
        /// True when the path is closed (set by UpdateEndpoints). The first and last segments then
        /// count as neighbours across the wrap, and no segment gets start or end flags.
        /// </summary>
        private bool                            _ignoreEnd;

        /// <summary>
        /// Backs IsFinished. It is set once BuildDecorations has fragments.
        /// </summary>
        private bool                            _contentCalculated;

        /// <summary>
        /// Model group created by EnsureGroups inside the top-level group. Segment fragments are
        /// added to it, and ClearFragments drops the reference.
        /// </summary>
        private Model3DObjectGroup              _res2;

        /// <summary>
        /// Component group, nested in _res2 when that group exists. Decoration-set fragments and
        /// angle fragments go here.
        /// </summary>
        private Model3DObjectGroup              _res1;

        /// <summary>
        /// Model object the path came from. It is stored by AssignPath and passed to
        /// BendLineBuilder.ReservedHook.
        /// </summary>
        private ModelObject                     _originalElement;

        /// <summary>
        /// Initial value that helps to distinguish railing stored as XML that represents baluster set node
        /// </summary>
        private int                             _balusterSetXmlLabel;

        /// <summary>
        /// Backs IsModified; InitializeCollections resets it to false.
        /// </summary>
        private bool                            _recalcParametricAssociations;

        /// <summary>
        /// Only the two-argument constructor assigns this, so it stays null on instances created
        /// through the parameterless constructor. It is passed on to BuildFragmentSets.
        /// </summary>
        private readonly DisplaySettings        _resOwner;

        /// <summary>
        /// Folder handed to every BendLineBuilder.BuildFragmentsFromLcs call and to
        /// BuildFragmentsFromChain.
        /// </summary>
        private readonly string                 _assemblyFolder = StringTable.GetString2();

        /// <summary>
        /// Shared build options. Its flags back SkipRegeneration and PumpEvents, and it is passed
        /// down to connector fragments and profile paths.
        /// </summary>
        private BuildContext                    _buildContext = new BuildContext(true, false);

        /// <summary>
        /// Flag for showing the orientation warning only once
        /// </summary>
        private bool _recalcOptionsOnNextOpen = true;

        /// <summary>
        /// Balusters client points
        /// </summary>
        private List<FragmentOperation>         _clientPoints = new List<FragmentOperation>();

        #endregion


        #region Constructors
        public PathFragmentBuilder(Document doc, DisplaySettings dk)
        {            
            // InitializeCollections must run before SetDocument, because SetDocument loads the
            // template and segments that InitializeCollections creates.
            _resOwner = dk;
            this.InitializeCollections();
            this.SetDocument(doc);
        }

        public PathFragmentBuilder()
        {
            // Leaves _doc and _resOwner unset. SetDocument has to be called before anything
            // builds, deletes or deselects.
            this.InitializeCollections();
        }
        #endregion        

        #region Public methods

        /// <summary>
        /// Clear collections
        /// </summary>
        private void InitializeCollections()
        {
            // Gives an empty segment list, a whole-set selection, a new template and a zero
            // version label. _balls, the groups and the path are left untouched, so LoadState,
            // which calls this, does not clear generated geometry.
            _balusters = new List<PostModel>();
            _applyFor = new BendRange(true, null);
            _balusterTemplate = new PostModel();
            _balusterSetXmlLabel = 0;
            _recalcParametricAssociations = false;
        }

        /// <summary>
        /// Set document for kerb and all its subordinate objects
        /// </summary>
        /// <param name="doc"></param>
        public void SetDocument(Document doc)
        {
            // The document is stored first and then pushed into the template and into every
            // existing segment, so objects added later also need a Load(doc) call.
            _doc = doc;

            _balusterTemplate.Load(doc);

            foreach (var e in _balusters)
            {
                e.Load(doc);
            }
        }

        /// <summary>
        /// Can set profile and material
        /// </summary>
        /// <returns></returns>
        public bool HasPath()
        {
            // True only when the path exists and enumerates at least one segment. Count() walks
            // the whole segment sequence.
            return _balusterPath != null && _balusterPath.Path3DSegments != null && _balusterPath.Path3DSegments.Count() != 0;
        }

        /// <summary>
        /// Get modified 3D model of balusters
        /// </summary>
        /// <returns></returns>
        internal List<Fragment3D> BuildFragments()
        {
            // Produces the full model. It attaches paths to segments, computes or refreshes
            // _balls, builds the decoration sets into _res1, places the angle fragments, and then
            // asks each segment's Core and Markers for fragments. An early return gives back the
            // fragments collected up to that point.
            List<Fragment3D> resColl = new List<Fragment3D>();

            // This is one of several cancellation checkpoints. Events are pumped first so the user
            // can set SkipRegeneration, and the flag is read immediately afterwards.
            if (this.PumpEvents)
            {
                TFlex.Application.DoEvents();
                if (this.SkipRegeneration)
                {
                    return resColl;
                }
            }            
            
            // Initialize edges
            foreach (var obj in _balusters)
            {
                // A path is created only for a segment that has none yet and whose Layout index
                // f() is at least 0 and below the number of edges in the first contour. For
                // example, with 4 edges, f() = 4 is skipped.
                if ((obj.Path == null) && (obj.Layout != null) && (obj.Layout.f() > -1) && (_balusterPath != null) && (_balusterPath.Geometry.Contour != null) && (_balusterPath.Geometry.Contour.Length > 0) && (_balusterPath.Geometry.Contour[0].Edges != null) && (_balusterPath.Geometry.Contour[0].Edges.Length > 0) && (obj.Layout.f() < _balusterPath.Geometry.Contour[0].Edges.Length))
                {
                    // we need to set a real contour because it can be 1d or dynamic segment
                    // that is why we should find baluster items by index
                    obj.Path = ConnectorLookup.A(_balusterPath.Geometry.Contour[0].Edges[obj.Layout.f()], _doc, false, false);

                    // New paths inherit the builder's reverse state here. Paths that already exist
                    // are handled by ApplyDirection instead.
                    if (_ignoreReverse)
                    {
                        obj.Path.Reverse = true;
                        obj.Path.Regenerate(false);
                    }
                }
            }

            // An empty or missing _balls means nothing was generated yet, so the fragments are
            // created from scratch. Otherwise the existing ones are updated in place.
            if ((_balls == null) || (_balls.Count == 0))
            {
                this.CalculateFragments(false);
            }
            else
            {
                this.RecalculateFragments(false);
            }

            // If fragment creation produced nothing (for example, the counts of path items and
            // segments differ), the method returns an empty list.
            if (_balls == null || _balls.Count == 0)
            {
                return resColl;
            }
            
            if (this.PumpEvents)
            {
                TFlex.Application.DoEvents();
                if (this.SkipRegeneration)
                {
                    return resColl;
                }
            }

            // The groups have to exist before BuildFragmentSets, because _res1 is passed to it,
            // and also before the grouping loops below.
            this.EnsureGroups();

            // Model
            List<Tt> decors = App.Fragments.PathFragmentBuilder.BuildFragmentSets(this.Options, this._balusterPath, this._balusters, this._balls, this._applyFor, this._ignoreReverse, this._ignoreEnd, false, new List<Decoration>(), this._doc, _resOwner, this._res1);

            // The operations are kept so Dispose can release them. Every call to BuildFragments
            // adds to this list.
            this._clientPoints.AddRange(
                decors.Select(e => e.GetOperation()));

            if (this.PumpEvents)
            {
                TFlex.Application.DoEvents();
                if (this.SkipRegeneration)
                {
                    return resColl;
                }
            }

            // Each fragment from every decoration set is regenerated, passed to FragmentOps.a,
            // placed in _res1 when that group exists, and returned to the caller.
            foreach (var decorationBuilder in decors.SelectMany(e => e.GetFragments()))
            {
                decorationBuilder.Regenerate(false);
                FragmentOps.a(decorationBuilder);

                if (this._res1 != null)
                {
                    this._res1.Add(decorationBuilder);
                }

                resColl.Add(decorationBuilder);
            }

            // Set new name for each baluster
            for (int i = 0; i < _balls.Count; i++)
            {
                // Ball i belongs to segment i, which CreateAngleFragments relies on when it reads
                // _balusters[i].
                Fragment3D ball = _balls[i];

                if (_res2 != null)
                {
                    _res2.Add(ball);
                }

                this.CreateAngleFragments(ball, _res1, i);

                App.Naming.DocumentHelper.A(this._doc);

                if (this.PumpEvents)
                {
                    TFlex.Application.DoEvents();
                    if (this.SkipRegeneration)
                    {
                        return resColl;
                    }
                }
            }
            
            // Set kerb visibility
            foreach (var item in _balusters)
            {
                ((Object3D)item.Path).VisibleInScene = true;

                // The groups are given to each segment's Core and Markers before those builders
                // create their fragments below.
                item.Core().MainGroup = _res2;
                item.Markers().FragmentGroup = _res2;

                item.Core().SubGroup = _res1;
                item.Markers().SubGroup = _res1;
                
                // The Core fragments come first and the Markers fragments second, and the document
                // helper runs after each.
                resColl.AddRange(item.Core().CreateFragments(false, true));
                App.Naming.DocumentHelper.A(this._doc);

                resColl.AddRange(item.Markers().BuildAndPlaceFragments());
                App.Naming.DocumentHelper.A(this._doc);

                if (this.PumpEvents)
                {
                    TFlex.Application.DoEvents();
                    if (this.SkipRegeneration)
                    {
                        return resColl;
                    }
                }
            }
            // On a full run, the list holds the decoration-set fragments followed by every
            // segment's Core and Markers fragments.
            return resColl;
        }

        /// <summary>
        /// Create folders for storing components
        /// </summary>
        internal void EnsureGroups()
        {
            // The top-level group is looked up by name and created only when it is missing.
            Model3DObjectGroup topLevelFolder = global::a.DocumentHelper.FindGroup(this._doc, Resources2.DG()) ?? new Model3DObjectGroup(this._doc, Resources2.DG(), 0);

            // Model
            if (_res2 == null)
            {
                // The model group's name comes from NameHelper.A applied to the existing groups
                // with the same prefix. When that gives a blank name, the second overload is
                // called with BendConstants.adc.
                Model3DObjectGroup[] existingModelFolders = global::a.DocumentHelper.A(this._doc, StringTable.GetString4() + BendConstants.adc).ToArray();
                string modelFolderName = NameHelper.A(existingModelFolders);

                if (string.IsNullOrWhiteSpace(modelFolderName))
                {
                    modelFolderName = NameHelper.A(existingModelFolders, BendConstants.adc);
                }

                // The model group is created once and kept in _res2; later calls reuse it until
                // ClearFragments drops it.
                _res2 = new Model3DObjectGroup(_doc, modelFolderName, (ObjectType)29);
                topLevelFolder.Add(_res2);
            }

            // Collect components
            if (_res1 != null)
            {
                // An existing component group is kept as it is and is not nested again.
                return;
            }

            // The component group is named the same way as the model group, but with
            // BendConstants.adD.
            var existsinggFolders = global::a.DocumentHelper.A(this._doc, StringTable.GetString4() + BendConstants.adD);
            string componentFolderName = NameHelper.A(existsinggFolders);

            if (string.IsNullOrWhiteSpace(componentFolderName))
            {
                componentFolderName = NameHelper.A(existsinggFolders, BendConstants.adD);
            }

            _res1 = new Model3DObjectGroup(this._doc, componentFolderName, (ObjectType)29);

            if (_res2 == null)
            {
                return;
            }

            // The component group is nested inside the model group.
            _res2.Add(_res1);
        }

        /// <summary>
        /// Puts already-generated fragments back into the groups without creating new ones. _balls
        /// must be non-null here, and _res1/_res2 should come from EnsureGroups first.
        /// </summary>
        internal void AssignGroups()
        {
            for (int i = 0; i < _balls.Count; i++)
            {
                Fragment3D ball = _balls[i];

                if (_res2 != null)
                {
                    _res2.Add(ball);
                }

                App.Naming.DocumentHelper.A(this._doc);
            }
            
            // Set kerb visibility
            foreach (var item in _balusters)
            {
                item.Core().MainGroup = _res2;
                item.Markers().FragmentGroup = _res2;

                item.Core().SubGroup = _res1;
                item.Markers().SubGroup = _res1;

                // Unlike BuildFragments, this calls AddFragmentsToGroup instead of creating the
                // Core and Markers fragments.
                item.Core().AddFragmentsToGroup();
                App.Naming.DocumentHelper.A(this._doc);

                item.Markers().AddFragmentsToGroup();
                App.Naming.DocumentHelper.A(this._doc);
            }
        }

        /// <summary>
        /// Create angle fragments for ball
        /// </summary>
        /// <param name="ball"></param>
        /// <param name="folder"></param>
        /// <param name="i"></param>
        private void CreateAngleFragments(Fragment3D ball, Model3DObjectGroup folder, int i)
        {
            // Adds a corner fragment for segment i only when its Graphics kind is EdgeKindValue.B
            // and Frame.cmh is not a multiple of 180. For example, cmh = 90 qualifies, while cmh =
            // 180 or 360 does not.
            var bullGeometry = new List<Fragment3D>();

            // The modulo check uses a 1e-5 tolerance, so 180.000001 is treated as 180 and skipped.
            if ((_balusters[i].Graphics.a().B() == EdgeKind.EdgeKindValue.B) && (Math.Abs(_balusters[i].Frame.cmh % 180) > 1e-5))
            {
                // On an open path the last segment never gets a corner fragment; on a closed path
                // every segment can get one.
                if ((i != _balusters.Count - 1) || _ignoreEnd)

                {
                    var options = new List<Tuple<string, string, string>>();
                    var resultItems = new List<Fragment3D>();
                    options.Add(Tuple.Create(StringTable.GetString211(), ConnectorConstants.rV, StringTable.GetString212()));
                    // The connector named by GetString211 is inserted into the ball, and the
                    // created items are collected in resultItems inside the given folder.
                    FragmentOps.A(ball, options.Select(e => new ConnectorDescriptor(e.Item1, e.Item2, e.Item3)).ToList(), true, resultItems, folder, StringTable.GetString0(), false, true, false, true, null);

                    foreach (var item in resultItems)
                    {
                        // Each item gets centering 0, a length from the Graphics data, and an
                        // angle of cmh - 180 when cmh is above 180, otherwise 180 - cmh. For
                        // example, cmh = 200 gives 20 and cmh = 150 gives 30.
                        var paramArr = new List<FragmentConnection>();

                        // Centering
                        paramArr.Add(CreateConnection(StringTable.GetString213(), 0d));

                        // Length
                        paramArr.Add(CreateConnection(StringTable.GetString214(), LengthMath.B(_balusters[i].Graphics.a().A())));

                        // Angle
                        paramArr.Add(CreateConnection(StringTable.GetString215(), (_balusters[i].Frame.cmh > 180 ? _balusters[i].Frame.cmh - 180 : 180 - _balusters[i].Frame.cmh)));

                        // Position
                        var positionIm = new FragmentConnection(StringTable.GetString216());
                        // The position value is based on the tint value of the segment's Core
                        // settings, with 180 added on the side where cmh is above 180.
                        double tint = _balusters[i].Core().GetSettings().GetTint().B();

                        if (_balusters[i].Frame.cmh <= 180)
                        {
                            positionIm.A(tint);

                            // When tint is an odd multiple of 90 (for example 90 or 270), a second
                            // A call passes the other value. With cmh ≤ 180 and tint 90, A
                            // receives 90 and then 270.
                            if ((tint % 90 == 0) && (tint % 180 != 0))
                            {
                                positionIm.A(tint + 180);
                            }
                        }
                        else
                        {
                            positionIm.A(tint + 180);

                            if ((tint % 90 == 0) && (tint % 180 != 0))
                            {
                                positionIm.A(tint);
                            }
                        }

                        paramArr.Add(positionIm);

                        // The four connections (centering, length, angle, position) are applied to
                        // the item together.
                        FragmentConnection.A(_doc, item, paramArr);

                        // Orientation
                        if (_balusters[i].Frame.cmh <= 180)
                        {
                            // Only items with cmh ≤ 180 get a rotation of 180 on the item's target
                            // coordinate system, added as a new base transformation group, after
                            // which that coordinate system is regenerated.
                            TFlex.Model.Model3D.LCS lcs = item.TargetLCS;

                            var groupBase = ((TFlex.Model.Model3D.Object3D)lcs).Transformations.AddBaseTransfGroup();

                            ((Object3D)lcs).Transformations.SourceCSType = ((TransformationLCSType)(3));

                            ((TransformationGroupBase)(groupBase)).AddRotateTransf(((TransformationCoordinate)(0)), ((TFlex.Model.Parameter)(180)));

                            ((TFlex.Model.ModelObject)(lcs)).Regenerate(false);
                        }

                        item.Regenerate(false);
                        FragmentOps.a(item);
                    }

                    bullGeometry.AddRange(resultItems);
                }
            }

            // Every created item is regenerated and passed to FragmentOps.a again after the loop.
            foreach (var item in bullGeometry)
            {
                item.Regenerate(false);
                FragmentOps.a(item);
            }
        }

        /// <summary>
        /// Clear generated balusters
        /// </summary>
        internal void RefreshFragments()
        {
            // With no segments, _balls is left untouched as well.
            if (_balusters == null || _balusters.Count == 0)
            {
                return;
            }

            foreach (var e in _balusters)
            {
                // Each segment's Core drops its fragment attributes and its Markers releases its
                // fragments. After that, every ball is passed to FragmentOps.A; _balls itself
                // keeps its entries.
                e.Core().RemoveFragmentAttributes();
                e.Markers().ReleaseFragments();
            }

            if (_balls == null || _balls.Count == 0)
            {
                return;
            }

            foreach (var e in _balls)
            {
                FragmentOps.A(e, false, false);
            }
        }

        /// <summary>
        /// Clear all generated objects
        /// </summary>
        internal void ClearFragments()
        {
            // With no segments, the method returns before the group references and _balls are
            // touched.
            if (_balusters == null || _balusters.Count == 0)
            {
                return;
            }

            // Dropping the references makes the next EnsureGroups create new groups instead of
            // reusing these.
            _res2 = null;
            _res1 = null;

            foreach (var e in _balusters)
            {
                e.Core().ClearFragments();
                e.Markers().ResetGroups();
            }

            if (_balls == null)
            {
                return;
            }

            // An emptied _balls sends the next BuildFragments or BuildDecorations through
            // CalculateFragments.
            _balls.Clear();
        }

        /// <summary>
        /// Clear child 3D objects
        /// </summary>
        internal void ResetSegments()
        {
            // Clears both Markers and Core of every segment; the segment objects themselves stay
            // in the list.
            foreach (var e in _balusters)
            {
                e.Markers().ClearAll();
                e.Core().ClearAll();
            }
        }
        /// <summary>
        /// Clears only Markers, so each segment's Core content survives.
        /// </summary>
        internal void ResetLinks()
        {
            foreach (var e in _balusters)
            {
                e.Markers().ClearAll();
            }
        }
        /// <summary>
        /// Clear internal data
        /// </summary>
        internal void ResetAll()
        {
            // Child objects are cleared first, and then each segment is replaced with a copy that
            // has no path and no layout. The segments stay, but the path, the source element and
            // the document selection are dropped.
            ResetSegments();
            ClearLinkState();

            _doc.Selection.DeselectAll();

            _balusterPath = null;
            _originalElement = null;
        }

        /// <summary>
        /// Store contour
        /// </summary>
        /// <param name="p"></param>
        internal void SetPath(Path3D p, TFlex.Model.ModelObject o)
        {
            // A path without segments is ignored, and the current path and segments are kept.
            if (!BendLineBuilder.HasSegments(p))
            {
                return;
            }

            this.AssignPath(p, o);

            // Storing the path alone does not rebuild anything; UpdateEndpoints recomputes the
            // closed flag and then rebuilds the segments.
            UpdateEndpoints();
        }

        /// <summary>
        /// Store contour
        /// </summary>
        /// <param name="p"></param>
        /// <param name="o"></param>
        internal void AssignPath(Path3D p, TFlex.Model.ModelObject o)
        {
            if (!BendLineBuilder.HasSegments(p))
            {
                return;
            }                

            // The path and its source element are stored without rebuilding; callers that want
            // segments use SetPath.
            _balusterPath = p;
            _originalElement = o;

            BendLineBuilder.ReservedHook(o);
        }

        /// <summary>
        /// Calculate relative positions for left and right contours
        /// </summary>
        internal void UpdateEndpoints()
        {
            // Returns without any change when no path with segments is stored.
            if (!BendLineBuilder.HasSegments(_balusterPath)) return;

            // Start and end closer than 1e-5 mean a closed path, which sets _ignoreEnd; an open
            // path clears it.
            _ignoreEnd = VectorMath.A(_balusterPath.Path3DSegments.ElementAt(0).Start, _balusterPath.Path3DSegments.ElementAt(_balusterPath.Path3DSegments.Count() - 1).End) < 1e-05;

            // The rebuild runs after _ignoreEnd is updated, because the end flags, neighbour links
            // and angles all depend on whether the path is closed.
            this.RebuildSegments();
        }

        internal List<Fragment3D> BuildFragmentsFor(Document doc)
        {
            // The doc argument is not used; the builder's own document is.
            return this.BuildFragments();
        }

        internal List<Decoration> BuildDecorations()
        {
            // Preview counterpart of BuildFragments. It computes or refreshes _balls, then
            // collects decorations for the sets, for the corner angles and for each segment's Core
            // and Markers.
            List<Decoration> dec = new List<Decoration>();

            if ((_balls == null) || _balls.Count == 0)
            {
                this.CalculateFragments(false);
            }
            else
            {
                this.RecalculateFragments(false);
            }

            if ((_balls == null) || _balls.Count == 0)
            {
                return dec;
            }

            // Set only when _balls is non-empty, so IsFinished stays false after a failed
            // calculation.
            _contentCalculated = true;
            
            if (App.Naming.DocumentHelper.cgE)
            {
                _doc.ApplyChanges(App.Naming.DocumentHelper.cge);
            }

            // dec is passed in, and the list returned by the call is not used here.
            App.Fragments.PathFragmentBuilder.BuildFragmentSets(this.Options, this._balusterPath, this._balusters, this._balls, this._applyFor, this._ignoreReverse, this._ignoreEnd, true, dec, this._doc, _resOwner, this._res1);

            var sDecisionColorParams = AppPaths.BG() + StringTable.GetString217();

            // Estimated fragment for checking interference
            var estimatedFragments = new List<Fragment3D>();

            // Building model geometry
            for (int i = 0; i < this._balusters.Count; i++)
            {
                if ((this._balusters[i].Graphics.a().B() == EdgeKind.EdgeKindValue.B) && (Math.Abs(this._balusters[i].Frame.cmh % 180) > 1e-5))
                {
                    // Uses the same qualification as CreateAngleFragments: the Graphics kind is B,
                    // cmh is not a multiple of 180, and the segment is not the last one on an open
                    // path.
                    if ((i != this._balls.Count - 1) || _ignoreEnd)
                    {
                        Fragment3D element = this._balls[i];

                        var location = LengthMath.B(this._balusters[i].Graphics.a().A());
                        var angle = this._balusters[i].Frame.cmh;
                        // The temporary fragment is loaded from the file formed by AppPaths.BG()
                        // plus GetString217. It is fixed to the coordinate system named
                        // GetString211 inside the ball and driven by the angle and location.
                        TFlex.Model.Model3D.LCS floatingLCS = FragmentOps.FindLcs(element, StringTable.GetString211());

                        // Create estimated fragment
                        var estimatedFragment = new Fragment3D(sDecisionColorParams, this._doc);
                        FragmentOps.A(estimatedFragment);
                        estimatedFragment.FixByFragmentLCS(StringTable.GetString212(), floatingLCS);
                        estimatedFragment.Regenerate(false);
                        FragmentConnection.A(this._doc, estimatedFragment, new List<FragmentConnection>() { CreateConnection(StringTable.GetString218(), angle), CreateConnection(StringTable.GetString219(), location) });
                        estimatedFragment.Regenerate(false);
                        var obj = this._balusters[i].Core().GetSettings().GetTint().cMT;
                        estimatedFragments.Add(estimatedFragment);
                        // Segments in the current selection are drawn in the selected colour.
                        dec.AddRange(CreateAngleDecorations(estimatedFragment, obj, location, angle, BendLineBuilder.ContainsIndex(i, this._applyFor)));
                    }
                    else
                    {
                        estimatedFragments.Add(null);
                    }
                }
                else
                {
                    estimatedFragments.Add(null);
                }
            }

            App.Naming.DocumentHelper.A(this._doc);

            // Building component model geometry
            for (int j = 0; j < this._balusters.Count; j++)
            {
                var item = this._balusters[j];
                // Each segment's Core decorations come before its Markers decorations, and both
                // use the segment's selection state.
                bool isSelected = BendLineBuilder.ContainsIndex(j, this._applyFor);

                // Balluster, spliter
                dec.AddRange(item.Core().CreateDecorations(false, isSelected, true));

                dec.AddRange(item.Markers().CreateDecorations(isSelected));
            }

            App.Naming.DocumentHelper.A(this._doc);
            return dec;
        }

        private static List<Decoration> CreateAngleDecorations(Fragment3D element, ParameterValue obj, double location, double angle, bool selectedMode)
        {
            // Any missing input gives an empty list, never null.
            var ret = new List<Decoration>();

            if (element == null)
            {
                return ret;
            }

            // Baluster start
            var point1 = ConnectorLookup.C(element, StringTable.GetString220());
            var point2 = ConnectorLookup.C(element, StringTable.GetString221());
            
            // Base point
            var basePoint = ConnectorLookup.C(element, StringTable.GetString222());

            // All three named connectors have to be found in the element; if any is missing,
            // nothing is drawn.
            if (point1 == null || point2 == null || basePoint == null)
            {
                return ret;
            }

            TFlex.Model.Model3D.Geometry.Point3D p1 = new TFlex.Model.Model3D.Geometry.Point3D(point1.Geometry.Point);
            TFlex.Model.Model3D.Geometry.Point3D p2 = new TFlex.Model.Model3D.Geometry.Point3D(point2.Geometry.Point);
            TFlex.Model.Model3D.Geometry.Point3D basePnt = new TFlex.Model.Model3D.Geometry.Point3D(basePoint.Geometry.Point);

            var exportData3D = new LcsFrame(element.TargetLCS);

            // Visualize selected items
            System.Drawing.Color objColor = BendConstants.aem;

            // Selected items use BendConstants.aeN instead of aem.
            if (selectedMode)
            {
                objColor = BendConstants.aeN;
            }

            DecorationStyle outObjParams = new DecorationStyle();
            outObjParams.A(false);
            outObjParams.A(objColor);

            // The corner decoration is built from the three points, the element's target
            // coordinate system, the location and the angle.
            var dec = new i.BentCornerDecoration(obj, exportData3D, p1, p2, basePnt, location, angle);
            ret.AddRange(dec.CreateColoredDecorations(outObjParams));
            return ret;
        }

        private void DrawConnectors(List<TFlex.Model.Model3D.LCS> points, ParameterValue kerbObj, bool selectedMode)
        {
            // Does nothing without points or without kerbObj. When selected, both the object
            // colour and the shadow colour change.
            if (points == null || points.Count == 0 || kerbObj == null)
            {
                return;
            }

            var objColor = BendConstants.aem;
            var shadowColor = BendConstants.aem;

            // Visualize selected items
            if (selectedMode)
            {
                objColor = BendConstants.aeN;
                shadowColor = BendConstants.aen;
            } 

            BendLineBuilder.BuildDecorations(points, kerbObj, this._doc, objColor, shadowColor);
        }

        private void RecalculateFragments(bool e)
        {
            // Works only on a complete earlier build: _balls is non-empty and its count matches
            // the segments.
            if (_balls == null || _balls.Count == 0 || _balusters == null || _balusters.Count != _balls.Count)
            {
                return;
            }

            // Parameters are pushed into the existing fragments first, then a partial regenerate
            // runs. Connector fragments are added after that, and the length parameters are
            // updated last.
            UpdateFragmentParameters();

            // Forced 3D geometry calculation
            _doc.Regenerate(new RegenerateOptions() { Full = false, Projections = false, UpdateAllLinks = false,
                                        UpdateProductStructures = false, UpdateBillOfMaterials = false,
                                        UpdateDrawingViews = false, UpdateSymbols = false, NotifyPlugins = false });
            App.Naming.DocumentHelper.A(this._doc);

            for (int i = 0; i < _balls.Count; i++)
            {
                // Adds only the connectors the segment's Core does not know yet, so repeated runs
                // do not duplicate fragments.
                AddConnectorFragments(_balls[i], _balusters[i].Core(), e);

                if (PumpEvents)
                {
                    TFlex.Application.DoEvents();
                    if (SkipRegeneration)
                    {
                        return;
                    }
                }
            }

            App.Naming.DocumentHelper.A(this._doc);

            // Update global parameters for parametric relations with element
            UpdateLengthParameters(e);
        }

        private void UpdateFragmentParameters()
        {
            // For each ball, BuildParameters replaces _enMulti and ApplyParameters then uses it on
            // that ball's target coordinate system, so the two calls must stay together.
            for (int i = 0; i < _balls.Count; i++)
            {
                Fragment3D element = _balls[i];

                LCS lcs = element.TargetLCS;

                // Defining pivot points for intensity calculations
                PostModel pivotStart = null;
                // The first and last segments get null neighbours here even on a closed path.
                if (i > 0)
                {
                    pivotStart = _balusters[i - 1];
                }

                PostModel pivotEnd = null;
                if (i < _balusters.Count - 1)
                {
                    pivotEnd = _balusters[i + 1];
                }

                // Update previous and next balluster parameters
                BuildParameters(_balusters[i], pivotStart, pivotEnd);

                // Create dependencies
                ApplyParameters(lcs);

                // CAD model
                element.Regenerate(App.Naming.DocumentHelper.cgd);

                // A cancel leaves only this loop. RecalculateFragments then continues with its
                // regenerate and checks the flag again later.
                if (PumpEvents)
                {
                    TFlex.Application.DoEvents();
                    if (SkipRegeneration)
                    {
                        break;
                    }
                }
            }
        }

        private void CalculateFragments(bool e)
        {
            // One entry per path item, with its coordinate system, start node, end node and curve
            // kind.
            Quad crd = CollectPoints();

            // Stops unless the number of path items equals the number of segments. For example, a
            // segment whose path yields two items makes the counts differ, and nothing is created.
            if (crd == null || crd.C() == 0 || _balusters == null || _balusters.Count != crd.C()) return;
            
            // Update previous next values
            for (int j = 0; j < crd.C(); j++)
            {
                // Baluster start and end points are currently stored in parameters
                this.SetOrientationReference(crd.a()[j], crd.B()[j], _balusters[j].Frame);
                
                // Set excessive length
                this.SetArcReference(_balusters[j].Path, _balusters[j].Frame);

                // Store support configuration for preview
                _balusters[j].Markers().GetParameters().D().A(_balusters[j].Frame.cNB.A());

                // Inform previous baluster of information got in current
                if (j > 0)
                {
                    // After the pass, segment k holds in cer, ceP and cep the cmJ, cNc and cND of
                    // segment k+1. Segment k's own values are computed earlier in the same
                    // iteration, so the copied values are current.
                    this.GetSegments()[j - 1].Frame.cer = this.GetSegments()[j].Frame.cmJ;
                    this.GetSegments()[j - 1].Frame.ceP = this.GetSegments()[j].Frame.cNc;
                    this.GetSegments()[j - 1].Frame.cep = this.GetSegments()[j].Frame.cND;
                }

                // Inform next baluster of information got in current
                if (j < GetSegmentCount() - 1)
                {
                    // Likewise, segment k holds in ceR, ceO and ceo the cmJ, cNc and cND of
                    // segment k-1. The first and last segments get nothing across the wrap.
                    this.GetSegments()[j + 1].Frame.ceR = this.GetSegments()[j].Frame.cmJ;
                    this.GetSegments()[j + 1].Frame.ceO = this.GetSegments()[j].Frame.cNc;
                    this.GetSegments()[j + 1].Frame.ceo = this.GetSegments()[j].Frame.cND;
                }
            }

            // Parameters are applied to each coordinate system before BuildFragmentsFromLcs
            // creates fragments from them below.
            for (int i = 0; i < crd.C(); i++)
            {
                LCS lcs = crd.A()[i];

                // Defining pivot points for intensity calculations
                PostModel pivotStart = null;
                if (i > 0)
                {
                    pivotStart = _balusters[i - 1];
                }

                PostModel pivotEnd = null;
                if (i < _balusters.Count - 1)
                {
                    pivotEnd = _balusters[i + 1];
                }

                // Update previous and next balluster parameters
                this.BuildParameters(_balusters[i], pivotStart, pivotEnd);

                // Create dependencies
                this.ApplyParameters(lcs);

                if (PumpEvents)
                {
                    TFlex.Application.DoEvents();
                    if (SkipRegeneration)
                    {
                        return;
                    }
                }
            }

            
            // One label per path item: kind A gives the mode-h label, kind B the mode-i label, and
            // any other kind GetString0().
            List<string> lengthMeasureModes = new List<string>();
            foreach (var item in crd.b())
            {
                switch (item)
                {
                    case CurveKind.A:
                        lengthMeasureModes.Add(BendLineBuilder.ResolveLabel(BendConstants.CheckMode.h, item));
                        break;
                    case CurveKind.B:
                        lengthMeasureModes.Add(BendLineBuilder.ResolveLabel(BendConstants.CheckMode.i, item));
                        break;
                    default:
                        lengthMeasureModes.Add(StringTable.GetString0());
                        break;
                }
            }

            // Create fragments
            _balls = BendLineBuilder.BuildFragmentsFromLcs(this._buildContext, this._doc, this._assemblyFolder, crd.A(), (List<NodeTransfer>)null, this._enMulti, lengthMeasureModes, e, true, BendKind.A);

            // Connector work needs exactly one fragment per segment.
            if (_balls == null || _balls.Count == 0 || _balusters == null || _balusters.Count != _balls.Count) return;

            App.Naming.DocumentHelper.A(this._doc);

            // Ending mesh calculation
            for (int i = 0; i < _balls.Count; i++)
            {
                Fragment3D element = _balls[i];

                ((Object3D)element).VisibleInScene = true;

                element.Regenerate(App.Naming.DocumentHelper.cgd);

                var balusterSetDecideByBallJointModeStart = false;
                var balusterSetDecideByBallJointModeEnd = false;

                // Joint checks run only when one of the segment's cut flags (cmj or cmK) has A()
                // equal to 1.
                if (_balusters[i].Frame.cmj.A() == 1 || _balusters[i].Frame.cmK.A() == 1)
                {
                    var nodeLeftIndex = -1;
                    var currentNodeIndex = i;
                    var nodeRightIndex = -1;

                    FragmentBuilder baseBaluster = null;
                    FragmentBuilder nodeLeftBaluster = null;
                    FragmentBuilder nodeRightBaluster = null;

                    baseBaluster = _balusters[i].Core();

                    // On a closed path, segment 0's left neighbour is the last segment and the
                    // last segment's right neighbour is segment 0. For example, with 3 segments
                    // and i = 0, the left index is 2.
                    if ((i == 0) && _ignoreEnd && (_balusters[i].Frame.cmj.A() == 1))
                    {
                        nodeLeftIndex = _balls.Count - 1;
                        nodeLeftBaluster = _balusters[nodeLeftIndex].Core();
                    }
                    else if ((i > 0) && (_balusters[i].Frame.cmj.A() == 1))
                    {
                        nodeLeftIndex = i - 1;
                        nodeLeftBaluster = _balusters[nodeLeftIndex].Core();
                    }

                    if ((i == _balls.Count - 1) && _ignoreEnd && (_balusters[i].Frame.cmK.A() == 1))
                    {
                        nodeRightIndex = 0;
                        nodeRightBaluster = _balusters[nodeRightIndex].Core();
                    }
                    else if ((i < _balls.Count - 1) && (_balusters[i].Frame.cmK.A() == 1))
                    {
                        nodeRightIndex = i + 1;
                        nodeRightBaluster = _balusters[nodeRightIndex].Core();
                    }

                    // A true result from HasCircleCurveEdge makes CreateConnectorFragments leave
                    // out the connector on that side.
                    if (nodeLeftBaluster != null && baseBaluster != null)
                    {
                        balusterSetDecideByBallJointModeStart = BendLineBuilder.HasCircleCurveEdge(nodeLeftBaluster, baseBaluster, this._balusterPath, nodeLeftIndex, currentNodeIndex, this._ignoreReverse, this._ignoreEnd);
                    }

                    if (nodeRightBaluster != null && baseBaluster != null)
                    {
                        balusterSetDecideByBallJointModeEnd = BendLineBuilder.HasCircleCurveEdge(baseBaluster, nodeRightBaluster, this._balusterPath, currentNodeIndex, nodeRightIndex, this._ignoreReverse, this._ignoreEnd);
                    }
                }

                // _buildContext is handed over, and the builder keeps it as its Options.
                this.CreateConnectorFragments(element, _balusters[i].Core(), e, _buildContext, balusterSetDecideByBallJointModeStart, balusterSetDecideByBallJointModeEnd);
                
                if (PumpEvents)
                {
                    TFlex.Application.DoEvents();
                    if (SkipRegeneration)
                    {
                        return;
                    }
                }
            }

            // UpdateRangeParameters follows and builds the profile paths, pairing only segments
            // that already have Core fragments.
            App.Naming.DocumentHelper.A(this._doc);

            // Update global parameters for parametric relations with element
            this.UpdateRangeParameters(e, _buildContext);
        }

        private void SetOrientationReference(TFlex.Model.Model3D.Node3D a, TFlex.Model.Model3D.Node3D b, ModelDocument oc)
        {
            // Forms an expression from the two node names placed between three string-table
            // pieces. BuildParameters later uses cmJ as the orientation expression.
            oc.cmJ = StringTable.GetString223() + a.Name + StringTable.GetString224() + b.Name + StringTable.GetString225();
        }

        private void SetArcReference(TFlex.Model.Model3D.Path3D p, ModelDocument oc)
        {
            // Only a path whose first edge in its first contour is a CircleCurve gets arc data;
            // other paths keep their previous values.
            if (p.Geometry.Contour == null || p.Geometry.Contour.Length <= 0
                || p.Geometry.Contour[0].Edges == null || p.Geometry.Contour[0].Edges.Length <= 0
                || !(p.Geometry.Contour[0].Edges[0].Curve is TFlex.Model.Model3D.Geometry.CircleCurve))
            {
                return;
            }

            bool doBeginChanges = true;

            // A change block is opened only when the document is not already changing, and only
            // that block is ended afterwards, so an outer change block stays open.
            if (!p.Document.IsChanging())
            {
                p.Document.BeginChanges(StringTable.GetString226());
                doBeginChanges = false;
            }

            int index = 1;
            Node3D n1 = null;
            Node3D n2 = null;

            // index starts at 1 and is updated by reference, together with the two nodes found.
            double distance = BendLineBuilder.MeasureArcWithNodes(p, ref index, ref n1, ref n2);

            if (!doBeginChanges)
            {
                p.Document.EndChanges();
            }

            if (n1 == null || n2 == null)
            {
                return;
            }

            // The arc distance, index and node expression are stored. BuildParameters uses cND
            // when it is set and cNc otherwise.
            oc.cNc = distance;
            oc.cNd = index;
            oc.cND = StringTable.GetString223() + n1.Name + StringTable.GetString224() + n2.Name + StringTable.GetString225();

            if (index != -1)
            {
                return;
            }

            // When the returned index is -1, the expression gets the GetString227 prefix.
            oc.cND = StringTable.GetString227() + oc.cND;
        }

        internal int CountFragments()
        {
            int matCount = 0;
            foreach (var e in _balusters)
            {
                // Sums each Core's count of valid operations over all segments.
                matCount += e.Core().CountValidOperations();
            }

            return matCount;
        }
        internal int CountSegmentLinks()
        {
            int matCount = 0;
            foreach (var e in _balusters)
            {
                // Sums FragmentCount across every Core.
                matCount += e.Core().FragmentCount;
            }

            return matCount;
        }
        internal int CountCircularSegments()
        {
            int matCount = 0;
            foreach (var e in _balusters)
            {
                // Counts segments whose Layout is an ArcEdge; a null Layout is not counted.
                var profile = e.Layout as ArcEdge;

                if (profile != null)
                {
                    matCount++;
                }
            }

            return matCount;
        }
        /// <summary>
        /// Determines if any segment is an arc
        /// </summary>
        /// <returns></returns>
        internal bool HasCircularSegments()
        {
            foreach (var e in _balusters)
            {
                if (e.Layout is ArcEdge)
                {
                    return true;
                }
            }

            return false;
        }

        internal void SetFragmentSaving(bool e)
        {
            // _balls must be non-null. Saving on stores fragments in BendConstants.adH, while
            // saving off gives GetString0() as the folder.
            for (int i = 0; i < _balls.Count; i++)
            {
                Fragment3D element = _balls[i];
                element.SaveFragmentToAssemblyFolder = e;
                element.FragmentFileFolder = e ? BendConstants.adH :  StringTable.GetString0();
                ((TFlex.Model.Model3D.Object3D)element).VisibleInScene = true;
                element.Regenerate(false);
            }

            foreach (var balus in _balusters)
            {
                // Each segment's Core and Markers receive the same saving mode.
                balus.Core().ApplyFragmentSettings(e);
                balus.Markers().ApplyAssemblySaveMode(e);
            }
        }

        /// <summary>
        /// Update length parameters
        /// </summary>
        private void UpdateLengthParameters(bool e)
        {
            // Needs matching, non-zero counts.
            if (_balusters.Count != _balls.Count || _balusters.Count == 0)
            {
                return;
            }

            // A single segment is processed alone: one length and no neighbours.
            if (_balusters.Count == 1)
            {
                var singleLengths = new List<double>();
                FillLengths(singleLengths, 0, -1, _balusters, _ignoreReverse, _ignoreEnd);
                BuildSegmentPaths(_balls[0], null, null, _balusters[0].Core(), 
                    null, null, _balusters[0].Frame, _balusters[0].Markers(), e, _balusterPath, 
                    singleLengths, 0, -1, _balusters.Count);

                return;
            }

            // The first call pairs segment 0 with segment 1 and, on a closed path, also with the
            // last segment. For 4 closed segments the index triples are (0,1,3), (1,2,0), (2,3,1)
            // and (3,0,2).
            var firstLengths = new List<double>();
            FillLengths(firstLengths, 0, 1, _balusters, _ignoreReverse, _ignoreEnd);

            if (_ignoreEnd)
            {
                BuildSegmentPaths(_balls[0], _balls[1], _balls.Last(), _balusters[0].Core(), 
                    _balusters[1].Core(), _balusters.Last().Core(), _balusters[0].Frame, _balusters[0].Markers(), e, 
                    _balusterPath, firstLengths, 0, 1, _balusters.Count);
            }
            else
            {
                BuildSegmentPaths(_balls[0], _balls[1], null, _balusters[0].Core(),
                    _balusters[1].Core(), null, _balusters[0].Frame, _balusters[0].Markers(), e,
                    _balusterPath, firstLengths, 0, 1, _balusters.Count);
            }

            // Middle segments pass the following segment in the second slot and the preceding one
            // in the third. FillLengths(i, i+1) gives two lengths.
            for (int i = 1; i < _balusters.Count - 1; i++)
            {
                var lengths = new List<double>();
                FillLengths(lengths, i, i + 1, _balusters, _ignoreReverse, _ignoreEnd);
                BuildSegmentPaths(_balls[i], _balls[i + 1], _balls[i - 1], _balusters[i].Core(), 
                    _balusters[i + 1].Core(), _balusters[i - 1].Core(), _balusters[i].Frame, _balusters[i].Markers(), e, 
                    _balusterPath, lengths, i, i + 1, _balusters.Count);
            }

            var lastLengths = new List<double>();

            if (_ignoreEnd)
            {
                // On a closed path, FillLengths(3, 0) with 4 segments gives [L3, L0] because the
                // range wraps past the end.
                FillLengths(lastLengths, _balls.Count - 1, 0, _balusters, _ignoreReverse, _ignoreEnd);
                BuildSegmentPaths(_balls.Last(), _balls.First(),
                    _balls[_balusters.Count - 2], _balusters.Last().Core(), _balusters.First().Core(), _balusters[_balusters.Count - 2].Core(),
                    _balusters.Last().Frame, _balusters.Last().Markers(), e, 
                    _balusterPath, lastLengths, _balls.Count - 1, 0, _balusters.Count);
            }
            else
            {
                // On an open path, the last segment has no following partner, so only its own
                // length is passed.
                FillLengths(lastLengths, _balls.Count - 1, -1, _balusters, _ignoreReverse, _ignoreEnd);
                BuildSegmentPaths(_balls.Last(), null,
                    _balls[_balusters.Count - 2], _balusters.Last().Core(), null, _balusters[_balusters.Count - 2].Core(),
                    _balusters.Last().Frame, _balusters.Last().Markers(), e,
                    _balusterPath, lastLengths, _balls.Count - 1, -1, _balusters.Count);
            }
        }

        private void UpdateRangeParameters(bool e, BuildContext p)
        {
            // Unlike UpdateLengthParameters, this calls the overload that does not reset the
            // Markers groups first, and it only pairs segments whose Core has fragments.
            if (_balusters.Count != _balls.Count)
            {
                return;
            }

            int firstNoneEmptyIndex = -1;
            int lastNoneEmptyIndex = -1;
            int neIndexStartPoint = -1;
            int neIndexEndPoint = -1;

            // Finds the first and last segments whose Core has fragments; if there are none,
            // nothing is built.
            for (int i = 0; i < _balusters.Count; i++)
            {
                if (_balusters[i].Core().FragmentCount > 0)
                {
                    firstNoneEmptyIndex = i;
                    break;
                }
            }

            for (int i = _balusters.Count - 1; i >= 0; i--)
            {
                if (_balusters[i].Core().FragmentCount > 0)
                {
                    lastNoneEmptyIndex = i;
                    break;
                }
            }

            if (firstNoneEmptyIndex == -1 || lastNoneEmptyIndex == -1 || lastNoneEmptyIndex < firstNoneEmptyIndex)
            {
                return;
            }

            var neIndexes = new List<double>();

            if (firstNoneEmptyIndex == lastNoneEmptyIndex)
            {
                // A lone non-empty segment on an open path gets only its own length and no
                // partner.
                if (!_ignoreEnd)
                {
                    this.FillLengths(neIndexes, firstNoneEmptyIndex, -1, this._balusters, this._ignoreReverse, this._ignoreEnd);
                    BuildSegmentPaths(_balls[firstNoneEmptyIndex], null, null, _balusters[firstNoneEmptyIndex].Core(),
                    null, null, _balusters[firstNoneEmptyIndex].Frame, _balusters[firstNoneEmptyIndex].Markers(), e,
                    _balusterPath, neIndexes, firstNoneEmptyIndex, -1, p, _ignoreReverse, _balusters.Count);

                    return;
                }

                // On a closed path it is paired with itself. With 4 segments and index 1,
                // FillLengths(1, 1) gives [L1, L2, L3, L0, L1].
                this.FillLengths(neIndexes, firstNoneEmptyIndex, firstNoneEmptyIndex, this._balusters, this._ignoreReverse, this._ignoreEnd);
                BuildSegmentPaths(_balls[firstNoneEmptyIndex], _balls[firstNoneEmptyIndex], 
                    null, _balusters[firstNoneEmptyIndex].Core(),
                    _balusters[firstNoneEmptyIndex].Core(), null, _balusters[firstNoneEmptyIndex].Frame, 
                    _balusters[firstNoneEmptyIndex].Markers(), e,
                    _balusterPath, neIndexes, firstNoneEmptyIndex, firstNoneEmptyIndex, p, _ignoreReverse, _balusters.Count);

                return;
            }

            for (int i = firstNoneEmptyIndex; i <= lastNoneEmptyIndex; i++)
            {
                Fragment3D pivotItem = null;
                Fragment3D secondPivotItem = null;
                FragmentBuilder pivotBaluster = null;
                FragmentBuilder secondPivotBaluster = null;

                // At the first non-empty segment of a closed path, the last non-empty one becomes
                // the third partner.
                if (i == firstNoneEmptyIndex)
                {
                    if (!_ignoreEnd)
                    {
                        secondPivotItem = null;
                        secondPivotBaluster = null;
                    }
                    else
                    {
                        secondPivotItem = _balls[lastNoneEmptyIndex];
                        secondPivotBaluster = _balusters[lastNoneEmptyIndex].Core();
                    }

                    if (!_ignoreEnd)
                    {
                        neIndexStartPoint = firstNoneEmptyIndex;
                    }
                }
                else if (i == lastNoneEmptyIndex)
                {
                    // At the last non-empty segment, a closed path pairs it with the first
                    // non-empty one, and an open path gives it no following partner.
                    if (!_ignoreEnd)
                    {
                        neIndexEndPoint = -1;
                        pivotItem = null;
                        pivotBaluster = null;
                    }
                    else
                    {
                        neIndexEndPoint = firstNoneEmptyIndex;
                        pivotItem = _balls[neIndexEndPoint];
                        pivotBaluster = _balusters[neIndexEndPoint].Core();
                    }
                }

                // From the second pass on, the previous i replaces the third partner. In the open
                // case, at the first index, the segment itself is used.
                if (neIndexStartPoint != -1)
                {
                    secondPivotItem = _balls[neIndexStartPoint];
                    secondPivotBaluster = _balusters[neIndexStartPoint].Core();
                }

                neIndexStartPoint = i;

                // Segment 0, or a segment whose preceding partner is not in special connector
                // mode, searches forward for the next segment that has fragments and is either the
                // last one or not special. neIndexEndPoint keeps its earlier value when the scan
                // finds none.
                if (neIndexStartPoint == 0 || (secondPivotBaluster != null && !BendLineBuilder.IsSpecialConnectorMode(secondPivotBaluster.GetSettings().GetFrame().d(), secondPivotBaluster.GetSettings().GetFrame().D(), secondPivotBaluster.GetSettings().GetLegend().aYa)))
                {
                    for (int j = i + 1; j <= lastNoneEmptyIndex; j++)
                    {
                        if (_balusters[j].Core().FragmentCount > 0)
                        {
                            if ((j == lastNoneEmptyIndex) || !BendLineBuilder.IsSpecialConnectorMode(_balusters[j].Core().GetSettings().GetFrame().d(), _balusters[j].Core().GetSettings().GetFrame().D(), _balusters[j].Core().GetSettings().GetLegend().aYa))
                            {
                                neIndexEndPoint = j;
                                pivotItem = _balls[neIndexEndPoint];
                                pivotBaluster = _balusters[neIndexEndPoint].Core();
                                break;
                            }
                        }
                    }

                    // The lengths cover the span from i to the chosen end, wrapping past the end
                    // of the list when the path is closed.
                    this.FillLengths(neIndexes, i, neIndexEndPoint, this._balusters, this._ignoreReverse, this._ignoreEnd);
                    BuildSegmentPaths(_balls[i], pivotItem, secondPivotItem,
                    _balusters[i].Core(), pivotBaluster, secondPivotBaluster,
                    _balusters[i].Frame, _balusters[i].Markers(), e,
                    _balusterPath, neIndexes, i, neIndexEndPoint, p, _ignoreReverse, _balusters.Count);
                }
            }
        }

        private double GetSegmentLength(int index)
        {
            // Side length minus flange offset, both taken from the segment's Core settings. For
            // example, 1200 and 50 give 1150.
            var settings = _balusters[index].Core().GetSettings();

            return BendLineBuilder.ComputeSideLength(
                        settings.GetFrame().A(),
                        settings.GetFrame().B(),
                        settings.GetLabel(),
                        settings.GetLegend(),
                        settings.GetLegend().aYC)
                  -
                    BendLineBuilder.ComputeFlangeOffset(
                        settings.GetFrame().D(),
                        settings.GetFrame().d(),
                        settings.GetLabel(),
                        settings.GetLegend());
        }

        private void FillLengths(List<double> neIndexes, int x, int y, List<PostModel> balColl, bool startPoint, bool endPoint)
        {
            // The list is cleared first, so stale entries never survive a call.
            neIndexes.Clear();

            // (-1, -1) gives an empty list. A single -1 gives only the other segment's length.
            if (x == -1 && y == -1)
            {
                return;
            }

            if (x == -1)
            {
                neIndexes.Add(GetSegmentLength(y));

                return;

            }

            if (y == -1)
            {
                neIndexes.Add(GetSegmentLength(x));

                return;
            }

            var innerY = y;

            // On a closed path with y ≤ x, the range runs to the end of the list and then wraps.
            // With 5 segments, (3, 1) gives [L3, L4, L0, L1].
            if ((endPoint) && (y <= x))
            {
                innerY = balColl.Count - 1;
            }

            // On an open path or with y > x, this gives x through y. For example, (1, 3) gives
            // [L1, L2, L3].
            for (int i = x; i <= innerY; i++)
            {
                neIndexes.Add(GetSegmentLength(i));
            }

            // Start start and end point calculation if railin is closed
            if (!endPoint || y > x)
            {
                return;
            }

            for (int i = 0; i <= y; i++)
            {
                neIndexes.Add(GetSegmentLength(i));
            }
        }

        /// <summary>
        /// Uses the same pairing as UpdateLengthParameters, but every call gets the single-entry
        /// list [0] instead of real lengths, and the overload with explicit context is used.
        /// </summary>
        private void UpdateAllParameters(bool e, bool f)
        {
            if (_balusters.Count != _balls.Count)
            {
                return;
            }

            var parambleNeIndexes = new List<double>(1);
            parambleNeIndexes.Add(0);

            if (_balusters.Count == 1)
            {
                BuildSegmentPaths(_balls[0], null, null, _balusters[0].Core(),
                null, null, _balusters[0].Frame, _balusters[0].Markers(), e,
                _balusterPath, parambleNeIndexes, 0, -1, _buildContext, _ignoreReverse, _balusters.Count);

                return;
            }

            if (_ignoreEnd)
            {
                BuildSegmentPaths(_balls[0], _balls[1], _balls.Last(), _balusters[0].Core(),
                    _balusters[1].Core(), _balusters.Last().Core(), _balusters[0].Frame, _balusters[0].Markers(), e,
                    _balusterPath, parambleNeIndexes, 0, 1, _buildContext, _ignoreReverse, _balusters.Count);
            }
            else
            {
                BuildSegmentPaths(_balls[0], _balls[1], null, _balusters[0].Core(),
                    _balusters[1].Core(), null, _balusters[0].Frame, _balusters[0].Markers(), e,
                    _balusterPath, parambleNeIndexes, 0, 1, _buildContext, _ignoreReverse, _balusters.Count);
            }

            for (int i = 1; i < _balusters.Count - 1; i++)
            {
                BuildSegmentPaths(_balls[i], _balls[i + 1], _balls[i - 1], _balusters[i].Core(),
                    _balusters[i + 1].Core(), _balusters[i - 1].Core(), _balusters[i].Frame, _balusters[i].Markers(), e,
                    _balusterPath, parambleNeIndexes, i, i + 1, _buildContext, _ignoreReverse, _balusters.Count);
            }

            if (_ignoreEnd)
            {
                BuildSegmentPaths(_balls.Last(), _balls.First(),
                    _balls[_balusters.Count - 2], _balusters.Last().Core(), _balusters.First().Core(), _balusters[_balusters.Count - 2].Core(),
                    _balusters.Last().Frame, _balusters.Last().Markers(), e,
                    _balusterPath, parambleNeIndexes, _balls.Count - 1, 0, _buildContext, _ignoreReverse, _balusters.Count);
            }
            else
            {
                BuildSegmentPaths(_balls.Last(), null,
                    _balls[_balusters.Count - 2], _balusters.Last().Core(), null, _balusters[_balusters.Count - 2].Core(),
                    _balusters.Last().Frame, _balusters.Last().Markers(), e,
                    _balusterPath, parambleNeIndexes, _balls.Count - 1, -1, _buildContext, _ignoreReverse, _balusters.Count);
            }
        }


        private void CreateConnectorFragments(
            Fragment3D e, FragmentBuilder builder, bool b, BuildContext ti, bool stepParallelStart, bool stepParallelEnd)
        {
            // The builder keeps ti as its Options.
            builder.Options = ti;

            var lcsCpl = new List<TFlex.Model.Model3D.LCS>();

            // Gathers the ball's coordinate systems for each name in BendConstants.ads. The end
            // connector (adS) or start connector (adq) is left out when the matching joint flag is
            // set.
            foreach (var item in BendConstants.ads)
            {
                if ((item == BendConstants.adS) && stepParallelEnd)
                {
                    continue;
                }
                if ((item == BendConstants.adq) && stepParallelStart)
                {
                    continue;
                }
                var balusterPointsLcs = ConnectorLookup.a(e, item);

                if (balusterPointsLcs != null)
                {
                    lcsCpl.AddRange(balusterPointsLcs);
                    // The looked-up list is cleared only after its items have been copied.
                    balusterPointsLcs.Clear();
                }
            }

            foreach (TFlex.Model.Model3D.LCS lcs in lcsCpl)
            {
                // Each coordinate system gets the builder's own settings as values before it is
                // registered with TryAddPoint.
                var params2SetColl = FragmentBuilder.a(builder.GetSettings()).ToList();

                BendLineBuilder.ApplyConnectorValues(lcs, params2SetColl);

                builder.TryAddPoint(lcs.Geometry.Origin, lcs);
            }

            var profileMatColl = new List<string>();
            // Every fragment gets the same label: the mode label, or the legend's aYB when the
            // legend kind is BendKind.B.
            string sTmp = BendLineBuilder.ResolveLabel(builder.GetSettings().GetMode(), CurveKind.A);

            if (builder.GetSettings().GetLegend().aYa == BendKind.B)
            {
                sTmp = builder.GetSettings().GetLegend().aYB;
            }

            for (int i = 0; i < lcsCpl.Count; i++)
            {
                profileMatColl.Add(sTmp);
            }

            // The builder's fragments are replaced here, not extended.
            builder.Fragments = BendLineBuilder.BuildFragmentsFromLcs(this._buildContext, this._doc, this._assemblyFolder, lcsCpl, (List<NodeTransfer>)null, this._enMulti, profileMatColl, b, true, builder.GetSettings().GetLegend().aYa);
        }


        /// <summary>
        /// An incremental version of CreateConnectorFragments. It skips connectors the builder
        /// already has, applies no settings values, and appends new fragments instead of replacing
        /// them.
        /// </summary>
        private void AddConnectorFragments(Fragment3D e, FragmentBuilder builder, bool b)
        {
            var lcsCpl = new List<TFlex.Model.Model3D.LCS>();


            foreach (var item in BendConstants.ads)
            {
                var balusterPointsLcs = ConnectorLookup.a(e, item);

                if (balusterPointsLcs != null)
                {
                    lcsCpl.AddRange(balusterPointsLcs);
                    balusterPointsLcs.Clear();
                }
            }

            // Clear
            var trimmedLs = new List<TFlex.Model.Model3D.LCS>();

            foreach (TFlex.Model.Model3D.LCS lcs in lcsCpl)
            {
                bool isIn = false;

                foreach (Tm item in builder.Points)
                {
                    // Connectors are matched by ObjectId against the builder's stored points.
                    if (lcs.ObjectId == item.A()) 
                    {
                        isIn = true;
                        break;
                    }
                }
                
                if (!isIn)
                {
                    builder.TryAddPoint(lcs.Geometry.Origin, lcs);
                    trimmedLs.Add(lcs);
                }
            }

            // If nothing is new, no fragments are built.
            if (trimmedLs.Count <= 0)
            {
                return;
            }

            // Array of length measure modes
            var profileMatColl = new List<string>();
            string sTmp = BendLineBuilder.ResolveLabel(builder.GetSettings().GetMode(), CurveKind.A);

            if (builder.GetSettings().GetLegend().aYa == BendKind.B)
            {
                sTmp = builder.GetSettings().GetLegend().aYB;
            }

            for (int i = 0; i < trimmedLs.Count; i++)
            {
                profileMatColl.Add(sTmp);
            }

            builder.Fragments.AddRange(BendLineBuilder.BuildFragmentsFromLcs(this._buildContext, this._doc, this._assemblyFolder, trimmedLs, (List<NodeTransfer>)null, this._enMulti, profileMatColl, b, true, builder.GetSettings().GetLegend().aYa));
        }

        private Quad CollectPoints()
        {
            var lcsCpl = new List<TFlex.Model.Model3D.LCS>();
            var startPnts = new List<TFlex.Model.Model3D.Node3D>();
            var endPnts = new List<TFlex.Model.Model3D.Node3D>();
            var lenModeColl = new List<CurveKind>();

            for (int i = 0; i < _balusters.Count; i++)
            {
                // Each segment's path is wrapped in a BendConstraint, with the same path passed
                // twice. Every item it yields adds one entry to all four lists, so the lists
                // always have equal length.
                foreach (var bkn in ConnectorFragmentBuilder.CreateSegmentItems(new BendConstraint(_balusters[i].Path, this._doc, _balusters[i].Path), this._doc))
                {
                    // Set reference points
                    lcsCpl.Add(bkn.A());
                    startPnts.Add(bkn.a());
                    endPnts.Add(bkn.B());
                    lenModeColl.Add(bkn.b());
                }
            }

            return new Quad(lcsCpl, startPnts, endPnts, lenModeColl);
        }

        private void ApplyParameters(TFlex.Model.Model3D.LCS lcs)
        {
            // Applies whatever _enMulti holds, which is the list from the latest BuildParameters
            // call.
            BendLineBuilder.ApplyConnectorValues(lcs, this._enMulti);
        }

        /// <summary>
        /// Creates a named connection holding a numeric value.
        /// </summary>
        private static FragmentConnection CreateConnection(string name, double value)
        {
            var connection = new FragmentConnection(name);
            connection.A(value);
            return connection;
        }

        public void BuildParameters(PostModel current, PostModel prev, PostModel next)
        {
            // _enMulti is replaced rather than cleared, so a list obtained earlier keeps its old
            // contents.
            _enMulti = new List<FragmentConnection>();

            // Ball start x
            FragmentConnection im = new FragmentConnection(StringTable.GetString228());

            // For each of the four ball positions, a non-empty expression wins and the stored
            // number is used otherwise. Start x uses ceo or ceO, and start z uses cep or ceP.
            if (string.IsNullOrEmpty(current.Frame.ceo))
            {
                im.A(current.Frame.ceO);
            }
            else
            {
                im.SetExpression(current.Frame.ceo);
            }

            _enMulti.Add(im);

            // Ball start z
            FragmentConnection im1 = new FragmentConnection(StringTable.GetString229());

            if (string.IsNullOrEmpty(current.Frame.cep))
            {
                im1.A(current.Frame.ceP); 
            }
            else
            {
                im1.SetExpression(current.Frame.cep);
            }

            _enMulti.Add(im1);

            // Ball end x
            FragmentConnection im3 = new FragmentConnection(StringTable.GetString230());

            // End x uses ceR or else ceQ, and end z uses cer or else ceq.
            if (!string.IsNullOrEmpty(current.Frame.ceR))
            {
                im3.SetExpression(current.Frame.ceR);
            }
            else
            {
                im3.A(current.Frame.ceQ);
            }
            
            _enMulti.Add(im3);

            // Ball end z
            FragmentConnection im4 = new FragmentConnection(StringTable.GetString231());

            if (!string.IsNullOrEmpty(current.Frame.cer))
            {
                im4.SetExpression(current.Frame.cer);
            }
            else
            {
                im4.A(current.Frame.ceq);
            }

            _enMulti.Add(im4);

            // Ball start x constant
            FragmentConnection im12 = new FragmentConnection(StringTable.GetString232());
            im12.A(1d);

            // The constant is 1 unless cNC.A() truncated to int is -1, in which case 0 is passed.
            if ((int)current.Frame.cNC.A() == -1)
            {
                im12.A(0d);
            }

            _enMulti.Add(im12);

            // Ball end x constant
            FragmentConnection im13 = new FragmentConnection(StringTable.GetString233());
            im13.A(1d);

            if ((int)current.Frame.cNb.A() == -1)
            {
                im13.A(0d);
            }

            _enMulti.Add(im13);

            // Ball start x offset
            _enMulti.Add(CreateConnection(StringTable.GetString234(), (int)current.Frame.cNC.A() != -1 ? (int)current.Frame.cNC.A() : 0d));

            // Ball end x offset2
            _enMulti.Add(CreateConnection(StringTable.GetString235(), (int)current.Frame.cNb.A() != -1 ? (int)current.Frame.cNb.A() : 0d));

            // Previous start x
            _enMulti.Add(CreateConnection(StringTable.GetString236(), current.Frame.ceS));

            // Previous start z
            _enMulti.Add(CreateConnection(StringTable.GetString237(), current.Frame.ces));

            // Previous angle
            _enMulti.Add(CreateConnection(StringTable.GetString238(), current.Frame.cmH));

            // Previous length
            _enMulti.Add(CreateConnection(StringTable.GetString239(), current.Frame.cmh));

            // Next start x
            _enMulti.Add(CreateConnection(StringTable.GetString240(), current.Frame.ceT));

            // Next start z
            _enMulti.Add(CreateConnection(StringTable.GetString241(), current.Frame.cet));

            // Baluster end x
            FragmentConnection im2 = new FragmentConnection(StringTable.GetString242());

            if (string.IsNullOrEmpty(current.Frame.cND))
            {
                im2.A(current.Frame.cNc);
            }
            else
            {
                im2.SetExpression(current.Frame.cND);
            }

            _enMulti.Add(im2);

            // Baluster orientation
            FragmentConnection im11 = new FragmentConnection(StringTable.GetString243());

            if (string.IsNullOrEmpty(current.Frame.cmJ))
            {
                im11.A(current.Frame.cme);
            }
            else
            {
                im11.SetExpression(current.Frame.cmJ);
            }

            _enMulti.Add(im11);

            // Four further lists (Markers/Core, frame/profile, Core settings, and neighbour data)
            // are merged into _enMulti in that order. Each list is cleared after merging.
            List<FragmentConnection> params2AddItem1 = FragmentBuilder.A(current.Markers().GetParameters(), current.Core().GetSettings());
            FragmentConnectionMerger.Merge(_enMulti, params2AddItem1);
            params2AddItem1.Clear();

            List<FragmentConnection> params2AddItem2a = CreateParameters(current.Frame, current.Graphics, current.Core().GetSettings().GetTint().cMT);
            FragmentConnectionMerger.Merge(_enMulti, params2AddItem2a);
            params2AddItem2a.Clear();
            List<FragmentConnection> params2AddItem2b = FragmentBuilder.A(current.Core().GetSettings(), true, false, StringTable.GetString0());
            FragmentConnectionMerger.Merge(_enMulti, params2AddItem2b);
            params2AddItem2b.Clear();
            List<FragmentConnection> params2AddItem2 = FragmentBuilder.A(current, prev, next);
            FragmentConnectionMerger.Merge(_enMulti, params2AddItem2);
            params2AddItem2.Clear();
        }
        internal static List<FragmentConnection> CreateParameters(ModelDocument mat, DialogOptions pf, ParameterValue jx)
        {
            // Three independent sections cover frame values, profile options and the tint value,
            // and each is skipped when its argument is null.
            List<FragmentConnection> clnPrm = new List<FragmentConnection>();

            if (mat != null)
            {
                // Length measurement method 
                clnPrm.Add(CreateConnection(StringTable.GetString244(), mat.cmh));
                clnPrm.Add(CreateConnection(StringTable.GetString245(), mat.cmH));
                clnPrm.Add(CreateConnection(StringTable.GetString246(), mat.cmi));
                clnPrm.Add(CreateConnection(StringTable.GetString247(), mat.cmI));
                clnPrm.Add(CreateConnection(StringTable.GetString248(), mat.C()));
                clnPrm.Add(CreateConnection(StringTable.GetString249(), mat.c()));

                // When cmH is 180 (within 1e-5), cmf is non-zero and cmG is zero, cmf is passed
                // instead of cmG. For example, cmH = 180, cmf = 5 and cmG = 0 gives 5.
                if ((Math.Abs(mat.cmH - 180) < 1e-5) && (Math.Abs(mat.cmf) > 1e-5) && (Math.Abs(mat.cmG) < 1e-5))
                {
                    clnPrm.Add(CreateConnection(StringTable.GetString250(), mat.cmf));
                }
                else
                {
                    clnPrm.Add(CreateConnection(StringTable.GetString250(), mat.cmG));
                }

                // The same rule applies on the other side: when cmh is a multiple of 180, cmf is
                // non-zero and cmg is zero, cmf is used.
                if ((Math.Abs(mat.cmh % 180) < 1e-5) && (Math.Abs(mat.cmf) > 1e-5) && (Math.Abs(mat.cmg) < 1e-5))
                {
                    clnPrm.Add(CreateConnection(StringTable.GetString251(), mat.cmf));
                }
                else
                {
                    clnPrm.Add(CreateConnection(StringTable.GetString251(), mat.cmg));
                }

                clnPrm.Add(CreateConnection(StringTable.GetString159(), mat.cmf));
                // Footplate length
                FragmentConnection im1 = new FragmentConnection(StringTable.GetString252());
                im1.A(mat.ceZ);

                FragmentConnection im5 = new FragmentConnection(StringTable.GetString253());

                // im5 starts from D(). When both cez and cFA are positive it is scaled. For
                // example, D() = 100, cez = 3 and cFA = 4 give 75.
                im5.A(mat.D());

                if ((mat.cez > 0) && (mat.cFA > 0))
                {
                    im5.A(mat.D() * mat.cez / mat.cFA);
                }
                // Defining lengths, width, angle of turn and lower channel depending on the number of supports
                // On one support
                if (mat.c() == 1)
                {
                    im5.A(mat.d() + mat.cmy);
                    im1.A(mat.ceY + mat.ceW);
                    if ((mat.cez > 0) && (mat.cFA > 0))
                    {
                        im5.A((mat.d() + mat.cmy) * mat.cez / mat.cFA);
                    }

                    if (mat.A() == BendConstants.SelectionState.B && mat.cmj.A() == 1)
                    {
                        im5.A(mat.D() + mat.cmy);
                        im1.A(mat.ceZ + mat.ceW);
                        if ((mat.cez > 0) && (mat.cFA > 0))
                        {
                            im5.A((mat.D() + mat.cmy) * mat.cez / mat.cFA);
                        }
                    }
                    if (mat.A() != BendConstants.SelectionState.B && mat.cmj.A() == 1 && mat.cmK.A() == 1)
                    {
                        im5.A((mat.cmF * 0.5) + mat.cmy);
                        im1.A((mat.cex * 0.5) + mat.ceW);
                        if ((mat.cez > 0) && (mat.cFA > 0))
                        {
                            im5.A(((mat.cmF * 0.5) + mat.cmy) * mat.cez / mat.cFA);
                        }
                    }
                }
                else if (mat.C() == 1)
                {
                    // When c() is not 1 but C() is 1, both values get 0.
                    im5.A(0d);
                    im1.A(0d);
                }
                clnPrm.Add(im5);
                // Addding lengths and width of rails
                clnPrm.Add(im1);
                // Footplate width
                FragmentConnection im2 = new FragmentConnection(StringTable.GetString254());
                im2.A(mat.ceY + mat.ceW);
                // The left-side values (im2, im6) get 0 when cmj.A() is 1, and the right-side
                // values (im3, im7) get 0 when cmK.A() is 1.
                if (mat.cmj.A() == 1)
                {
                    im2.A(0d);
                }
                clnPrm.Add(im2);
                // Downstream
                FragmentConnection im6 = new FragmentConnection(StringTable.GetString255());
                im6.A(mat.d() + mat.cmy);

                if ((mat.cez > 0) && (mat.cFA > 0))
                {
                    im6.A((mat.d() + mat.cmy) * mat.cez / mat.cFA);
                }
                if (mat.cmj.A() == 1)
                {
                    im6.A(0d);
                }
                clnPrm.Add(im6);
                // Highway length right
                FragmentConnection im3 = new FragmentConnection(StringTable.GetString256());
                im3.A(mat.cey + mat.cew);
                if (mat.cmK.A() == 1)
                {
                    im3.A(0d);
                }
                clnPrm.Add(im3);

                // Downstream
                FragmentConnection im7 = new FragmentConnection(StringTable.GetString257());
                im7.A(mat.E() + mat.cmZ);
                if ((mat.cez > 0) && (mat.cFA > 0))
                {
                    im7.A((mat.E() + mat.cmZ) * mat.cez / mat.cFA);
                }

                if (mat.cmK.A() == 1)
                {
                    im7.A(0d);
                }
                clnPrm.Add(im7);

                // Availability of left cutting
                clnPrm.Add(CreateConnection(StringTable.GetString181(), mat.cmj.A()));
                // Availability of right cutting
                clnPrm.Add(CreateConnection(StringTable.GetString182(), mat.cmK.A()));
                // Cutting direction on the left
                clnPrm.Add(CreateConnection(StringTable.GetString258(), mat.cmj.C()));
                // Cutting direction on the right
                clnPrm.Add(CreateConnection(StringTable.GetString259(), mat.cmK.B()));
            }

            if (pf != null)
            {
                // Profile letters
                clnPrm.Add(CreateConnection(StringTable.GetString260(), pf.startFlag));
                clnPrm.Add(CreateConnection(StringTable.GetString261(), pf.endFlag));
                // Save original profile positions
                FragmentConnection im21 = new FragmentConnection(StringTable.GetString262());
                // The start text is copied as is, unless it equals GetString263 while cmG or cmf
                // is non-zero or cmH is a multiple of 180. In that case GetString264 is used.
                im21.B(pf.A().GetText());
                if (mat != null)
                {
                    if ((Math.Abs(mat.cmG) > 1e-5) || (Math.Abs(mat.cmf) > 1e-5) || (Math.Abs(mat.cmH % 180) < 1e-5))
                    {
                        if (pf.A().GetText() == StringTable.GetString263())
                        {
                            im21.B(StringTable.GetString264());
                        }
                    }
                }

                clnPrm.Add(im21);

                FragmentConnection im211 = new FragmentConnection(StringTable.GetString265());
                // The end text follows the same rule using cmg and cmh.
                im211.B(pf.a().GetText());
                if (mat != null)
                {
                    if ((Math.Abs(mat.cmg) > 1e-5) || (Math.Abs(mat.cmf) > 1e-5) || (Math.Abs(mat.cmh % 180) < 1e-5))
                    {
                        if (pf.a().GetText() == StringTable.GetString263())
                        {
                            im211.B(StringTable.GetString264());
                        }
                    }
                }

                clnPrm.Add(im211);

                // Four numeric profile values are converted with LengthMath.B.
                clnPrm.Add(CreateConnection(StringTable.GetString266(), LengthMath.B(pf.A().a())));
                clnPrm.Add(CreateConnection(StringTable.GetString267(), LengthMath.B(pf.a().a())));
                clnPrm.Add(CreateConnection(StringTable.GetString268(), LengthMath.B(pf.A().A())));
                clnPrm.Add(CreateConnection(StringTable.GetString269(), LengthMath.B(pf.a().A())));
            }

            if (jx != null)
            {
                // Profile name
                FragmentConnection nameIm = new FragmentConnection(StringTable.GetString116());
                // Name and type go in as text; the variables fetched under GetString118 are added
                // unchanged.
                nameIm.B(jx.GetIdText());
                clnPrm.Add(nameIm);
                // Profile type
                FragmentConnection typeIm = new FragmentConnection(StringTable.GetString117());
                typeIm.B(jx.K());
                clnPrm.Add(typeIm);

                var driM = jx.GetVariables(StringTable.GetString118());

                clnPrm.AddRange(driM);
            }
            return clnPrm;
        }

        /// <summary>
        /// Clear balusters parameters
        /// </summary>
        public void ClearParameters()
        {
            // Afterwards _enMulti is non-null and empty, whatever state it was in before.
            if (_enMulti == null)
            {
                _enMulti = new List<FragmentConnection>();
            }

            _enMulti.Clear();
        }

        /// <summary>
        /// Invert direction
        /// </summary>
        internal void ReverseDirection()
        {
            // Over ignore reverse flag
            _ignoreReverse = !_ignoreReverse;

            // Recalculate models to get correct value of end point
            this.ResetSegments();

            // Invert contour
            this.ApplyDirection();

            // Reversing the list after ApplyDirection makes index 0 the former last segment.
            this.ReverseSegments();

            // Each segment's ends are swapped and its start and end flags are recomputed for its
            // new position. For 3 open segments, new index 0 gets startFlag 1 and index 2 gets
            // endFlag 1.
            for (int index = 0; index < _balusters.Count; index++)
            {
                this.SwapGraphics(index, _balusters.Count, _ignoreEnd);
                this.SwapFrame(index, _balusters.Count, _ignoreEnd);
                SetEndFlags(_balusters[index].Graphics, index, _balusters.Count, _ignoreEnd);
                _balusters[index].Index(_ignoreReverse ? -1 : 1);
            }

            // Angles are recomputed because every segment now has different neighbours.
            this.UpdateAngles(_balusters);
            BendLineBuilder.ApplyStepLayout(_balusters);

            // The hook runs only when a source element is stored.
            if (_originalElement == null)
            {
                return;
            }

            BendLineBuilder.ReservedHook(_originalElement);
        }

        /// <summary>
        /// Revert baluser order
        /// </summary>
        private void ReverseSegments()
        {
            if (_balusters == null || _balusters.Count == 0)
            {
                return;
            }

            // Reverses the list in place.
            _balusters.Reverse();
        }

        private void SwapGraphics(int index, int count, bool closed)
        {
            // count and closed are not used; only the segment's own ends are swapped.
            SwapEnds(_balusters[index].Graphics);
        }
        private void SwapFrame(int index, int count, bool closed)
        {
            SwapEnds(_balusters[index].Frame);
        }

        private static void SwapEnds(DialogOptions pf)
        {
            // Exchanges the left and right edge kinds and the start and end flags.
            if (pf == null)
            {
                return;
            }

            EdgeKind val = pf.A();
            pf.SetLeft(pf.a());
            pf.SetRight(val);

            int val2 = pf.endFlag;
            pf.endFlag = pf.startFlag;
            pf.startFlag = val2;
        }

        private static void SwapEnds(ModelDocument mt)
        {
            if (mt == null)
            {
                return;
            }

            // cmj/cmK and cNC/cNb are exchanged directly. The other value pairs are moved through
            // the paired getter and setter calls in between.
            var value = mt.cmj;

            mt.cmj = mt.cmK;

            mt.cmK = value;

            double val = mt.e();

            mt.b(mt.F());

            mt.C(val);

            double val2 = mt.d();

            mt.a(mt.E());

            mt.B(val2);

            var sVal = mt.b();

            mt.B(mt.B());

            mt.a(sVal);

            var asVal = mt.cNC;
            mt.cNC = mt.cNb;
            mt.cNb = asVal;
        }

        /// <summary>
        /// Generate balusters from contour
        /// </summary>
        private void RebuildSegments()
        {
            // Nothing is rebuilt without a path that has segments.
            if (_balusterPath == null || _balusterPath.Path3DSegments == null || _balusterPath.Path3DSegments.Count() == 0)
            {
                return;
            }

            // Descsribe calculation points
            this.ResetSegments();

            // clenup model geometry
            this.ClearLinkState();
            
            // The list is put back into path order for the rebuild, and it is reversed again at
            // the end.
            if (_ignoreReverse)
            {
                this.ReverseSegments();
            }

            // Required number of balusters
            List<CurveSegment> barusterParams = BendLineBuilder.GetPathEdges(_balusterPath, false);

            // Set dependent parameters
            if (barusterParams.Count > _balusters.Count)
            {
                // Clean up model
                for (int i = 0; i < _balusters.Count; i++)
                {
                    // Existing segments are reused in order. Each loses its path, takes edge i as
                    // its layout and is relabelled with i + 1, so the third segment ends with 3.
                    TFlex.Model.Model3D.Path3D contr = null;
                    CurveSegment im = barusterParams[i];

                    _balusters[i].Path = contr;
                    _balusters[i].Layout = im;
                    _balusters[i].Label(Resources2.em() + StringTable.GetString3() + (i + 1).ToString());

                    SetEndFlags(_balusters[i].Graphics, i, barusterParams.Count, _ignoreEnd);
                    _balusters[i].Core().GetSettings().GetTint().e();
                    _balusters[i].Core().GetSettings().GetLabel().o();
                    _balusters[i].Markers().GetParameters().c().v();

                    _balusters[i].Release();
                    _balusters[i].Bind();
                }

                // New segments copy the last existing segment, or the template when the list is
                // empty.
                var prevBaluster = _balusterTemplate;

                if (GetSegmentCount() > 0)
                {
                    prevBaluster = _balusters.Last();
                }

                for (int i = _balusters.Count; i < barusterParams.Count; i++)
                {
                    TFlex.Model.Model3D.Path3D contr = null;
                    CurveSegment im = barusterParams[i];

                    // A new Core builder copies prevBaluster's Core. Its connector builder and
                    // frame are cloned from prevBaluster and linked to the new builder's settings.
                    FragmentBuilder bc = new FragmentBuilder(this._doc);
                    bc.GetSettings().IsEnabled = true;
                    bc.A(prevBaluster.Core());

                    ConnectorFragmentBuilder lo = new ConnectorFragmentBuilder(this._doc);
                    lo.GetParameters().cLL = bc.GetSettings();
                    lo.GetParameters().cLl = bc.GetSettings();
                    lo.GetParameters().d().ccs = false;

                    lo.LoadSettingsFrom(prevBaluster.Markers());

                    ModelDocument mt = new ModelDocument();
                    mt.A(prevBaluster.Frame);

                    lo.GetParameters().A(mt);
                    mt.A(bc.GetSettings());

                    lo.GetParameters().A(bc.GetSettings().GetFrame().D());
                    lo.GetParameters().D().cMc = lo.GetParameters().C();
                    bc.GetSettings().GetFrame().A(lo.GetParameters().D());

                    // Profile param
                    DialogOptions pf = new DialogOptions();
                    pf.A(prevBaluster.Graphics);

                    // The new entry has no path yet, takes edge i as its layout, is labelled with
                    // i + 1 and reuses prevBaluster's Index().
                    this._balusters.Add(new PostModel(bc, lo, contr, im, mt, pf, Resources2.em() + StringTable.GetString3() + (i + 1).ToString(), prevBaluster.Index()));

                    SetEndFlags(pf, i, barusterParams.Count, _ignoreEnd);

                    _balusters[i].Frame.aH();
                    _balusters[i].Bind();
                }
            }
            else
            {
                // Extra segments are dropped from the end. For example, 5 segments and 3 edges
                // remove indices 3 and 4, and equal counts remove nothing.
                int diff = _balusters.Count - barusterParams.Count;

                _balusters.RemoveRange(_balusters.Count - diff, diff);

                // Clean up model
                for (int i = 0; i < _balusters.Count; i++)
                {
                    TFlex.Model.Model3D.Path3D contr = null;
                    CurveSegment im = barusterParams[i];

                    _balusters[i].Path = contr;
                    _balusters[i].Layout = im;
                    _balusters[i].Label(Resources2.em() + StringTable.GetString3() + (i + 1).ToString());

                    SetEndFlags(_balusters[i].Graphics, i, barusterParams.Count, _ignoreEnd);

                    _balusters[i].Release();
                    _balusters[i].Bind();
                }
            }

            if (_ignoreReverse)
            {
                // Revert back
                this.ApplyDirection();
                this.ReverseSegments();
            }

            // Order after a rebuild: BendLineBuilder.A, then neighbour links, then angles, then
            // the orientation check.
            BendLineBuilder.A(_balusters);
            this.LinkNeighbours(_balusters);
            this.UpdateAngles(_balusters);
            this.CheckOrientation(_balusters);
        }

        private void ApplyDirection()
        {
            if (_balusters == null || _balusters.Count == 0)
            {
                return;
            }

            // Every layout gets D(), and every existing path takes the current reverse flag and is
            // regenerated.
            for (int i = 0; i < _balusters.Count; i++)
            {
                if (_balusters[i].Layout != null)
                {
                    _balusters[i].Layout.D();
                }

                if (_balusters[i].Path == null)
                {
                    continue;
                }

                Path3D p = _balusters[i].Path;

                p.Reverse = _ignoreReverse;

                p.Regenerate(false);
            }

            App.Naming.DocumentHelper.A(this._doc);
        }

        private static void SetEndFlags(DialogOptions pf, int ind, int collCount, bool st)
        {
            // On an open path only the last segment gets endFlag 1 and only the first gets
            // startFlag 1. On a closed path all flags are 0.
            pf.endFlag = (ind != collCount - 1) || st ? 0 : 1;

            if (ind == 0 && !st)
            {
                pf.startFlag = 1;
            }
            else
            {
                pf.startFlag = 0;
            }
        }

        internal void ClearLinkState()
        {
            if (_balusters == null || _balusters.Count == 0)
            {
                return;
            }

            for (int i = 0; i < _balusters.Count; i++)
            {
                // Each entry is replaced by a new PostModel that keeps Core, Markers, Frame,
                // Graphics, label and index but has a null path and null layout.
                _balusters[i] = new PostModel(_balusters[i].Core(), _balusters[i].Markers(), null, null, 
                    _balusters[i].Frame, _balusters[i].Graphics, _balusters[i].Label(), _balusters[i].Index());
            }
        }
        
        internal void DeleteFragmentObjects()
        {
            if (_balusters == null || _balusters.Count == 0)
            {
                return;
            }

            ObjectArray ob = new ObjectArray();

            foreach (var item in _balusters)
            {
                ob.Add(item.Path);
            }

            // Every segment's path object is deleted from the document in a single call, and the
            // entries are then replaced with path-less copies.
            _doc.DeleteObjects(ob, new DeleteOptions(true));
            App.Naming.DocumentHelper.A(this._doc);

            for (int i = 0; i < _balusters.Count; i++)
            {
                _balusters[i] = new PostModel(_balusters[i].Core(), _balusters[i].Markers(), null, null, 
                    _balusters[i].Frame, _balusters[i].Graphics, _balusters[i].Label(), _balusters[i].Index());
            }
        }

        /// <summary>
        /// Return number of balusters
        /// </summary>
        /// <returns></returns>
        public int GetSegmentCount()
        {
            // Null-safe: returns 0 when no list exists.
            if (_balusters != null)
            {
                return _balusters.Count;
            }

            return 0;
        }

        private void LinkNeighbours(List<PostModel> balusters)
        {
            if (balusters == null || balusters.Count == 0)
            {
                return;
            }

            // Same pattern as UpdateAngles: on a closed path the first and last segments are
            // linked across the wrap.
            if (balusters.Count > 1)
            {
                if (_ignoreEnd)
                {
                    LinkNeighbours(balusters.First(), balusters.Last(), balusters[1]);
                }
                else
                {
                    LinkNeighbours(balusters.First(), null, balusters[1]);
                }

                for (int i = 1; i < balusters.Count - 1; i++)
                {
                    LinkNeighbours(balusters[i], balusters[i - 1], balusters[i + 1]);
                }

                if (_ignoreEnd)
                {
                    LinkNeighbours(balusters.Last(), balusters[balusters.Count - 2], balusters.First());
                }
                else
                {
                    LinkNeighbours(balusters.Last(), balusters[balusters.Count - 2], null);
                }

                return;
            }

            LinkNeighbours(balusters[0], null, null);
        }

        private void LinkNeighbours(PostModel current, PostModel prev, PostModel next)
        {
            if (current == null) return;
            // Each joint ends up with the earlier segment's right-end values, because segment
            // i+1's left is set from i's right and the later write back to i copies the same
            // value. On a closed path the wrap joint is written first from segment 0, so segment
            // 0's left end wins there.
            if (next != null)
            {
                next.Graphics.SetLeft(current.Graphics.a());
                next.Frame.cmj = current.Frame.cmK;
            }
            if (prev == null) return;
            prev.Graphics.SetRight(current.Graphics.A());
            prev.Frame.cmK = current.Frame.cmj;
        }

        private void UpdateAngles(List<PostModel> balusters)
        {
            if (balusters == null || balusters.Count == 0)
            {
                return;
            }

            if (balusters.Count > 1)
            {
                if (_ignoreEnd)
                {
                    UpdateAngles(balusters.First(), balusters.Last(), balusters[1]);
                }
                else
                {
                    UpdateAngles(balusters.First(), null, balusters[1]);
                }

                for (int i = 1; i < balusters.Count - 1; i++)
                {
                    UpdateAngles(balusters[i], balusters[i - 1], balusters[i + 1]);
                }

                if (_ignoreEnd)
                {
                    UpdateAngles(balusters.Last(), balusters[balusters.Count - 2], balusters.First());
                }
                else
                {
                    UpdateAngles(balusters.Last(), balusters[balusters.Count - 2], null);
                }

                return;
            }

            UpdateAngles(balusters[0], null, null);
        }
        private void UpdateAngles(PostModel current, PostModel prev, PostModel next)
        {
            if (current == null) return;
            // A lone segment uses BuildAngleData with no neighbours and fixes all four angles and
            // its own settings at 180. Both cut flags have their a and B values zeroed.
            if (next == null && prev == null)
            {
                // Single baluster. No neighbours to process.
                current.Frame.B((ViewSettings)null);
                current.Frame.a((ViewSettings)null);

                Options intens = BendLineBuilder.BuildAngleData(current.Layout, null, null, BendConstants.DimensionOptions.B, true, this._doc, current.Markers().GetParameters().D().m());

                current.Frame.cmf = intens.CUE;
                current.Frame.cmh = 180;
                current.Frame.cmH = 180;
                current.Frame.cmi = 180;
                current.Frame.cmI = 180;

                current.Core().GetSettings().Pitch = intens.CUE;
                current.Core().GetSettings().MaxPitch = 180;
                current.Core().GetSettings().MaxYaw = 180;
                current.Core().GetSettings().BottomAngle = 180;
                current.Core().GetSettings().TopAngle = 180;

                current.Core().GetSettings().LastIndex = current.Frame.cmK.A();
                current.Core().GetSettings().FirstIndex = current.Frame.cmj.A();

                current.Frame.cmj.a(0);
                current.Frame.cmj.B(0);
                current.Frame.cmK.a(0);
                current.Frame.cmK.B(0);
                current.Frame.cNB.A(intens.CUR);
                current.Core().GetSettings().GetFrame().C().cNf = intens.CUE;

                return;
            }

            // Intensity
            CurveSegment nextPath = null;
            if (next != null)
            {
                nextPath = next.Layout;
            }

            CurveSegment prevPath = null;
            if (prev != null)
            {
                prevPath = prev.Layout;
            }

            // The angle data is computed from the current layout together with the next and
            // previous layouts.
            Options i0 = BendLineBuilder.BuildAngleData(current.Layout, nextPath, prevPath, BendConstants.DimensionOptions.B, false, this._doc, current.Markers().GetParameters().D().m());

            current.Frame.cNc = i0.CUQ;
            current.Frame.cNd = i0.CUr;

            current.Frame.cmf = i0.CUE;
            current.Frame.cmh = i0.CUg;
            current.Frame.cmi = i0.CUp;

            // Set intensities in material
            current.Core().GetSettings().Pitch = i0.CUE;
            current.Core().GetSettings().MaxPitch = i0.CUg;
            current.Core().GetSettings().BottomAngle = i0.CUp;
            current.Core().GetSettings().LastIndex = current.Frame.cmK.A();
            current.Core().GetSettings().FirstIndex = current.Frame.cmj.A();

            current.Core().GetSettings().GetFrame().C().cNf = i0.CUE;
            current.Frame.cNB.A(i0.CUR);

            // Set pivots
            if (prev != null)
            {
                // The previous segment gets this segment's CUE as cmg. Without a previous segment,
                // the start side is reset to 180.
                prev.Frame.cmg = i0.CUE;
                prev.Frame.a(current.Frame.a());
            }
            else
            {
                current.Frame.B((ViewSettings)null);
                current.Frame.cmj.a(0);
                current.Frame.cmj.B(0);
                current.Frame.cmH = 180;
                current.Core().GetSettings().MaxYaw = 180;
                current.Frame.cmI = 180;
                current.Core().GetSettings().TopAngle = 180;
            }

            if (next != null)
            {
                // The next segment inherits CUE, CUg and CUp on its start side, so a segment's cmH
                // always holds its predecessor's cmh.
                next.Frame.B(current.Frame.a());
                next.Frame.cmG = i0.CUE;
                next.Frame.cmH = i0.CUg;
                next.Core().GetSettings().MaxYaw = i0.CUg;
                next.Frame.cmI = i0.CUp;
                next.Core().GetSettings().TopAngle = i0.CUp;

                // The next segment's left cut gets B(1) only when its cut flag A() is 1.
                if (next.Frame.cmj.A() == 1)
                {
                    next.Frame.cmj.a(0);
                    next.Frame.cmj.B(1);
                }
                else
                {
                    next.Frame.cmj.a(0);
                    next.Frame.cmj.B(0);
                }
            }
            else
            {
                current.Frame.a((ViewSettings)null);
            }
        }

        private void CheckOrientation(List<PostModel> balusters)
        {
            if (balusters == null || balusters.Count == 0)
            {
                return;
            }

            // The warning is skipped when the setting read through SettingsProvider, lower-cased,
            // equals GetString272.
            bool isMM = SettingsProvider.A().a().a(StringTable.GetString270(), StringTable.GetString271()).ToLower() == StringTable.GetString272();

            // There is no check with one segment or fewer, or after the warning has already been
            // shown by this builder.
            if ((balusters.Count <= 1 || !_recalcOptionsOnNextOpen) | isMM)
            {
                return;
            }

            for (int i = 0; i < balusters.Count - 1; i++)
            {
                // The warning appears when one of two adjacent segments has curve kind B in cNB
                // and the other has a non-zero cmf. It is shown once, and the first match ends the
                // scan.
                if (((balusters[i].Frame.cNB.A() == CurveKind.B) && Math.Abs(balusters[i + 1].Frame.cmf) > 1e-5)
                 || ((balusters[i + 1].Frame.cNB.A() == CurveKind.B) && (Math.Abs(balusters[i].Frame.cmf) > 1e-5)))
                {
                    _recalcOptionsOnNextOpen = false;

                    ShowOrientationWarning();
                    break;
                }
            }
        }

        /// <summary>
        /// The orientation warning (a WPF window): in a method of its own, so the railing takes its path where WPF
        /// doesn't load (the window's type is loaded only when it is shown).
        /// </summary>
        private static void ShowOrientationWarning()
        {
                    var warnWindowReworkOrientation = new WELBETOR.RalreRio.Plugins.Railings.Controls.InfoWindowWithCheckbox(StringTable.GetString271())
                    {
                        WindowTitle = Resources2.Qo(),
                        MessageText = Resources2.It(),
                        CheckBoxLabel = Resources2.cl()
                    };

                    // ShowDialog is modal, so the rebuild waits here until the window is closed.
                    warnWindowReworkOrientation.ShowDialog();
        }

        private void BuildSegmentPaths(
            Fragment3D element, Fragment3D elementPrevVariable, Fragment3D elementNextVariable, 
            FragmentBuilder current, FragmentBuilder prev, FragmentBuilder next, ModelDocument material1, ConnectorFragmentBuilder profile1, bool onlyRecalcFormulas, 
            Path3D pth, List<double> neIndexes, int curItemIndex, int nextItemIndex, int collCount)
        {
            // Returns early for missing inputs or when the Markers mode is CheckMode.q. Otherwise
            // the Markers groups and contents are cleared before delegating with _buildContext and
            // _ignoreReverse.
            if (current == null || element == null || profile1 == null || material1 == null)
            {
                return;
            }

            if (profile1.GetParameters().D().J() == BendConstants.CheckMode.q)
            {
                return;
            }

            profile1.ResetGroups();
            profile1.ClearAll();

            this.BuildSegmentPaths(
                element,
                elementPrevVariable,
                elementNextVariable,
                current,
                prev,
                next,
                material1,
                profile1,
                onlyRecalcFormulas,
                pth,
                neIndexes,
                curItemIndex,
                nextItemIndex,
                this._buildContext,
                this._ignoreReverse,
                collCount);
        }

        private void BuildSegmentPaths(
            Fragment3D element, Fragment3D elementPrevVariable, Fragment3D elementNextVariable,
            FragmentBuilder current, FragmentBuilder prev, FragmentBuilder next, ModelDocument material1, ConnectorFragmentBuilder profile1, bool onlyRecalcFormulas, 
            Path3D pth, List<double> neIndexes, int curItemIndex, int nextItemIndex, BuildContext context, bool isParallel, int collCount)
        {            
            // This overload does not clear profile1 first. Direct callers such as
            // UpdateRangeParameters keep whatever profile1 already holds.
            if (current == null || element == null || profile1 == null || material1 == null || profile1.GetParameters().D().J() == BendConstants.CheckMode.q)
            {
                return;
            }

            // Flag that pair of elements is parallel
            bool ignorePart = BendLineBuilder.IsSpecialConnectorMode(profile1.GetParameters().D(), current.GetSettings().GetFrame().D(), current.GetSettings().GetLegend().aYa);

            // Add correction based on profile geometry
            double intensityCorr = 0;

            // A correction is added only in mode r with one of two profile names. For example, an
            // AngleHelper.a result of 10 gives 10 / 2 + 13.95 = 18.95.
            if (profile1.GetParameters() != null && profile1.GetParameters().D().J() == BendConstants.CheckMode.r)
            {
                if ((profile1.GetParameters().D().j() == StringTable.GetString273()) || (profile1.GetParameters().D().j() == StringTable.GetString274()))
                {
                    intensityCorr = AngleHelper.a(current.GetSettings().GetLabel().cMW, current.GetSettings().GetLabel().G()) / 2 + 13.95;
                }
            }

            // Whole profile
            var boxes = current.Fragments;

            List<TFlex.Model.Model3D.Path3D> segm1 = null;

            // Contour paths are built when the pair is not special. A special single segment
            // (index 0 with no next) gets a simple path instead.
            if (!ignorePart)
            {
                segm1 = BendLineBuilder.BuildContourPaths(boxes, 
                                    true,
                    (material1.cmj.A() == 1) && (material1.cmj.C() == 0),
                    (material1.cmK.A() == 1) && (material1.cmK.B() == 0),
                    pth,
                    isParallel, 
                    curItemIndex, BendLineBuilder.FragmentLabel(profile1.GetParameters()), intensityCorr);
            } 
            else if ((curItemIndex == 0) && (nextItemIndex == -1))
            {
                segm1 = BendLineBuilder.BuildSimplePath(current, current, profile1, pth, neIndexes, curItemIndex, curItemIndex, isParallel, _ignoreEnd, this._doc, intensityCorr);
            }

            current.Fragments = boxes;

            List<TFlex.Model.Model3D.Path3D> segm2 = null;

            // Current friend cutting
            if (material1.cmj.A() == 1 && !ignorePart)
            {
                segm2 = BendLineBuilder.BuildChainPath(current, next, profile1, pth, curItemIndex, material1.cmj.C() == 1, material1.cmK.B() == 1, isParallel, intensityCorr);
            }

            List<TFlex.Model.Model3D.Path3D> segm22 = null;

            // Points between last and first if contour is closed
            if (material1.cmj.A() == 1 && !ignorePart)
            {
                segm22 = BendLineBuilder.BuildSpanPath(current, next, prev, profile1, pth, neIndexes, curItemIndex, curItemIndex - 1, nextItemIndex, material1.cmj.C() == 1, material1.cmK.B() == 1, isParallel, _ignoreEnd, this._doc, intensityCorr);
            }

            List<TFlex.Model.Model3D.Path3D> segm3 = null;

            // Rear cutting friend
            if (material1.cmK.A() == 1 && !ignorePart)
            {
                segm3 = BendLineBuilder.BuildReversedChainPath(current, prev, profile1, pth, curItemIndex, material1.cmj.C() == 1, material1.cmK.B() == 1, isParallel, intensityCorr);
            }

            // Add both without cutting
            List<TFlex.Model.Model3D.Path3D> segm4 = null;
            if ((material1.cmK.A() == 0) | ignorePart)
            {
                segm4 = BendLineBuilder.BuildSimplePath(current, prev, profile1, pth, neIndexes, curItemIndex, nextItemIndex, isParallel, _ignoreEnd, this._doc, intensityCorr);
            }

            // The parameters take the template's frame value, not this segment's.
            profile1.GetParameters().A(this.CurrentSegment.Frame.F());

            // Paths are added in the order segm2, segm22, segm1, segm3, segm4, all with
            // DimensionOptions.B.
            if (segm2 != null)
                if (segm2.Count > 0)
                {
                    foreach (var item in segm2)
                    {
                        profile1.AddPath(item, item, BendConstants.DimensionOptions.B);
                    }
                }

            if (segm22 != null)
                if (segm22.Count > 0)
                {
                    foreach (var item in segm22)
                    {
                        profile1.AddPath(item, item, BendConstants.DimensionOptions.B);
                    }
                }

            if (segm1 != null)
                if (segm1.Count > 0)
                {
                    foreach (var item in segm1)
                    {
                        profile1.AddPath(item, item, BendConstants.DimensionOptions.B);
                    }
                }

            if (segm3 != null)
                if (segm3.Count > 0)
                {
                    foreach (var item in segm3)
                    {
                        profile1.AddPath(item, item, BendConstants.DimensionOptions.B);
                    }
                }

            if (segm4 != null)
                if (segm4.Count > 0)
                {
                    foreach (var item in segm4)
                    {
                        profile1.AddPath(item, item, BendConstants.DimensionOptions.B);
                    }
                }

            // Creating point model for preview
            Quad ret5 =  profile1.CollectAllSegments(); 

            // With no collected segments, profile1.Fragments keeps its current value.
            if (ret5 == null || ret5.C() == 0)
            {
                return;
            }

            profile1.DisplaySettings = context;
            // The profile fragments are rebuilt from the collected chain, with the segment index
            // and the total count passed along.
            profile1.Fragments = BendLineBuilder.BuildFragmentsFromChain(profile1, this._doc, this._assemblyFolder, ret5, 0, onlyRecalcFormulas, curItemIndex, collCount);
        }

        internal Path3D GetSelectedPath(bool msgIfPathIsMissing)
        {
            // Returns the first selected object that converts to a path with segments. When the
            // flag is true, that path is also stored through AssignPath, without UpdateEndpoints.
            if (this._doc.Selection.GetSize() > 0)
            {
                foreach (ModelObject item in this._doc.Selection.GetAllObjects())
                {
                    Path3D p = BendLineBuilder.a(item, this._doc);

                    if (p != null && BendLineBuilder.HasSegments(p))
                    {
                        if (msgIfPathIsMissing)
                        {
                            this.AssignPath(p, item);
                        }

                        return p;
                    }
                }
            }

            return null;
        }

        internal void SetSegmentName(int balIndex, string matName)
        {
            // An empty name, an index out of range or a missing list leaves every label unchanged.
            if (_balusters == null || _balusters.Count == 0 || string.IsNullOrEmpty(matName) || balIndex >= _balusters.Count || balIndex < 0)
            {
                return;
            }

            _balusters[balIndex].Label(matName);
        }

        /// <summary>
        /// Check if contour belongs to baluster set
        /// </summary>
        /// <param name="path"></param>
        /// <returns>Yes if element is set and false in opposite case</returns>
        internal bool ContainsPath(Path3D path)
        {
            // The match is by reference against the guiding path, each segment's path and each
            // segment's Markers.
            if (_balusterPath == path)
            {
                return true;
            }

            foreach (var balusterItem in _balusters)
            {
                if (balusterItem.Path == path || balusterItem.Markers().ContainsPath(path))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Read balusters configuration from XML
        /// </summary>
        /// <param name="railingXmlNode"></param>
        public void LoadState(XmlNode railingXmlNode)
        {
            // All collections are reset first, so a failed or skipped load leaves an empty set
            // with a whole-set selection.
            this.InitializeCollections();

            string version = StringTable.GetString0();
            try
            {
                // A missing attribute makes GetNamedItem return null, and the exception is
                // swallowed, so version stays GetString0().
                version = railingXmlNode.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            }
            catch
            {
            }

            // Flag that notifies if element was successfully loaded from XML
            if (version != _balusterSetXmlLabel.ToString())
            {
                _recalcParametricAssociations = true;
            }

            // Segments are read only when version is empty or equals GetString202. Any other
            // version returns with the reset collections.
            if (!((version != null && version.Length == 0) || version == StringTable.GetString202()))
            {
                return;
            }

            foreach (XmlNode item in railingXmlNode.ChildNodes)
            {
                // Each matching child clears the list again, so only the last such node's segments
                // are kept.
                if (item.Name == StringTable.GetString275())
                {
                    _balusters.Clear();

                    foreach (XmlNode child in item)
                    {
                        // Load balusters
                        PostModel baluster = new PostModel();
                        // Loaded segments are not attached to a document here; SetDocument is what
                        // calls Load(doc) on them.
                        baluster.ReadXml(child);
                        _balusters.Add(baluster);

                        if (baluster.IsDirty)
                        {
                            _recalcParametricAssociations = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save baluster set configuration to XML
        /// </summary>
        /// <param name="barXMLParent"></param>
        /// <param name="XMLElementPostfix"></param>
        public void SaveState(XmlNode barXMLParent, string XMLElementPostfix = "")
        {
            // The element name, the version attribute and the segment node use the same
            // string-table names that LoadState looks for. The label is written with the invariant
            // culture.
            var xmlNode = barXMLParent.OwnerDocument.CreateElement((StringTable.GetString276()) + XMLElementPostfix);

            var versionXMLAttr = barXMLParent.OwnerDocument.CreateAttribute((StringTable.GetString201()));
            versionXMLAttr.InnerText = _balusterSetXmlLabel.ToString(System.Globalization.CultureInfo.InvariantCulture);
            xmlNode.Attributes.Append(versionXMLAttr);

            var balDataXMLNode = barXMLParent.OwnerDocument.CreateElement((StringTable.GetString275()));

            // Railing balustrades
            if (_balusters != null && _balusters.Count > 0)
            {
                // An empty list still writes an empty segment node.
                foreach (PostModel item in _balusters)
                {
                    item.WriteXml(balDataXMLNode, StringTable.GetString0());
                }
            }

            xmlNode.AppendChild(balDataXMLNode);

            barXMLParent.AppendChild(xmlNode);
        }
        #endregion

        #region Dispose methods

        public void Dispose()
        {
            // Disposes every operation collected by BuildFragments.
            _clientPoints.ForEach(e => e.Dispose());
        }

        #endregion
    }
}
