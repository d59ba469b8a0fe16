/*
 * Collects picked model points and turns each into a placed 3D fragment in a T-FLEX document,
 * together with connector sub-fragments, preview decorations and the named parameter values pushed
 * into those fragments. Points and the selected objects they came from are kept in two parallel
 * lists, and fragment i is treated as belonging to point i, so new points are matched to the
 * fragments that already exist. A base direction comes either from one edge reference or from an
 * origin/axis point pair, and it orients every local coordinate system created for a point.
 * RefreshParameters turns ViewSettings into FragmentConnection lists through the static
 * Build*Connections methods, and CreateFragments or CreateDecorations consume them. Settings
 * persist through SaveToXml and LoadFromXml.
 */
using App.Fragments;
using App.Naming;
using App.Text.Railings;
using Gui;
using Localization;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using H;
using I;
using J;
using StringTable = App.Text.Railings.StringTable;
using a;
using ConnectorLookup = E.ConnectorLookup;
using AppPaths = A.AppPaths;
using BuildContext = App.Naming.BuildContext;
using NodeTransfer = A.NodeTransfer;
using AngleHelper = ParameterDialogs.ProfileSizes;
using ConnectorConstants = e.ConnectorConstants;
using ModelFactory = g.ModelFactory;
using PlacementKind = ParameterDialogs.Plates.PlacementKind;
using ShapeForm = ParameterDialogs.Plates.ShapeForm;
using EdgeKind = ParameterDialogs.Plates.HoleEdge;
using DirectionKind = ParameterDialogs.Plates.DirectionKind;
using CornerKind = ParameterDialogs.Plates.CornerKind;
using ValueMode = ParameterDialogs.Plates.ValueMode;
using EndKind = ParameterDialogs.Plates.EndKind;
using CutMode = ParameterDialogs.Plates.CutMode;
using AttachmentNames = ParameterDialogs.Parts.AttachmentNames;
using Result = ParameterDialogs.Parts.Result;
using OperationChecker = G.OperationHelper;
using CheckResult = G.OperationStatus;

namespace ParameterDialogs
{
    /// <summary>
    /// Every public property is marked XmlIgnore, so an XmlSerializer skips it. What SaveToXml
    /// writes is a version attribute plus the ViewSettings content, and LoadFromXml reads that
    /// back. Picked points, fragments and groups are never persisted.
    /// </summary>
    public class FragmentBuilder : ParameterBase
    {
        /// <summary>
        /// Set to true by CreateDecorations once it has fragments to decorate. It is read and
        /// written only through IsDecorated.
        /// </summary>
        private bool isDecorated;

        /// <summary>
        /// Holds legend, label, frame, tint and pitch data that drive LCS creation, connector
        /// insertion, decorations and every connection list. It is replaced by SetSettings, filled
        /// by LoadFromXml and cannot be null after Initialize.
        /// </summary>
        private ViewSettings settings;

        /// <summary>
        /// Point references in pick order. TryAddPoint and the removal methods always change this
        /// list and selectedObjects at the same index, so entry i of both lists describes one pick.
        /// </summary>
        private List<PointReference> points;

        /// <summary>
        /// The document objects behind each entry of points, kept for deselection and for lookup by
        /// RemoveObject.
        /// </summary>
        private List<ModelObject> selectedObjects;

        /// <summary>
        /// Edge or point reference whose direction orients fragments when mode is ByEdge.
        /// </summary>
        private PointReference startPoint;

        /// <summary>
        /// In ByPoints mode this is the origin of the temporary PointsLCS that GetBaseDirection
        /// builds. It is used only when axisPoint is also set.
        /// </summary>
        private PointReference originPoint;

        /// <summary>
        /// In ByPoints mode this gives the X-axis target of the temporary PointsLCS, so the base
        /// direction runs from originPoint toward this point.
        /// </summary>
        private PointReference axisPoint;

        /// <summary>
        /// Extra rotation passed to every CreateLcsList call together with settings.Pitch.
        /// </summary>
        private double angle;

        /// <summary>
        /// Parameter values last built by RefreshParameters. They are null until that runs, and
        /// both BuildFragmentsFromLcs and FragmentConnection.Apply receive them.
        /// </summary>
        private List<FragmentConnection> connections;

        private Document document;

        /// <summary>
        /// Fragments placed so far. They are index-aligned with points: CreatePendingLcs builds
        /// only for points past fragments.Count, and UpdateExistingFragments reuses
        /// points[0..Count-1].
        /// </summary>
        private List<Fragment3D> fragments;

        /// <summary>
        /// Group that holds every main fragment, the anchored connector fragments and subGroup.
        /// EnsureGroups creates it on first build.
        /// </summary>
        private Model3DObjectGroup mainGroup;

        /// <summary>
        /// Group that receives post, corner, end and step connector fragments, the cut operations
        /// from SyncConnectorFragment and the combined subtraction built by CreateFragments.
        /// </summary>
        private Model3DObjectGroup subGroup;

        /// <summary>
        /// Only Initialize sets this, always to 0. SaveToXml writes it as the version attribute,
        /// and LoadFromXml compares the stored attribute against it.
        /// </summary>
        private int version;

        /// <summary>
        /// LoadFromXml sets this to true when the stored version text differs from the current
        /// version.
        /// </summary>
        private bool isModified;

        /// <summary>
        /// Start of the XML element name used by SaveToXml. Initialize sets it from the string
        /// table.
        /// </summary>
        private string elementPrefix;

        internal double GetAngle()
        {
            return angle;
        }

        /// <summary>
        /// The new angle is used only by the next CreateLcsList call. Fragments already placed keep
        /// their LCS until UpdateExistingFragments runs with its recompute flag set.
        /// </summary>
        internal void SetAngle(double c)
        {
            angle = c;
        }

        public ViewSettings GetSettings()
        {
            return settings;
        }

        /// <summary>
        /// Replaces the settings reference without rebuilding connections. Fragments pick up the
        /// new values only after RefreshParameters runs, either directly or through a build call
        /// whose skip-refresh flag is false.
        /// </summary>
        public void SetSettings(ViewSettings c)
        {
            settings = c;
        }

        /// <summary>
        /// Returns the live list, not a copy. Adding or removing through it bypasses
        /// selectedObjects and breaks the index pairing that RemoveObject relies on.
        /// </summary>
        [XmlIgnore]
        public List<PointReference> Points
        {
            get
            {
                return points;
            }
        }

        [XmlIgnore]
        public bool IsDecorated
        {
            get
            {
                return isDecorated;
            }
            set
            {
                isDecorated = value;
            }
        }

        /// <summary>
        /// Reports 0 rather than throwing when the Fragments setter has stored null.
        /// </summary>
        [XmlIgnore]
        public int FragmentCount
        {
            get
            {
                if (fragments != null)
                {
                    return fragments.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Assigning a value also recomputes settings.Pitch, so settings must already exist. That
        /// is always true after either constructor.
        /// </summary>
        [XmlIgnore]
        public PointReference StartPoint
        {
            get
            {
                return startPoint;
            }
            set
            {
                startPoint = value;
                // The field must be stored first because GetBaseDirection reads it. In ByEdge mode
                // a null value makes GetBaseDirection return null, so Pitch becomes 0. In ByPoints
                // mode this call builds a PointsLCS inside its own change block.
                settings.Pitch = this.ComputeAngleTo(this.GetBaseDirection());
            }
        }

        [XmlIgnore]
        public Document Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
            }
        }

        /// <summary>
        /// The setter accepts null. FragmentCount handles that, but CreateFragments and
        /// CreateDecorations then take the initial-creation path, and the methods that enumerate
        /// fragments directly would throw.
        /// </summary>
        [XmlIgnore]
        public List<Fragment3D> Fragments
        {
            get
            {
                return fragments;
            }
            set
            {
                fragments = value;
            }
        }

        [XmlIgnore]
        public Model3DObjectGroup SubGroup
        {
            get
            {
                return subGroup;
            }
            set
            {
                subGroup = value;
            }
        }

        [XmlIgnore]
        public Model3DObjectGroup MainGroup
        {
            get
            {
                return mainGroup;
            }
            set
            {
                mainGroup = value;
            }
        }

        [XmlIgnore]
        public PointReference OriginPoint
        {
            get
            {
                return originPoint;
            }
            set
            {
                originPoint = value;
            }
        }

        [XmlIgnore]
        public PointReference AxisPoint
        {
            get
            {
                return axisPoint;
            }
            set
            {
                axisPoint = value;
            }
        }

        /// <summary>
        /// The BuildContext passed to every BuildFragmentsFromLcs call. It also carries the abort
        /// and visibility flags exposed below.
        /// </summary>
        [XmlIgnore]
        public BuildContext Options
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
            }
        }

        /// <summary>
        /// CreateFragments polls this after each DoEvents call, so setting it during a build stops
        /// the loop at the next check and returns the connector fragments made so far.
        /// </summary>
        [XmlIgnore]
        public bool IsAborted
        {
            get
            {
                return options.IsAborted;
            }
            set
            {
                options.IsAborted = value;
            }
        }

        /// <summary>
        /// When the getter is true, CreateFragments yields to the UI with DoEvents before building,
        /// after building and after each fragment, then checks IsAborted.
        /// </summary>
        [XmlIgnore]
        public bool IsInteractive
        {
            get
            {
                return options.IsInteractive;
            }
            set
            {
                options.IsVisible = value;
            }
        }

        [XmlIgnore]
        public List<ModelObject> SelectedObjects
        {
            get
            {
                return selectedObjects;
            }
            set
            {
                selectedObjects = value;
            }
        }

        /// <summary>
        /// Chooses how GetBaseDirection finds the orientation: ByEdge uses StartPoint, and ByPoints
        /// uses OriginPoint and AxisPoint. Any other value yields no direction.
        /// </summary>
        [XmlIgnore]
        public SideState Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        [XmlIgnore]
        public bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                isModified = value;
            }
        }

        /// <summary>
        /// SaveToXml appends its optional suffix to this prefix to form the element name.
        /// </summary>
        [XmlIgnore]
        public string ElementPrefix
        {
            get
            {
                return elementPrefix;
            }
            set
            {
                elementPrefix = value;
            }
        }

        internal void ClearState()
        {
        }

        /// <summary>
        /// The point argument only gates the call by being non-null. The stored reference is built
        /// from the object d. Returns true only when both parallel lists grew, and returns false
        /// for null input, an object PointReference cannot wrap, or an object whose id is already
        /// picked.
        /// </summary>
        internal bool TryAddPoint(ModelPoint3D c, ModelObject d)
        {
            if (c == null)
            {
                return false;
            }
            PointReference point = PointReference.FromObject(d);
            // Duplicates are detected by object id, so picking the same entity again through
            // another path is still rejected.
            if (point == null || points.Exists((PointReference other) => point.GetObjectId() == other.GetObjectId()))
            {
                return false;
            }
            BendLineBuilder.ReservedHook(d);
            points.Add(point);
            selectedObjects.Add(d);
            return true;
        }

        /// <summary>
        /// There must be at least one point, because Last() throws on an empty list. Besides
        /// dropping the last pick, this removes the first fragment whose target LCS has the same
        /// object id as the removed reference. That fragment leaves the list but stays in the
        /// document.
        /// </summary>
        internal void RemoveLastPoint()
        {
            PointReference c = points.Last();
            document.Selection.Deselect(selectedObjects.Last());
            points.RemoveAt(points.Count - 1);
            selectedObjects.RemoveAt(selectedObjects.Count - 1);
            if (fragments == null || fragments.Count <= 0)
            {
                return;
            }
            // The array only marks whether a match was found. num starts at 0, so without the
            // count check fragment 0 would be removed even when nothing matched.
            ObjectArray d = new ObjectArray();
            int num = 0;
            for (int i = 0; i < fragments.Count; i++)
            {
                if (fragments[i].TargetLCS.ObjectId == c.GetObjectId())
                {
                    num = i;
                    d.Add(fragments[num]);
                    break;
                }
            }
            if (d.Count() <= 0)
            {
                return;
            }
            fragments.RemoveAt(num);
        }

        /// <summary>
        /// Clears selection and both point lists but keeps fragments. If fragments remain,
        /// CreatePendingLcs then sees no new points and returns null until more than
        /// fragments.Count points are picked.
        /// </summary>
        internal void ClearAll()
        {
            document.Selection.DeselectAll();
            points.Clear();
            selectedObjects.Clear();
        }

        /// <summary>
        /// Deselects first, so an object that was never picked is still deselected. The index from
        /// selectedObjects is reused for points because both lists share positions.
        /// </summary>
        internal void RemoveObject(ModelObject c)
        {
            if (c == null)
            {
                return;
            }
            document.Selection.Deselect(c);
            int num = selectedObjects.IndexOf(c);
            if (num < 0)
            {
                return;
            }
            points.RemoveAt(num);
            selectedObjects.RemoveAt(num);
            // Removing a point also drops the fragment placed on it, if any: fragment i belongs to
            // point i, so fragments keep matching the leading points.
            if (fragments != null && num < fragments.Count)
            {
                fragments.RemoveAt(num);
            }
        }

        /// <summary>
        /// Resolves the stored reference to geometry on every call, so the result follows later
        /// edits to the model.
        /// </summary>
        internal ModelPoint3D GetFirstPoint()
        {
            if (points == null || points.Count <= 0)
            {
                return null;
            }
            return PointReference.ToPoint(document, points[0]);
        }

        internal ModelPoint3D GetLastPoint()
        {
            if (points == null || points.Count <= 0)
            {
                return null;
            }
            return PointReference.ToPoint(document, points.Last());
        }

        /// <summary>
        /// Returns null, not an empty list, when nothing is picked. Callers must check for null
        /// before iterating.
        /// </summary>
        internal List<ModelPoint3D> GetAllPoints()
        {
            if (points == null || points.Count <= 0)
            {
                return null;
            }
            List<ModelPoint3D> list = new List<ModelPoint3D>();
            foreach (PointReference c in points)
            {
                list.Add(PointReference.ToPoint(document, c));
            }
            return list;
        }

        /// <summary>
        /// Measures the direction against the document LCS Z axis from
        /// BendLineBuilder.GetDocumentLcs, or against world Z (0,0,1) when there is none. The
        /// result comes from BendLineBuilder.GetAngleDegrees. A null direction gives 0, which
        /// happens when no base direction can be formed.
        /// </summary>
        private double ComputeAngleTo(BaseDirection c)
        {
            if (c == null)
            {
                return 0.0;
            }
            LCS c2 = BendLineBuilder.GetDocumentLcs(document);
            BaseDirection b;
            if (c2 != null)
            {
                b = c2.Geometry.DirectionZ;
            }
            else
            {
                b = new Direction(0.0, 0.0, 1.0);
            }
            return BendLineBuilder.GetAngleDegrees(b, c);
        }

        /// <summary>
        /// Forgets the groups and fragments without deleting them from the document, unlike
        /// DeleteFragments. The next EnsureGroups call therefore creates fresh groups, and the next
        /// build starts again from the first point.
        /// </summary>
        internal void ClearFragments()
        {
            mainGroup = null;
            subGroup = null;
            fragments.Clear();
        }

        /// <summary>
        /// Removes every tracked fragment from the document in one DeleteObjects call, then empties
        /// the list. mainGroup and subGroup keep their references, so EnsureGroups will not
        /// recreate them.
        /// </summary>
        internal void DeleteFragments()
        {
            ObjectArray objectArray = new ObjectArray();
            foreach (Fragment3D c in fragments)
            {
                objectArray.Add(c);
            }
            document.DeleteObjects(objectArray, new DeleteOptions(true));
            for (int i = 0; i < fragments.Count; i++)
            {
                fragments[i] = null;
            }
            fragments.Clear();
        }

        internal bool HasPoints()
        {
            return points != null && points.Count > 0;
        }

        /// <summary>
        /// Resets all per-instance build state. Both constructors call it, and LoadFromXml calls it
        /// too, so loading discards picked points and fragments. options, mode and fragmentName
        /// come from field initializers and are not reset here.
        /// </summary>
        private void Initialize()
        {
            settings = new ViewSettings();
            fragments = new List<Fragment3D>();
            points = new List<PointReference>();
            selectedObjects = new List<ModelObject>();
            version = 0;
            isModified = false;
            elementPrefix = StringTable.GetString1();
        }

        /// <summary>
        /// Name given to every main fragment created through BuildFragmentsFromLcs.
        /// </summary>
        private readonly string fragmentName = StringTable.GetString2();

        private BuildContext options = new BuildContext(true, false);

        /// <summary>
        /// ByEdge by default, so StartPoint alone orients fragments until Mode is changed.
        /// </summary>
        private SideState mode = SideState.ByEdge;

        public FragmentBuilder(Document c)
        {
            Initialize();
            this.SetDocument(c);
        }

        /// <summary>
        /// Leaves document null. SetDocument or the Document property must be called before any
        /// method that touches the model or the selection.
        /// </summary>
        public FragmentBuilder()
        {
            Initialize();
        }

        public void SetDocument(Document c)
        {
            document = c;
        }

        /// <summary>
        /// c is passed straight to BuildFragmentsFromLcs. When d is true, the connections from an
        /// earlier RefreshParameters are reused; if none were ever built, null is passed. One label
        /// is produced per LCS and every copy is the same value. The result replaces fragments
        /// entirely, so this path is used only when no fragments exist.
        /// </summary>
        private void CreateInitialFragments(bool c, bool d)
        {
            // CreateAllLcs opens a change block if none is open, so the fragment creation below
            // happens inside it.
            List<LCS> list = CreateAllLcs();
            if (list == null || !list.Any())
            {
                return;
            }
            if (!d)
            {
                RefreshParameters();
            }
            List<string> list2 = new List<string>();
            string value = BendLineBuilder.ResolveLabel(settings.GetMode(), CurveKind.None);
            // A custom legend overrides the label resolved from the display mode, and only a
            // custom legend with UseNodes set supplies node transfers.
            if (settings.GetLegend().Kind == BendKind.Custom)
            {
                value = settings.GetLegend().Label;
            }
            for (int i = 0; i < list.Count; i++)
            {
                list2.Add(value);
            }
            List<NodeTransfer> nodes = null;
            if (settings.GetLegend().Kind == BendKind.Custom && settings.GetLegend().UseNodes)
            {
                nodes = settings.GetLegend().Nodes;
            }
            fragments = BendLineBuilder.BuildFragmentsFromLcs(options, document, fragmentName, list, nodes, connections, list2, c, false, settings.GetLegend().Kind);
        }

        /// <summary>
        /// Adds fragments for points picked since the last build. With d set, existing fragments
        /// are first re-anchored to freshly computed LCS. With e clear, connections are rebuilt and
        /// applied to them. For example, with 5 points and 3 fragments, LCS for points[3] and
        /// points[4] are created and the fragments built on them are appended.
        /// </summary>
        private void AppendFragments(bool c, bool d, bool e)
        {
            if (fragments == null || !fragments.Any())
            {
                return;
            }
            if (!e)
            {
                RefreshParameters();
            }
            // Existing fragments are updated before new ones are created, so the copied variables
            // and the refreshed connections reach every fragment already in the list.
            this.UpdateExistingFragments(d, e);
            List<LCS> list = CreatePendingLcs();
            if (list == null || !list.Any())
            {
                return;
            }
            List<string> list2 = new List<string>();
            string value = BendLineBuilder.ResolveLabel(settings.GetMode(), CurveKind.None);
            if (settings.GetLegend().Kind == BendKind.Custom)
            {
                value = settings.GetLegend().Label;
            }
            for (int i = 0; i < list.Count; i++)
            {
                list2.Add(value);
            }
            List<NodeTransfer> nodes = null;
            if (GetSettings().GetLegend().Kind == BendKind.Custom && GetSettings().GetLegend().UseNodes)
            {
                nodes = GetSettings().GetLegend().Nodes;
            }
            fragments.AddRange(BendLineBuilder.BuildFragmentsFromLcs(options, document, fragmentName, list, nodes, connections, list2, c, false, settings.GetLegend().Kind));
        }

        /// <summary>
        /// Returns null when no point lacks a fragment. The base direction is cast with as, so a
        /// direction that is not a ModelDirection reaches CreateLcsList as null.
        /// </summary>
        private List<LCS> CreatePendingLcs()
        {
            if (points.Count <= fragments.Count)
            {
                return null;
            }
            List<PointReference> list = new List<PointReference>();
            for (int i = fragments.Count; i < points.Count; i++)
            {
                list.Add(points[i]);
            }
            return BendLineBuilder.CreateLcsList(list, this.GetBaseDirection() as ModelDirection, document, angle, settings.Pitch);
        }

        /// <summary>
        /// With c set, the first fragments.Count points get new LCS and each fragment is
        /// re-anchored to its own LCS, which needs at least that many points. With d clear,
        /// connections go into fragment 0 and every later fragment copies its variables from
        /// fragment 0. Null entries are skipped only from index 1 on.
        /// </summary>
        private void UpdateExistingFragments(bool c, bool d)
        {
            if (fragments == null || fragments.Count == 0)
            {
                return;
            }
            // Each fragment's old target LCS is gathered before it is replaced and deleted only
            // after every fragment has moved. No LCS is removed while a fragment still points at
            // it. When c is false the array stays empty.
            ObjectArray objectArray = new ObjectArray();
            List<LCS> list = null;
            if (c)
            {
                List<PointReference> list2 = new List<PointReference>();
                for (int i = 0; i < fragments.Count; i++)
                {
                    list2.Add(points[i]);
                }
                // Indexing list[j] assumes CreateLcsList returns one LCS per point in the same
                // order.
                list = BendLineBuilder.CreateLcsList(list2, this.GetBaseDirection() as ModelDirection, document, angle, settings.Pitch);
            }
            if (!d)
            {
                // Only fragment 0 receives the connection values directly. The loop below spreads
                // them by copying variables from fragment 0.
                FragmentConnection.Apply(fragments[0], connections);
            }
            if (c)
            {
                objectArray.Add(fragments[0].TargetLCS);
                fragments[0].FixByFragmentLCS(fragments[0].SourceLCSName, list[0]);
                ((ModelObject)fragments[0]).Regenerate(App.Naming.DocumentHelper.FullRegenerate);
            }
            if (fragments.Count > 1)
            {
                for (int j = 1; j < fragments.Count; j++)
                {
                    if (fragments[j] != null)
                    {
                        if (!d)
                        {
                            fragments[j].GetVariablesFromFragment(fragments[0]);
                        }
                        if (c)
                        {
                            objectArray.Add(fragments[j].TargetLCS);
                            fragments[j].FixByFragmentLCS(fragments[j].SourceLCSName, list[j]);
                            ((ModelObject)fragments[j]).Regenerate(App.Naming.DocumentHelper.FullRegenerate);
                        }
                    }
                }
            }
            document.DeleteObjects(objectArray, new DeleteOptions(true));
        }

        /// <summary>
        /// The base direction is read before the change block opens. In ByPoints mode
        /// GetBaseDirection cancels any open change and runs its own block, which would otherwise
        /// discard the block opened here.
        /// </summary>
        private List<LCS> CreateAllLcs()
        {
            BaseDirection c = this.GetBaseDirection();
            if (!document.IsChanging())
            {
                document.BeginChanges(BendConstants.CreateFragmentsCaption);
            }
            return BendLineBuilder.CreateLcsList(points, c, document, angle, settings.Pitch);
        }

        /// <summary>
        /// Builds or extends the main fragments, groups them, attaches connector fragments and
        /// returns only the end connector fragments that CreateAttachedFragments hands back; the
        /// main ones stay in Fragments. c asks existing fragments to move to new LCS. d skips the
        /// connection refresh and also enables the final boolean subtraction.
        /// </summary>
        public List<Fragment3D> CreateFragments(bool c, bool d)
        {
            List<Fragment3D> list = new List<Fragment3D>();
            if (IsInteractive)
            {
                TFlex.Application.DoEvents();
                if (IsAborted)
                {
                    return list;
                }
            }
            // A standard legend needs all three label profiles, otherwise nothing is built. Custom
            // legends skip this check.
            if (settings.GetLegend().Kind == BendKind.Standard && (settings.GetLabel().StartProfile == null || settings.GetLabel().EndProfile == null || settings.GetLabel().MiddleProfile == null))
            {
                return list;
            }
            // First build creates a fragment for every point. Later builds keep existing fragments
            // and add fragments only for new points.
            if (fragments == null || fragments.Count == 0)
            {
                this.CreateInitialFragments(true, d);
            }
            else
            {
                this.AppendFragments(true, c, d);
            }
            // LCS creation can yield nothing, for example with no points, and then no fragment
            // exists to group or attach to.
            if (fragments == null || fragments.Count == 0)
            {
                return list;
            }
            if (IsInteractive)
            {
                TFlex.Application.DoEvents();
                if (IsAborted)
                {
                    return list;
                }
            }
            // Groups must exist before the loop so each fragment and its connector parts can be
            // added to them.
            EnsureGroups();
            App.Naming.DocumentHelper.Refresh(document);
            List<Operation> list2 = new List<Operation>();
            foreach (Fragment3D c2 in fragments)
            {
                ((Object3D)c2).VisibleInScene = true;
                // Custom-legend fragments are excluded from the bill of materials, while others
                // are included normally. Both kinds stay unseparated.
                if (settings.GetLegend().Kind == BendKind.Custom)
                {
                    c2.IncludeInNewBom = IncludeInBom.None;
                    c2.Separated = false;
                }
                else
                {
                    c2.IncludeInNewBom = IncludeInBom.Normal;
                    c2.Separated = false;
                }
                ((ModelObject)c2).Regenerate(App.Naming.DocumentHelper.FullRegenerate);
                if (mainGroup != null)
                {
                    mainGroup.Add((Object3D)c2);
                }
                // Connector fragments are attached only for non-custom legends. The operations
                // they produce collect in list2 for the subtraction below.
                if (settings.GetLegend().Kind != BendKind.Custom)
                {
                    list.AddRange(this.CreateAttachedFragments(c2, subGroup, mainGroup, list2));
                }
                App.Naming.DocumentHelper.Refresh(document);
                if (IsInteractive)
                {
                    TFlex.Application.DoEvents();
                    if (IsAborted)
                    {
                        return list;
                    }
                }
            }
            // Non-short-circuit &, so both sides are evaluated. With three collected operations,
            // the first becomes the only first operand and the other two are subtracted from it.
            // The result joins subGroup.
            if (list2.Count > 1 & d)
            {
                BooleanOperation booleanOperation = new BooleanOperation(document);
                booleanOperation.FirstOperands.Add(list2.First());
                for (int i = 1; i < list2.Count; i++)
                {
                    booleanOperation.SecondOperands.Add(list2[i]);
                }
                booleanOperation.Function = BooleanOperation.FunctionType.Subtraction;
                ((ModelObject)booleanOperation).Regenerate(false);
                if (subGroup != null)
                {
                    subGroup.Add(booleanOperation);
                }
            }
            return list;
        }

        /// <summary>
        /// true stores each fragment file in the assembly folder. false stores it under the folder
        /// string from the string table. Every fragment is made visible and regenerated so the
        /// change takes effect.
        /// </summary>
        internal void ApplyFragmentSettings(bool c)
        {
            using (List<Fragment3D>.Enumerator enumerator = fragments.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Fragment3D current = enumerator.Current;
                    current.SaveFragmentToAssemblyFolder = c;
                    current.FragmentFileFolder = (c ? BendConstants.AssemblyFolder : StringTable.GetString0());
                    ((Object3D)current).VisibleInScene = true;
                    ((ModelObject)current).Regenerate(App.Naming.DocumentHelper.FullRegenerate);
                }
            }
        }

        /// <summary>
        /// Creates missing groups. The main group name is built from a string-table prefix and
        /// BendConstants.GroupName and passed through global::a.DocumentHelper.A and NameHelper.A.
        /// num is always 1, so the sub-group name always ends in 1. The sub-group is added to the
        /// main group only when it is newly created here.
        /// </summary>
        internal void EnsureGroups()
        {
            int num = 1;
            if (mainGroup == null)
            {
                string name = NameHelper.A(global::a.DocumentHelper.A(document, StringTable.GetString4() + BendConstants.GroupName));
                mainGroup = new Model3DObjectGroup(document, name, ObjectType.Model3DObjectGroup);
            }
            // When the sub-group already exists the method returns, even if the main group was
            // just created, so that new main group does not gain the existing sub-group.
            if (subGroup != null)
            {
                return;
            }
            subGroup = new Model3DObjectGroup(document, BendConstants.SubGroupPrefix + StringTable.GetString3() + BendConstants.GroupName + StringTable.GetString3() + num.ToString(), ObjectType.Model3DObjectGroup);
            if (mainGroup == null)
            {
                return;
            }
            mainGroup.Add(subGroup);
        }

        /// <summary>
        /// Refreshes the document after every fragment, even when mainGroup is null and nothing was
        /// added.
        /// </summary>
        internal void AddFragmentsToGroup()
        {
            using (List<Fragment3D>.Enumerator enumerator = fragments.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Fragment3D current = enumerator.Current;
                    if (mainGroup != null)
                    {
                        mainGroup.Add(current);
                    }
                    App.Naming.DocumentHelper.Refresh(document);
                }
            }
        }

        /// <summary>
        /// Inserts connector fragments onto host fragment c. Post and corner, end and step
        /// fragments go into subGroup d, anchored fragments go into mainGroup e, and cut operations
        /// go to f. Each tuple supplies the three ConnectorDescriptor arguments in order. Only the
        /// end fragments are returned.
        /// </summary>
        private List<Fragment3D> CreateAttachedFragments(Fragment3D c, Model3DObjectGroup d, Model3DObjectGroup e, List<Operation> f)
        {
            List<Fragment3D> list = new List<Fragment3D>();
            List<Tuple<string, string, string>> list2 = new List<Tuple<string, string, string>>();
            List<Tuple<string, string, string>> list3 = new List<Tuple<string, string, string>>();
            List<Tuple<string, string, string>> list4 = new List<Tuple<string, string, string>>();
            List<Tuple<string, string, string>> list5 = new List<Tuple<string, string, string>>();
            List<Tuple<string, string, string>> list6 = new List<Tuple<string, string, string>>();
            List<Fragment3D> list7 = new List<Fragment3D>();
            List<Fragment3D> list8 = new List<Fragment3D>();
            List<Fragment3D> list9 = new List<Fragment3D>();
            List<Fragment3D> list10 = new List<Fragment3D>();
            // An end connector is always requested, whatever the frame settings.
            list2.Add(Tuple.Create(StringTable.GetString5(), ConnectorConstants.EndFragment, StringTable.GetString6()));
            if (settings.GetFrame().GetStep().GetMode() == 1)
            {
                list3.Add(Tuple.Create(StringTable.GetString7(), AppPaths.GetFragmentsFolder() + AppPaths.GetStepFileName(), StringTable.GetString6()));
            }
            // The anchored connector needs an anchored base mode, an anchor check mode and a
            // non-custom legend.
            if (settings.GetFrame().GetBase().GetModeKind() == BendConstants.ModeKind.Anchored && settings.GetFrame().GetProfile().GetCheckMode() == BendConstants.CheckMode.Anchor && settings.GetLegend().Kind != BendKind.Custom)
            {
                list4.Add(Tuple.Create(StringTable.GetString8(), BendConstants.AnchorFragment, StringTable.GetString2()));
            }
            // Post mode 0 adds one post and, when the pitch angle allows it, one corner. Extra
            // post mode 1 doubles both.
            if (settings.GetFrame().GetGeneral().GetPostMode() == 0)
            {
                list6.Add(Tuple.Create(StringTable.GetString9(), AttachmentNames.PostNode, ModelFactory.ConnectorLcsName));
                string item = StringTable.GetString10();
                // Picks the corner LCS name from the pitch and repeat signs. MaxPitch 270 with
                // Repeat 1, or MaxPitch 90 with Repeat -1, selects the alternate name, while
                // MaxPitch 90 with Repeat 1 keeps the default. MaxPitch exactly 180 never selects
                // the alternate.
                if (settings.MaxPitch > 180.0 && settings.Repeat > 0 || (settings.MaxPitch < 180.0 && settings.Repeat < 0))
                {
                    item = StringTable.GetString11();
                }
                // A corner is placed only when MaxPitch is not a multiple of 180 within 1e-5. Both
                // 90 and -90 leave a remainder of magnitude 90 and get a corner, while 180 and 360
                // leave 0 and do not.
                if (Math.Abs(settings.MaxPitch % 180.0) > 1E-05)
                {
                    list5.Add(Tuple.Create(StringTable.GetString12(), AttachmentNames.CornerNode, item));
                }
                if (settings.GetFrame().GetGeneral().GetExtraPostMode() == 1)
                {
                    list6.Add(Tuple.Create(StringTable.GetString13(), AttachmentNames.PostNode, ModelFactory.ConnectorLcsName));
                    if (Math.Abs(settings.MaxPitch % 180.0) > 1E-05)
                    {
                        list5.Add(Tuple.Create(StringTable.GetString14(), AttachmentNames.CornerNode, item));
                    }
                }
                // list8 is filled by InsertConnectors. The attribute loop runs before the corner
                // fragments are inserted into the same list, so only the post fragments receive
                // the result attribute.
                FragmentOps.InsertConnectors(c, (from item2 in list6
                         select new ConnectorDescriptor(item2.Item1, item2.Item2, item2.Item3)).ToList(), true, list8, d, StringTable.GetString0(), false, true, false, true, null);
                foreach (Fragment3D current in list8)
                {
                    ((ModelObject)current).GetAttributes().SetTextAttribute(Result.AttributeName, Result.AttributeValue);
                }
                FragmentOps.InsertConnectors(c, (from item2 in list5
                         select new ConnectorDescriptor(item2.Item1, item2.Item2, item2.Item3)).ToList(), true, list8, d, StringTable.GetString0(), false, true, false, true, null);
            }
            FragmentOps.InsertConnectors(c, (from item2 in list2
                     select new ConnectorDescriptor(item2.Item1, item2.Item2, item2.Item3)).ToList(), true, list7, d, StringTable.GetString0(), false, true, false, true, null);
            if (settings.GetFrame().GetStep().GetMode() == 1)
            {
                FragmentOps.InsertConnectors(c, (from item2 in list3
                         select new ConnectorDescriptor(item2.Item1, item2.Item2, item2.Item3)).ToList(), true, list9, d, StringTable.GetString0(), false, true, false, true, null);
            }
            // Anchored fragments are inserted into the main group e rather than the sub-group.
            if (settings.GetFrame().GetBase().GetModeKind() == BendConstants.ModeKind.Anchored && settings.GetFrame().GetProfile().GetCheckMode() == BendConstants.CheckMode.Anchor)
            {
                FragmentOps.InsertConnectors(c, (from item2 in list4
                         select new ConnectorDescriptor(item2.Item1, item2.Item2, item2.Item3)).ToList(), true, list10, e, StringTable.GetString0(), false, true, false, true, null);
            }
            // End fragments are regenerated and finished before being added to the returned list.
            foreach (Fragment3D current2 in list7)
            {
                ((ModelObject)current2).Regenerate(false);
                FragmentOps.FinishFragment(current2);
            }
            list.AddRange(list7);
            // Step fragments go through FixConnectorFragment before regeneration, so any
            // re-anchoring is part of the regenerated result.
            foreach (Fragment3D current3 in list9)
            {
                this.FixConnectorFragment(current3);
                ((ModelObject)current3).Regenerate(false);
                FragmentOps.FinishFragment(current3);
            }
            // Post and corner fragments are regenerated, reset through
            // ParameterValue.ResetFragment and then have their connector node shown.
            foreach (Fragment3D current4 in list8)
            {
                ((ModelObject)current4).Regenerate(false);
                ParameterValue.ResetFragment(current4);
                this.ShowConnectorNode(current4);
            }
            // Cut operations are produced only when post or corner fragments exist and the label's
            // bend uses CutMode.Cut. Each non-null operation goes to the caller's list for the
            // later subtraction and also into the sub-group when one is given.
            bool flag = false;
            if (list8.Count > 0 && settings.GetLabel().GetBend() != null && settings.GetLabel().GetBend().GetCutMode() == CutMode.Cut)
            {
                flag = true;
            }
            if (flag)
            {
                using (List<Fragment3D>.Enumerator enumerator8 = list8.GetEnumerator())
                {
                    while (enumerator8.MoveNext())
                    {
                        Fragment3D current5 = enumerator8.Current;
                        Operation operation = BendLineBuilder.SyncConnectorFragment(settings.GetLabel().GetBend(), current5, ((ModelObject)current5).Document);
                        if (operation != null)
                        {
                            f.Add(operation);
                            if (d != null)
                            {
                                d.Add(operation);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Does nothing when the fragment has no node under the string-table name. Otherwise the
        /// node becomes a regular, visible object and is regenerated.
        /// </summary>
        private void ShowConnectorNode(Fragment3D c)
        {
            Node3D node3D = ConnectorLookup.FindNode(c, StringTable.GetString15());
            if (node3D == null)
            {
                return;
            }
            ((Object3D)node3D).Auxiliary = false;
            ((Object3D)node3D).VisibleInScene = true;
            ((ModelObject)node3D).Regenerate(false);
        }

        /// <summary>
        /// Acts only when the fragment's text property, formed from the connector property prefix
        /// and a string-table key, equals the expected string-table value. The fragment is then
        /// re-anchored through the named source LCS to its own target LCS.
        /// </summary>
        private void FixConnectorFragment(Fragment3D c)
        {
            string textProperty = ((ModelObject)c).GetTextProperty(ConnectorConstants.PropertyPrefix + StringTable.GetString16());
            if (string.IsNullOrWhiteSpace(textProperty) || !textProperty.Equals(StringTable.GetString17()))
            {
                return;
            }
            c.FixByFragmentLCS(StringTable.GetString18(), c.TargetLCS);
        }

        /// <summary>
        /// Delegates to CreateFragments with both flags false. Connections are therefore rebuilt
        /// and pushed into existing fragments, existing fragments keep their LCS, and no
        /// subtraction is made.
        /// </summary>
        public List<Fragment3D> CreateFragmentsForDocument(Document c, bool d, bool e, bool f)
        {
            return this.CreateFragments(false, false);
        }

        /// <summary>
        /// Builds preview decorations at the fragments' connector LCS. c re-anchors existing
        /// fragments, d switches to highlight colours and e skips the connection refresh. All three
        /// label profiles are required regardless of legend kind. Fragments are created through the
        /// same initial-or-append path as CreateFragments.
        /// </summary>
        public List<Decoration> CreateDecorations(bool c, bool d, bool e)
        {
            List<Decoration> list = new List<Decoration>();
            if (settings.GetLabel().StartProfile == null || settings.GetLabel().EndProfile == null || settings.GetLabel().MiddleProfile == null)
            {
                return list;
            }
            if (fragments == null || fragments.Count == 0)
            {
                this.CreateInitialFragments(false, e);
            }
            else
            {
                this.AppendFragments(false, c, e);
            }
            if (fragments == null || fragments.Count == 0)
            {
                return list;
            }
            isDecorated = true;
            App.Naming.DocumentHelper.Refresh(document);
            // For each fragment, LCS are looked up by string-table names for start, middle and end
            // profiles, then for step and posts under the same frame conditions
            // CreateAttachedFragments uses to insert them.
            foreach (Fragment3D c2 in fragments)
            {
                List<LCS> list2 = ConnectorLookup.FindLcs(c2, StringTable.GetString19());
                List<LCS> list3 = ConnectorLookup.FindLcs(c2, StringTable.GetString20());
                List<LCS> list4 = ConnectorLookup.FindLcs(c2, StringTable.GetString21());
                list.AddRange(this.CreateProfileDecorations(list2, settings.GetLabel().StartProfile, d));
                list.AddRange(this.CreateProfileDecorations(list3, settings.GetLabel().MiddleProfile, d));
                list.AddRange(this.CreateProfileDecorations(list4, settings.GetLabel().EndProfile, d));
                if (settings.GetFrame().GetStep().GetMode() == 1)
                {
                    List<LCS> list5 = ConnectorLookup.FindLcs(c2, StringTable.GetString22());
                    list.AddRange(this.CreateScaledDecorations(list5, settings.GetLabel().StartProfile, settings.GetFrame().GetStep().GetOffset(), d));
                }
                if (settings.GetFrame().GetGeneral().GetPostMode() == 0)
                {
                    List<LCS> list6 = ConnectorLookup.FindLcs(c2, StringTable.GetString23());
                    list.AddRange(this.CreateBendDecorations(list6, settings.GetLabel().GetBend(), d));
                    if (settings.GetFrame().GetGeneral().GetExtraPostMode() == 1)
                    {
                        List<LCS> list7 = ConnectorLookup.FindLcs(c2, StringTable.GetString24());
                        list.AddRange(this.CreateBendDecorations(list7, settings.GetLabel().GetBend(), d));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Draws one connector-shaped label per LCS, sized from the profile's width and height. Its
        /// length is the step offset times the document scale, so an offset of 50 at scale 2 is
        /// passed as 100. Nothing is drawn for an empty list or a null profile.
        /// </summary>
        private List<Decoration> CreateScaledDecorations(List<LCS> c, ParameterValue d, double e, bool f)
        {
            List<Decoration> list = new List<Decoration>();
            if (c == null || c.Count == 0 || d == null)
            {
                return list;
            }
            Color color = BendConstants.DefaultColor;
            Color color2 = BendConstants.DefaultColor;
            if (f)
            {
                color = BendConstants.HighlightColor;
                color2 = BendConstants.HighlightFillColor;
            }
            using (List<LCS>.Enumerator enumerator = c.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    LCS current = enumerator.Current;
                    LabelBuilder labelBuilder = new LabelBuilder();
                    labelBuilder.SetKind(LabelKind.Connector);
                    labelBuilder.SetWidth(d.GetWidth());
                    labelBuilder.SetHeight(d.GetHeight());
                    ParameterValue value = ParameterValue.FromLabel(labelBuilder);
                    // Four zero offsets are passed, so the decoration sits directly on the LCS.
                    List<double> offsets = Enumerable.ToList(Enumerable.Repeat(0.0, 4));
                    list.AddRange(BendLineBuilder.BuildConnectorDecorations(document, current, value, e * global::a.DocumentHelper.GetScale(document), offsets, 0.0, 0.0, 0.0, color, color2));
                }
            }
            return list;
        }

        /// <summary>
        /// Like CreateScaledDecorations, but the size and length come from the bend operation's
        /// width, height and length, and the label offset from settings is applied. Nothing is
        /// drawn when the list is empty or the bend is null.
        /// </summary>
        private List<Decoration> CreateBendDecorations(List<LCS> c, BendOperation d, bool e)
        {
            List<Decoration> list = new List<Decoration>();
            if (c == null || c.Count == 0 || d == null)
            {
                return list;
            }
            Color color = BendConstants.DefaultColor;
            Color color2 = BendConstants.DefaultColor;
            if (e)
            {
                color = BendConstants.HighlightColor;
                color2 = BendConstants.HighlightFillColor;
            }
            using (List<LCS>.Enumerator enumerator = c.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    LCS current = enumerator.Current;
                    LabelBuilder labelBuilder = new LabelBuilder();
                    labelBuilder.SetKind(LabelKind.Connector);
                    labelBuilder.SetWidth(d.GetWidth().Value);
                    labelBuilder.SetHeight(d.GetHeight().Value);
                    ParameterValue value = ParameterValue.FromLabel(labelBuilder);
                    List<double> offsets = Enumerable.ToList(Enumerable.Repeat(0.0, 4));
                    list.AddRange(BendLineBuilder.BuildConnectorDecorations(document, current, value, d.GetLength().Value * global::a.DocumentHelper.GetScale(document), offsets, settings.GetLabel().GetOffset(), 0.0, 0.0, color, color2));
                }
            }
            return list;
        }

        /// <summary>
        /// Produces decorations for all LCS in one BendLineBuilder.BuildDecorations call, with
        /// highlight colours when e is set.
        /// </summary>
        private List<Decoration> CreateProfileDecorations(List<LCS> c, ParameterValue d, bool e)
        {
            List<Decoration> list = new List<Decoration>();
            if (c == null || c.Count == 0 || d == null)
            {
                return list;
            }
            Color color = BendConstants.DefaultColor;
            Color color2 = BendConstants.DefaultColor;
            if (e)
            {
                color = BendConstants.HighlightColor;
                color2 = BendConstants.HighlightFillColor;
            }
            list.AddRange(BendLineBuilder.BuildDecorations(c, d, document, color, color2));
            return list;
        }

        /// <summary>
        /// Strips attributes from every tracked fragment through FragmentOps.RemoveAttributes. The
        /// fragments themselves stay in the document and in the list.
        /// </summary>
        internal void RemoveFragmentAttributes()
        {
            using (List<Fragment3D>.Enumerator enumerator = fragments.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Fragment3D current = enumerator.Current;
                    FragmentOps.RemoveAttributes(current, false, false);
                }
            }
        }

        /// <summary>
        /// Must run, directly or through a build call without the skip flag, before connections are
        /// applied. Otherwise the connections field keeps stale values or null.
        /// </summary>
        public void RefreshParameters()
        {
            connections = BuildConnections(this.GetSettings(), false, false, StringTable.GetString0());
        }

        /// <summary>
        /// Helper that creates a numeric connection. TextConnection below is its counterpart for
        /// string values.
        /// </summary>
        private static FragmentConnection NumberConnection(string name, double value)
        {
            FragmentConnection connection = new FragmentConnection(name);
            connection.SetValue(value);
            return connection;
        }

        private static FragmentConnection TextConnection(string name, string value)
        {
            FragmentConnection connection = new FragmentConnection(name);
            connection.SetText(value);
            return connection;
        }

        /// <summary>
        /// Collects parameter values for a fragment from settings. d and e are forwarded to the
        /// builders that vary by them, and f suffixes the start-profile names. Only Standard and
        /// Custom legends get the detailed lists. Any other kind gets just the final entry, and
        /// null settings get an empty list. Names can repeat across builders, and each occurrence
        /// stays in the list in order.
        /// </summary>
        internal static List<FragmentConnection> BuildConnections(ViewSettings c, bool d, bool e, string f)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            if (c == null)
            {
                return list;
            }
            if (c.GetLegend().Kind == BendKind.Standard)
            {
                list.AddRange(BuildLabelConnections(c, f));
                list.AddRange(BuildFrameConnections(c, d, e));
                list.AddRange(BuildAngleConnections(c, e));
                list.AddRange(BuildBendConnections(c, d));
                list.AddRange(BuildProfileConnections(c, d));
            }
            else if (c.GetLegend().Kind == BendKind.Custom)
            {
                list.AddRange(BuildLabelConnections(c, f));
                list.AddRange(BuildSimpleConnections(c, d, e));
                list.AddRange(BuildZeroAngleConnections(c, e));
                list.AddRange(BuildBendConnections(c, d));
                list.AddRange(BuildTintConnections(c, d));
                list.AddRange(BuildExtraConnections(c));
            }
            // A fixed zero entry always closes the list when settings exist.
            list.Add(NumberConnection(StringTable.GetString25(), 0.0));
            return list;
        }

        /// <summary>
        /// Converts the legend's free parameters: Parameter values become numeric connections,
        /// strings become text connections and other value types are skipped. Order follows
        /// dictionary enumeration.
        /// </summary>
        public static IEnumerable<FragmentConnection> BuildExtraConnections(ViewSettings c)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            Dictionary<string, object> dictionary = c.GetLegend().GetParameters();
            using (Dictionary<string, object>.Enumerator enumerator = dictionary.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, object> current = enumerator.Current;
                    if (current.Value is Parameter)
                    {
                        list.Add(NumberConnection(current.Key, ((Parameter)current.Value).Value));
                    }
                    else if (current.Value is string)
                    {
                        list.Add(TextConnection(current.Key, (string)current.Value));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Computes side lengths from three post models. The first must be usable or the list is
        /// empty. A missing second or third model falls back to the first model's length, so with
        /// only the first model present all three entries carry the same value. Entries are written
        /// in the order second, first, third.
        /// </summary>
        internal static List<FragmentConnection> BuildLengthConnections(PostModel c, PostModel d, PostModel e)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            if (c == null || c.Core() == null || c.Core().GetSettings() == null || c.Core().GetSettings().GetFrame() == null)
            {
                return list;
            }
            double num = BendLineBuilder.ComputeSideLength(c.Core().GetSettings().GetFrame().GetGeneral(), c.Core().GetSettings().GetFrame().GetDimensions(), c.Core().GetSettings().GetLabel(), c.Core().GetSettings().GetLegend(), c.Core().GetSettings().GetLegend().Coating);
            double val = num;
            double val2 = num;
            if (d != null && d.Core() != null && d.Core().GetSettings() != null && d.Core().GetSettings().GetFrame() != null)
            {
                val = BendLineBuilder.ComputeSideLength(d.Core().GetSettings().GetFrame().GetGeneral(), d.Core().GetSettings().GetFrame().GetDimensions(), d.Core().GetSettings().GetLabel(), d.Core().GetSettings().GetLegend(), d.Core().GetSettings().GetLegend().Coating);
            }
            if (e != null && e.Core() != null && e.Core().GetSettings() != null && e.Core().GetSettings().GetFrame() != null)
            {
                val2 = BendLineBuilder.ComputeSideLength(e.Core().GetSettings().GetFrame().GetGeneral(), e.Core().GetSettings().GetFrame().GetDimensions(), e.Core().GetSettings().GetLabel(), e.Core().GetSettings().GetLegend(), e.Core().GetSettings().GetLegend().Coating);
            }
            list.Add(NumberConnection(StringTable.GetString26(), val));
            list.Add(NumberConnection(StringTable.GetString27(), num));
            list.Add(NumberConnection(StringTable.GetString28(), val2));
            return list;
        }

        /// <summary>
        /// Yields nothing when the label has no bend operation.
        /// </summary>
        internal static List<FragmentConnection> BuildBendConnections(ViewSettings c, bool d)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            if (c.GetLabel().GetBend() != null && c.GetLabel().GetBend() != null)
            {
                list.AddRange(BuildConnectionsFromBend(c.GetLabel().GetBend()));
            }
            return list;
        }

        /// <summary>
        /// Flattens one bend operation into named values. Enums become either a text choice or a
        /// 0/1 flag, and dimension wrappers are read through Value. A switch case that is not
        /// listed adds no entry for that name. For example, Third placement sets the first
        /// placement name but not the end or side placement names.
        /// </summary>
        private static List<FragmentConnection> BuildConnectionsFromBend(BendOperation c)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            list.Add(TextConnection(StringTable.GetString29(), ModelFactory.GetKindName(c.GetKind())));
            list.Add(NumberConnection(StringTable.GetString30(), c.GetWidth().Value));
            list.Add(NumberConnection(StringTable.GetString31(), c.GetHeight().Value));
            list.Add(NumberConnection(StringTable.GetString32(), c.GetDepth().Value));
            list.Add(NumberConnection(StringTable.GetString33(), c.GetThickness().Value));
            list.Add(NumberConnection(StringTable.GetString34(), c.GetOffset().Value));
            list.Add(NumberConnection(StringTable.GetString35(), c.GetLength().Value));
            switch (c.GetPlacement())
            {
                case PlacementKind.First:
                    list.Add(TextConnection(StringTable.GetString36(), StringTable.GetString37()));
                    break;
                case PlacementKind.Second:
                    list.Add(TextConnection(StringTable.GetString36(), StringTable.GetString38()));
                    break;
                case PlacementKind.Third:
                    list.Add(TextConnection(StringTable.GetString36(), StringTable.GetString39()));
                    break;
            }
            list.Add(NumberConnection(StringTable.GetString40(), c.GetRadius().Value));
            list.Add(TextConnection(StringTable.GetString41(), c.GetName()));
            switch (c.GetDirection())
            {
                case DirectionKind.Forward:
                    list.Add(TextConnection(StringTable.GetString42(), StringTable.GetString43()));
                    break;
                case DirectionKind.Backward:
                    list.Add(TextConnection(StringTable.GetString42(), StringTable.GetString44()));
                    break;
            }
            // An open end always reports 0 here. Other end kinds report the shape kind's integer
            // value.
            if (c.GetDetails().GetEndKind() == EndKind.Open)
            {
                list.Add(NumberConnection(StringTable.GetString45(), 0.0));
            }
            else
            {
                list.Add(NumberConnection(StringTable.GetString45(), (double)(int)c.GetDetails().GetShape().GetKind()));
            }
            switch (c.GetDetails().GetShape().GetForm())
            {
                case ShapeForm.None:
                    list.Add(TextConnection(StringTable.GetString46(), StringTable.GetString37()));
                    break;
                case ShapeForm.Round:
                    list.Add(TextConnection(StringTable.GetString46(), StringTable.GetString47()));
                    break;
                case ShapeForm.Square:
                    list.Add(TextConnection(StringTable.GetString46(), StringTable.GetString48()));
                    break;
                case ShapeForm.Oval:
                    list.Add(TextConnection(StringTable.GetString46(), StringTable.GetString49()));
                    break;
                case ShapeForm.Slot:
                    list.Add(TextConnection(StringTable.GetString46(), StringTable.GetString50()));
                    break;
            }
            list.Add(NumberConnection(StringTable.GetString51(), c.GetDetails().GetShape().GetWidth().Value));
            list.Add(NumberConnection(StringTable.GetString52(), c.GetDetails().GetShape().GetHeight().Value));
            list.Add(NumberConnection(StringTable.GetString53(), c.GetDetails().GetShape().GetDepth().Value));
            list.Add(NumberConnection(StringTable.GetString54(), c.GetDetails().GetShape().GetRadius().Value));
            list.Add(NumberConnection(StringTable.GetString55(), c.GetDetails().GetShape().GetOffsetX().Value));
            list.Add(NumberConnection(StringTable.GetString56(), c.GetDetails().GetShape().GetOffsetY().Value));
            switch (c.GetEndPlacement())
            {
                case PlacementKind.First:
                    list.Add(TextConnection(StringTable.GetString57(), StringTable.GetString37()));
                    break;
                case PlacementKind.Second:
                    list.Add(TextConnection(StringTable.GetString57(), StringTable.GetString38()));
                    break;
            }
            list.Add(NumberConnection(StringTable.GetString58(), c.GetGap().Value));
            switch (c.GetDetails().GetEndKind())
            {
                // Cap and RoundCap share one text value and set the flag to 1. Plain, Chamfer,
                // Fillet and Open set the flag to 0.
                case EndKind.Plain:
                    list.Add(TextConnection(StringTable.GetString59(), StringTable.GetString60()));
                    list.Add(NumberConnection(StringTable.GetString61(), 0.0));
                    break;
                case EndKind.Chamfer:
                    list.Add(TextConnection(StringTable.GetString59(), StringTable.GetString62()));
                    list.Add(NumberConnection(StringTable.GetString61(), 0.0));
                    break;
                case EndKind.Fillet:
                    list.Add(TextConnection(StringTable.GetString59(), StringTable.GetString63()));
                    list.Add(NumberConnection(StringTable.GetString61(), 0.0));
                    break;
                case EndKind.Cap:
                    list.Add(TextConnection(StringTable.GetString59(), StringTable.GetString64()));
                    list.Add(NumberConnection(StringTable.GetString61(), 1.0));
                    break;
                case EndKind.RoundCap:
                    list.Add(TextConnection(StringTable.GetString59(), StringTable.GetString64()));
                    list.Add(NumberConnection(StringTable.GetString61(), 1.0));
                    break;
                case EndKind.Open:
                    list.Add(TextConnection(StringTable.GetString59(), StringTable.GetString60()));
                    list.Add(NumberConnection(StringTable.GetString61(), 0.0));
                    break;
            }
            switch (c.GetDetails().GetSideKind())
            {
                // The reversed variants reuse the left or right text and differ only by the flag,
                // 1 instead of 0.
                case SideKind.Left:
                    list.Add(TextConnection(StringTable.GetString65(), StringTable.GetString66()));
                    list.Add(NumberConnection(StringTable.GetString67(), 0.0));
                    break;
                case SideKind.Right:
                    list.Add(TextConnection(StringTable.GetString65(), StringTable.GetString68()));
                    list.Add(NumberConnection(StringTable.GetString67(), 0.0));
                    break;
                case SideKind.LeftReversed:
                    list.Add(TextConnection(StringTable.GetString65(), StringTable.GetString66()));
                    list.Add(NumberConnection(StringTable.GetString67(), 1.0));
                    break;
                case SideKind.RightReversed:
                    list.Add(TextConnection(StringTable.GetString65(), StringTable.GetString68()));
                    list.Add(NumberConnection(StringTable.GetString67(), 1.0));
                    break;
            }
            list.Add(NumberConnection(StringTable.GetString69(), c.GetDetails().GetFirstSize().Value));
            list.Add(NumberConnection(StringTable.GetString70(), c.GetDetails().GetSecondSize().Value));
            // In non-uniform mode the seven start values are read from indices 0 to 6, so the
            // array needs at least seven entries. In uniform mode index 0 is copied to all seven
            // names, so a first value of 12 gives 12 seven times.
            if (c.GetDetails().GetStartMode() != ValueMode.Uniform)
            {
                list.Add(NumberConnection(StringTable.GetString71(), c.GetDetails().GetStartValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString72(), c.GetDetails().GetStartValues()[1].Value));
                list.Add(NumberConnection(StringTable.GetString73(), c.GetDetails().GetStartValues()[2].Value));
                list.Add(NumberConnection(StringTable.GetString74(), c.GetDetails().GetStartValues()[3].Value));
                list.Add(NumberConnection(StringTable.GetString75(), c.GetDetails().GetStartValues()[4].Value));
                list.Add(NumberConnection(StringTable.GetString76(), c.GetDetails().GetStartValues()[5].Value));
                list.Add(NumberConnection(StringTable.GetString77(), c.GetDetails().GetStartValues()[6].Value));
            }
            else
            {
                list.Add(NumberConnection(StringTable.GetString71(), c.GetDetails().GetStartValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString72(), c.GetDetails().GetStartValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString73(), c.GetDetails().GetStartValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString74(), c.GetDetails().GetStartValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString75(), c.GetDetails().GetStartValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString76(), c.GetDetails().GetStartValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString77(), c.GetDetails().GetStartValues()[0].Value));
            }
            // End values follow the same rule as start values: indices 0 to 6 in non-uniform mode,
            // index 0 repeated otherwise.
            if (c.GetDetails().GetEndMode() != ValueMode.Uniform)
            {
                list.Add(NumberConnection(StringTable.GetString78(), c.GetDetails().GetEndValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString79(), c.GetDetails().GetEndValues()[1].Value));
                list.Add(NumberConnection(StringTable.GetString80(), c.GetDetails().GetEndValues()[2].Value));
                list.Add(NumberConnection(StringTable.GetString81(), c.GetDetails().GetEndValues()[3].Value));
                list.Add(NumberConnection(StringTable.GetString82(), c.GetDetails().GetEndValues()[4].Value));
                list.Add(NumberConnection(StringTable.GetString83(), c.GetDetails().GetEndValues()[5].Value));
                list.Add(NumberConnection(StringTable.GetString84(), c.GetDetails().GetEndValues()[6].Value));
            }
            else
            {
                list.Add(NumberConnection(StringTable.GetString78(), c.GetDetails().GetEndValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString79(), c.GetDetails().GetEndValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString80(), c.GetDetails().GetEndValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString81(), c.GetDetails().GetEndValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString82(), c.GetDetails().GetEndValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString83(), c.GetDetails().GetEndValues()[0].Value));
                list.Add(NumberConnection(StringTable.GetString84(), c.GetDetails().GetEndValues()[0].Value));
            }
            list.Add(NumberConnection(StringTable.GetString85(), c.GetDetails().GetThirdSize().Value));
            list.Add(NumberConnection(StringTable.GetString86(), c.GetAngle().Value));
            list.Add(NumberConnection(StringTable.GetString87(), c.GetDetails().GetShape().GetAngle().Value));
            list.Add(NumberConnection(StringTable.GetString88(), c.GetDetails().GetShape().GetStep().Value));
            list.Add(NumberConnection(StringTable.GetString89(), c.GetDetails().GetShape().GetGap().Value));
            list.Add(NumberConnection(StringTable.GetString90(), c.GetDetails().GetLeftSize().Value));
            list.Add(NumberConnection(StringTable.GetString91(), c.GetDetails().GetRightSize().Value));
            list.Add(NumberConnection(StringTable.GetString92(), c.GetDetails().GetTopSize().Value));
            list.Add(NumberConnection(StringTable.GetString93(), c.GetDetails().GetBottomSize().Value));
            // The start edge reports 0 for None and 1 for First, and any other value adds no
            // entry. The end edge below uses Second as its 1 case.
            switch (c.GetDetails().GetShape().GetStartEdge())
            {
                case EdgeKind.None:
                    list.Add(NumberConnection(StringTable.GetString94(), 0.0));
                    break;
                case EdgeKind.First:
                    list.Add(NumberConnection(StringTable.GetString94(), 1.0));
                    break;
            }
            switch (c.GetDetails().GetShape().GetEndEdge())
            {
                case EdgeKind.None:
                    list.Add(NumberConnection(StringTable.GetString95(), 0.0));
                    break;
                case EdgeKind.Second:
                    list.Add(NumberConnection(StringTable.GetString95(), 1.0));
                    break;
            }
            // Round, Chamfer and Step turn the corner flag on, and None and Undefined leave it
            // off. Chamfer shares its text value with None and Undefined.
            switch (c.GetCornerKind())
            {
                case CornerKind.None:
                    list.Add(NumberConnection(StringTable.GetString96(), 0.0));
                    list.Add(TextConnection(StringTable.GetString97(), StringTable.GetString98()));
                    break;
                case CornerKind.Round:
                    list.Add(NumberConnection(StringTable.GetString96(), 1.0));
                    list.Add(TextConnection(StringTable.GetString97(), StringTable.GetString99()));
                    break;
                case CornerKind.Chamfer:
                    list.Add(NumberConnection(StringTable.GetString96(), 1.0));
                    list.Add(TextConnection(StringTable.GetString97(), StringTable.GetString98()));
                    break;
                case CornerKind.Step:
                    list.Add(NumberConnection(StringTable.GetString96(), 1.0));
                    list.Add(TextConnection(StringTable.GetString97(), StringTable.GetString100()));
                    break;
                case CornerKind.Undefined:
                    list.Add(NumberConnection(StringTable.GetString96(), 0.0));
                    list.Add(TextConnection(StringTable.GetString97(), StringTable.GetString98()));
                    break;
            }
            switch (c.GetSidePlacement())
            {
                case PlacementKind.First:
                    list.Add(TextConnection(StringTable.GetString101(), StringTable.GetString37()));
                    break;
                case PlacementKind.Second:
                    list.Add(TextConnection(StringTable.GetString101(), StringTable.GetString38()));
                    break;
            }
            list.Add(NumberConnection(StringTable.GetString102(), c.GetLeftOffset().Value));
            list.Add(NumberConnection(StringTable.GetString103(), c.GetRightOffset().Value));
            list.Add(NumberConnection(StringTable.GetString104(), c.GetTopOffset().Value));
            list.Add(NumberConnection(StringTable.GetString105(), c.GetBottomOffset().Value));
            list.Add(NumberConnection(StringTable.GetString106(), c.GetFrontOffset().Value));
            list.Add(NumberConnection(StringTable.GetString107(), c.GetBackOffset().Value));
            list.Add(NumberConnection(StringTable.GetString108(), c.GetInnerOffset().Value));
            list.Add(NumberConnection(StringTable.GetString109(), c.GetOuterOffset().Value));
            list.Add(NumberConnection(StringTable.GetString110(), c.GetMargin().Value));
            list.Add(NumberConnection(StringTable.GetString111(), (double)(int)c.GetCutMode()));
            list.Add(NumberConnection(StringTable.GetString112(), c.GetClearance().Value));
            list.Add(NumberConnection(StringTable.GetString113(), (double)(int)c.GetCutSide()));
            return list;
        }

        /// <summary>
        /// Reports 1 and the profile's text when the post profile uses profile check mode.
        /// Otherwise it reports 0 and the default string-table text.
        /// </summary>
        internal static List<FragmentConnection> BuildPostConnections(PostSettings c, ViewSettings d)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            FragmentConnection iM = new FragmentConnection(StringTable.GetString114());
            iM.SetValue(0.0);
            if (c.Profile().GetCheckMode() == BendConstants.CheckMode.Profile)
            {
                iM.SetValue(1.0);
            }
            list.Add(iM);
            FragmentConnection iM2 = new FragmentConnection(StringTable.GetString115());
            iM2.SetText(StringTable.GetString0());
            if (c.Profile().GetCheckMode() == BendConstants.CheckMode.Profile)
            {
                iM2.SetText(BendConstants.GetProfileText(c.Profile().GetProfileKind()));
            }
            list.Add(iM2);
            return list;
        }

        /// <summary>
        /// When settings are enabled and the tint has a profile, its name, code, prefixed profile
        /// connections and inner size are reported. Otherwise rail size stands in for the sizes,
        /// and the rail's custom name replaces the default text when one is set.
        /// </summary>
        internal static List<FragmentConnection> BuildProfileConnections(ViewSettings c, bool d)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            if (c.IsEnabled && null != c.GetTint().Profile)
            {
                ParameterValue profile = c.GetTint().Profile;
                list.Add(TextConnection(StringTable.GetString116(), profile.GetName()));
                list.Add(TextConnection(StringTable.GetString117(), profile.GetCode()));
                List<FragmentConnection> collection = profile.CreateConnections(StringTable.GetString118());
                list.AddRange(collection);
                list.Add(NumberConnection(StringTable.GetString119(), AngleHelper.GetInnerSize(profile, c.GetTint().GetSize())));
            }
            else
            {
                list.Add(NumberConnection(StringTable.GetString120(), c.GetFrame().GetRail().GetSize()));
                list.Add(NumberConnection(StringTable.GetString121(), c.GetFrame().GetRail().GetSize()));
                if (c.GetFrame().GetRail().HasCustomName)
                {
                    list[list.Count - 1].SetValue(c.GetFrame().GetRail().GetSize());
                }
                list.Add(TextConnection(StringTable.GetString116(), StringTable.GetString122()));
                if (c.GetFrame().GetRail().HasCustomName)
                {
                    list[list.Count - 1].SetText(c.GetFrame().GetRail().CustomName);
                }
                list.Add(NumberConnection(StringTable.GetString119(), c.GetFrame().GetRail().GetSize()));
            }
            return list;
        }

        /// <summary>
        /// Both angle names receive the same label angle. Only the start profile's names carry the
        /// suffix d, and each profile contributes only when it is set.
        /// </summary>
        internal static List<FragmentConnection> BuildLabelConnections(ViewSettings c, string d)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            list.Add(NumberConnection(StringTable.GetString123(), c.GetLabel().GetAngle()));
            list.Add(NumberConnection(StringTable.GetString124(), c.GetLabel().GetAngle()));
            list.Add(NumberConnection(StringTable.GetString125(), c.GetLabel().GetStartAngle()));
            list.Add(NumberConnection(StringTable.GetString126(), c.GetLabel().GetEndAngle()));
            list.Add(NumberConnection(StringTable.GetString127(), c.GetLabel().GetOffset()));
            list.Add(NumberConnection(StringTable.GetString128(), c.GetTint().GetSize()));
            if (c.GetLabel().StartProfile != null)
            {
                ParameterValue startProfile = c.GetLabel().StartProfile;
                list.Add(TextConnection(StringTable.GetString129() + d, startProfile.GetName()));
                list.Add(TextConnection(StringTable.GetString130() + d, startProfile.GetCode()));
                List<FragmentConnection> collection = startProfile.CreateConnections(StringTable.GetString16() + d);
                list.AddRange(collection);
            }
            if (c.GetLabel().EndProfile != null)
            {
                ParameterValue endProfile = c.GetLabel().EndProfile;
                list.Add(TextConnection(StringTable.GetString131(), endProfile.GetName()));
                list.Add(TextConnection(StringTable.GetString132(), endProfile.GetCode()));
                List<FragmentConnection> collection2 = endProfile.CreateConnections(StringTable.GetString133());
                list.AddRange(collection2);
            }
            if (c.GetLabel().MiddleProfile != null)
            {
                ParameterValue middleProfile = c.GetLabel().MiddleProfile;
                list.Add(TextConnection(StringTable.GetString134(), middleProfile.GetName()));
                list.Add(TextConnection(StringTable.GetString135(), middleProfile.GetCode()));
                List<FragmentConnection> collection3 = middleProfile.CreateConnections(StringTable.GetString136());
                list.AddRange(collection3);
            }
            return list;
        }

        /// <summary>
        /// When d is set, both names get the label angle minus 180, so 270 becomes 90. Otherwise
        /// they carry the view offset and zoom. With right alignment two more values follow: label
        /// offset 10, zoom 5, label angle 90 and view offset 20 give -75 and -60. Other alignments
        /// repeat the label offset.
        /// </summary>
        internal static List<FragmentConnection> BuildAngleConnections(ViewSettings c, bool d)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            if (d)
            {
                list.Add(NumberConnection(StringTable.GetString137(), c.GetLabel().GetAngle() - 180.0));
                list.Add(NumberConnection(StringTable.GetString138(), c.GetLabel().GetAngle() - 180.0));
            }
            else
            {
                list.Add(NumberConnection(StringTable.GetString137(), c.GetOffset()));
                list.Add(NumberConnection(StringTable.GetString138(), c.GetZoom()));
                if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Right)
                {
                    list.Add(NumberConnection(StringTable.GetString139(), c.GetLabel().GetOffset() + c.GetZoom() - c.GetLabel().GetAngle()));
                    list.Add(NumberConnection(StringTable.GetString140(), c.GetLabel().GetOffset() + c.GetOffset() - c.GetLabel().GetAngle()));
                }
                else
                {
                    list.Add(NumberConnection(StringTable.GetString139(), c.GetLabel().GetOffset()));
                    list.Add(NumberConnection(StringTable.GetString140(), c.GetLabel().GetOffset()));
                }
            }
            return list;
        }

        /// <summary>
        /// Counts fragments for which OperationChecker reports any status other than None. One
        /// operation variable is passed by reference to every check.
        /// </summary>
        internal int CountValidOperations()
        {
            int num = 0;
            Operation operation = null;
            using (List<Fragment3D>.Enumerator enumerator = fragments.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Fragment3D current = enumerator.Current;
                    if (OperationChecker.Check(current, ref operation, false) != CheckResult.None)
                    {
                        num += 1;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Sets the two angle names also written by BuildAngleConnections to 0, which gives custom
        /// legends fixed angle values.
        /// </summary>
        internal static List<FragmentConnection> BuildZeroAngleConnections(ViewSettings c, bool d)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            list.Add(NumberConnection(StringTable.GetString137(), 0.0));
            list.Add(NumberConnection(StringTable.GetString138(), 0.0));
            return list;
        }

        /// <summary>
        /// When settings are enabled, frame values take fixed defaults, plus coating height, rail
        /// length and counts. Rail pitch times repeat follows, so a pitch of 1.5 and a repeat of 4
        /// give 6. With d clear, view pitch times repeat is added. The rail-length name can appear
        /// twice when enabled and e is clear.
        /// </summary>
        internal static List<FragmentConnection> BuildSimpleConnections(ViewSettings c, bool d, bool e)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            if (c.IsEnabled)
            {
                list.Add(NumberConnection(StringTable.GetString141(), 0.0));
                list.Add(NumberConnection(StringTable.GetString142(), 1.0));
                list.Add(NumberConnection(StringTable.GetString143(), 0.0));
                list.Add(NumberConnection(StringTable.GetString144(), 0.0));
                list.Add(NumberConnection(StringTable.GetString145(), 0.0));
                list.Add(NumberConnection(StringTable.GetString146(), 1.0));
                list.Add(NumberConnection(StringTable.GetString147(), 1.0));
                list.Add(NumberConnection(StringTable.GetString148(), 0.0));
                list.Add(NumberConnection(StringTable.GetString149(), 0.0));
                list.Add(NumberConnection(StringTable.GetString150(), c.GetLegend().Coating.GetHeight()));
                if (!e)
                {
                    list.Add(NumberConnection(StringTable.GetString151(), c.GetFrame().GetRail().GetLength()));
                    list.Add(NumberConnection(StringTable.GetString152(), c.GetFrame().GetRail().GetLength()));
                }
                list.Add(NumberConnection(StringTable.GetString153(), 0.0));
                list.Add(NumberConnection(StringTable.GetString154(), 1.0));
                list.Add(NumberConnection(StringTable.GetString155(), 0.0));
                list.Add(NumberConnection(StringTable.GetString156(), (double)c.GetFrame().GetCounts().GetCount()));
            }
            list.Add(NumberConnection(StringTable.GetString157(), c.GetFrame().GetRail().Pitch * c.Repeat));
            if (!d)
            {
                list.Add(NumberConnection(StringTable.GetString158(), 0.0));
                list.Add(NumberConnection(StringTable.GetString159(), c.Pitch * c.Repeat));
                list.Add(NumberConnection(StringTable.GetString160(), 0.0));
            }
            list.Add(NumberConnection(StringTable.GetString152(), c.GetFrame().GetRail().GetLength()));
            list.Add(NumberConnection(StringTable.GetString161(), (double)c.GetFrame().GetCounts().GetCount()));
            list.Add(NumberConnection(StringTable.GetString162(), (double)c.GetLegend().Coating.GetCount()));
            list.Add(NumberConnection(StringTable.GetString163(), 1.0));
            return list;
        }

        /// <summary>
        /// Uses the non-short-circuit &amp;, so d is read even when the tint has no profile. A tint
        /// profile with d set reports inner and outer sizes. Otherwise rail size and the rail's
        /// name or default text are used.
        /// </summary>
        private static IEnumerable<FragmentConnection> BuildTintConnections(ViewSettings c, bool d)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            if (null != c.GetTint().Profile & d)
            {
                ParameterValue profile = c.GetTint().Profile;
                list.Add(TextConnection(StringTable.GetString116(), profile.GetName()));
                list.Add(TextConnection(StringTable.GetString117(), profile.GetCode()));
                list.Add(NumberConnection(StringTable.GetString120(), AngleHelper.GetInnerSize(profile, c.GetTint().GetSize())));
                list.Add(NumberConnection(StringTable.GetString121(), AngleHelper.GetOuterSize(profile, c.GetTint().GetSize())));
                list.Add(NumberConnection(StringTable.GetString119(), AngleHelper.GetInnerSize(profile, c.GetTint().GetSize())));
                list.Add(NumberConnection(StringTable.GetString128(), c.GetTint().GetSize()));
            }
            else
            {
                list.Add(NumberConnection(StringTable.GetString120(), c.GetFrame().GetRail().GetSize()));
                list.Add(NumberConnection(StringTable.GetString121(), c.GetFrame().GetRail().GetSize()));
                if (!c.GetFrame().GetRail().HasCustomName)
                {
                    list.Add(TextConnection(StringTable.GetString116(), StringTable.GetString122()));
                }
                else
                {
                    list.Add(TextConnection(StringTable.GetString116(), c.GetFrame().GetRail().CustomName));
                }
                list.Add(NumberConnection(StringTable.GetString119(), c.GetFrame().GetRail().GetSize()));
            }
            return list;
        }

        /// <summary>
        /// Frame values for standard legends. Right alignment zeroes several counts and swaps width
        /// and depth. Bottom count is also zeroed when there is no side count, and padding when
        /// there is no top count. The radius values drop to 0 for no arc with a flat border. Depth
        /// and inner offset apply only to left and centre alignment, and e zeroes both.
        /// </summary>
        internal static List<FragmentConnection> BuildFrameConnections(ViewSettings c, bool d, bool e)
        {
            List<FragmentConnection> list = new List<FragmentConnection>();
            list.Add(NumberConnection(StringTable.GetString167(), (double)c.GetFrame().GetGeneral().GetColumns()));
            FragmentConnection iM = new FragmentConnection(StringTable.GetString141());
            iM.SetValue((double)c.GetFrame().GetGeneral().GetLeftCount());
            if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Right)
            {
                iM.SetValue(0.0);
            }
            list.Add(iM);
            list.Add(NumberConnection(StringTable.GetString142(), (double)c.GetFrame().GetGeneral().GetMiddleCount()));
            FragmentConnection iM2 = new FragmentConnection(StringTable.GetString143());
            iM2.SetValue((double)c.GetFrame().GetGeneral().GetTopCount());
            if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Right)
            {
                iM2.SetValue(0.0);
            }
            list.Add(iM2);
            FragmentConnection iM3 = new FragmentConnection(StringTable.GetString144());
            iM3.SetValue((double)c.GetFrame().GetGeneral().GetSideCount());
            if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Right)
            {
                iM3.SetValue(0.0);
            }
            list.Add(iM3);
            FragmentConnection iM4 = new FragmentConnection(StringTable.GetString145());
            iM4.SetValue((double)c.GetFrame().GetGeneral().GetBottomCount());
            if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Right || c.GetFrame().GetGeneral().GetSideCount() == 0)
            {
                iM4.SetValue(0.0);
            }
            list.Add(iM4);
            list.Add(NumberConnection(StringTable.GetString168(), (double)c.GetFrame().GetGeneral().GetLevelCount()));
            list.Add(NumberConnection(StringTable.GetString146(), (double)c.GetFrame().GetGeneral().GetPostMode()));
            list.Add(NumberConnection(StringTable.GetString147(), (double)c.GetFrame().GetGeneral().GetPostMode()));
            FragmentConnection iM5 = new FragmentConnection(StringTable.GetString148());
            iM5.SetValue((double)c.GetFrame().GetGeneral().GetExtraPostMode());
            if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Right)
            {
                iM5.SetValue(0.0);
            }
            list.Add(iM5);
            list.Add(NumberConnection(StringTable.GetString162(), (double)c.GetFrame().GetGeneral().GetFlags()));
            list.Add(NumberConnection(StringTable.GetString149(), (c.GetFrame().GetGeneral().GetAlign() != BendConstants.HorizontalAlign.Right) ? c.GetFrame().GetDimensions().GetWidth() : c.GetFrame().GetDimensions().GetDepth()));
            list.Add(NumberConnection(StringTable.GetString169(), c.GetFrame().GetDimensions().GetHeight()));
            list.Add(NumberConnection(StringTable.GetString150(), (c.GetFrame().GetGeneral().GetAlign() != BendConstants.HorizontalAlign.Right) ? c.GetFrame().GetDimensions().GetDepth() : c.GetFrame().GetDimensions().GetWidth()));
            FragmentConnection iM6 = new FragmentConnection(StringTable.GetString155());
            iM6.SetValue(0.0);
            if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Left)
            {
                iM6.SetValue(c.GetFrame().GetDimensions().GetDepth());
            }
            if (e)
            {
                iM6.SetValue(0.0);
            }
            list.Add(iM6);
            list.Add(NumberConnection(StringTable.GetString170(), c.GetFrame().GetDimensions().GetTopOffset()));
            list.Add(NumberConnection(StringTable.GetString171(), c.GetFrame().GetDimensions().GetBottomOffset()));
            list.Add(NumberConnection(StringTable.GetString172(), c.GetFrame().GetDimensions().GetSideOffset()));
            FragmentConnection iM7 = new FragmentConnection(StringTable.GetString173());
            iM7.SetValue(0.0);
            if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Center)
            {
                iM7.SetValue(c.GetFrame().GetDimensions().GetInnerOffset());
            }
            if (e)
            {
                iM7.SetValue(0.0);
            }
            list.Add(iM7);
            FragmentConnection iM8 = new FragmentConnection(StringTable.GetString174());
            iM8.SetValue(c.GetFrame().GetDimensions().GetPadding());
            if (c.GetFrame().GetGeneral().GetTopCount() == 0)
            {
                iM8.SetValue(0.0);
            }
            list.Add(iM8);
            list.Add(NumberConnection(StringTable.GetString175(), c.GetFrame().GetDimensions().GetSpacing()));
            FragmentConnection iM9 = new FragmentConnection(StringTable.GetString176());
            iM9.SetValue(c.GetFrame().GetDimensions().GetRadius());
            if (c.GetFrame().GetDimensions().GetArc() == BendConstants.ArcKind.None && c.GetFrame().GetDimensions().GetBorder() == BendConstants.BorderKind.Flat)
            {
                iM9.SetValue(0.0);
            }
            list.Add(iM9);
            list.Add(NumberConnection(StringTable.GetString177(), c.GetFrame().GetDimensions().GetChamfer()));
            FragmentConnection iM10 = new FragmentConnection(StringTable.GetString178());
            iM10.SetValue(c.GetFrame().GetDimensions().GetRadius());
            if (c.GetFrame().GetDimensions().GetArc() == BendConstants.ArcKind.None && c.GetFrame().GetDimensions().GetBorder() == BendConstants.BorderKind.Flat)
            {
                iM10.SetValue(0.0);
            }
            list.Add(iM10);
            if (!e)
            {
                // For example, rail length 1000 with extension 50 gives 1050. Left alignment with
                // settings disabled adds depth 200 for 1250. The plain length is still reported
                // separately.
                double num = c.GetFrame().GetRail().GetLength() + c.GetFrame().GetRail().Extension;
                if (c.GetFrame().GetGeneral().GetAlign() == BendConstants.HorizontalAlign.Left && !c.IsEnabled)
                {
                    num += c.GetFrame().GetDimensions().GetDepth();
                }
                list.Add(NumberConnection(StringTable.GetString151(), c.GetFrame().GetRail().GetLength()));
                list.Add(NumberConnection(StringTable.GetString152(), num));
            }
            list.Add(NumberConnection(StringTable.GetString179(), c.GetFrame().GetRail().Pitch * c.Repeat));
            list.Add(NumberConnection(StringTable.GetString180(), (double)c.Repeat));
            if (!d)
            {
                list.Add(NumberConnection(StringTable.GetString158(), 0.0));
                list.Add(NumberConnection(StringTable.GetString159(), c.Pitch * c.Repeat));
                list.Add(NumberConnection(StringTable.GetString181(), 0.0));
                list.Add(NumberConnection(StringTable.GetString182(), 0.0));
                list.Add(NumberConnection(StringTable.GetString183(), 0.0));
                list.Add(NumberConnection(StringTable.GetString184(), 1.0));
            }
            list.Add(NumberConnection(StringTable.GetString153(), (double)c.GetFrame().GetStep().GetCount()));
            list.Add(NumberConnection(StringTable.GetString154(), (double)c.GetFrame().GetStep().GetColumns()));
            list.Add(NumberConnection(StringTable.GetString156(), (double)c.GetFrame().GetCounts().GetCount()));
            list.Add(NumberConnection(StringTable.GetString185(), (double)c.GetFrame().GetCounts().GetCount()));
            list.Add(NumberConnection(StringTable.GetString186(), (double)c.GetFrame().GetCounts().GetCount()));
            list.Add(NumberConnection(StringTable.GetString187(), c.GetFrame().GetStep().GetSpacing()));
            FragmentConnection iM11 = new FragmentConnection(StringTable.GetString188());
            iM11.SetValue(0.0);
            if (c.GetFrame().GetStep().GetMode() == 1)
            {
                iM11.SetValue(c.GetFrame().GetStep().GetOffset());
            }
            list.Add(iM11);
            list.Add(NumberConnection(StringTable.GetString189(), c.GetFrame().GetStep().GetWidth()));
            list.Add(NumberConnection(StringTable.GetString190(), c.GetFrame().GetStep().GetHeight()));
            if (!e)
            {
                list.Add(NumberConnection(StringTable.GetString191(), (double)((int)c.GetFrame().GetBase().GetModeKind())));
                list.Add(NumberConnection(StringTable.GetString192(), (double)((int)c.GetFrame().GetBase().GetSecondaryKind())));
                list.Add(NumberConnection(StringTable.GetString193(), c.GetFrame().GetBase().GetWidth()));
                list.Add(NumberConnection(StringTable.GetString194(), (double)c.GetFrame().GetProfile().Sections));
                list.Add(NumberConnection(StringTable.GetString195(), c.GetFrame().GetProfile().GetLength()));
                list.Add(NumberConnection(StringTable.GetString196(), BendLineBuilder.ComputeValueWithSettings(c.GetFrame().GetProfile(), c.GetFrame().GetRail(), c.GetFrame().GetBase(), c.Pitch, c.IsEnabled)));
                list.Add(NumberConnection(StringTable.GetString197(), BendLineBuilder.ComputeValueWithSettingsAlt(c.GetFrame().GetProfile(), c.GetFrame().GetRail(), c.GetFrame().GetBase(), c.Pitch, c.IsEnabled)));
                list.Add(NumberConnection(StringTable.GetString198(), c.GetFrame().GetBase().GetHeight()));
                // Max height is raised past the base height when needed: height 30 with max 25
                // gives 32, while height 20 keeps 25.
                FragmentConnection iM12 = new FragmentConnection(StringTable.GetString199());
                iM12.SetValue(c.GetFrame().GetBase().GetMaxHeight());
                if (c.GetFrame().GetBase().GetHeight() > c.GetFrame().GetBase().GetMaxHeight())
                {
                    iM12.SetValue(c.GetFrame().GetBase().GetHeight() + 2.0);
                }
                list.Add(iM12);
                list.Add(NumberConnection(StringTable.GetString200(), c.GetFrame().GetBase().GetFlange()));
            }
            return list;
        }

        /// <summary>
        /// Adds every selected object that resolves to a path reference. A topology reference is
        /// first replaced by a reference created in the document, and that replacement is what gets
        /// stored. The point comes from the path reference. Repeated ids are dropped by
        /// TryAddPoint.
        /// </summary>
        internal void AddSelectedObjects()
        {
            if (document.Selection.GetSize() <= 0)
            {
                return;
            }
            foreach (ModelObject current in document.Selection.GetAllObjects())
            {
                ModelObject modelObject = current;
                if (modelObject is TopolReference)
                {
                    modelObject = ((TopolReference)modelObject).Topol.CreateReference(document);
                }
                ModelObject modelObject2 = BendLineBuilder.GetPathReference(modelObject, document);
                if (null != modelObject2)
                {
                    this.TryAddPoint(ConnectorLookup.GetPoint(modelObject2, document), modelObject);
                }
            }
        }

        /// <summary>
        /// Copies all values from the other builder's settings into this builder's own settings
        /// object, keeping this instance's reference.
        /// </summary>
        internal void CopySettings(FragmentBuilder c)
        {
            settings.CopyFrom(c.GetSettings());
        }

        internal void MergeSettings(FragmentBuilder c, bool d)
        {
            settings.MergeFrom(c.GetSettings(), d);
        }

        /// <summary>
        /// ByEdge with a start point takes the reference's direction. ByPoints with both points
        /// cancels any open change block, then creates a hidden auxiliary PointsLCS in its own
        /// block and returns its X axis. Each such call adds another LCS to the document. All other
        /// states return null.
        /// </summary>
        internal BaseDirection GetBaseDirection()
        {
            if (mode == SideState.ByEdge && startPoint != null)
            {
                return PointReference.ToDirection(document, startPoint);
            }
            if (mode != SideState.ByPoints || originPoint == null || axisPoint == null)
            {
                return null;
            }
            if (document.IsChanging())
            {
                document.CancelChanges();
            }
            document.BeginChanges(BendConstants.CreateDirectionCaption);
            PointsLCS pointsLCS = new PointsLCS(document);
            pointsLCS.PointToOrigin = PointReference.ToPoint(document, originPoint);
            pointsLCS.PointToAxisX = PointReference.ToPoint(document, axisPoint);
            ((ModelObject)pointsLCS).Regenerate(false);
            ((Object3D)pointsLCS).Auxiliary = true;
            ((Object3D)pointsLCS).VisibleInScene = false;
            document.EndChanges();
            return ((LCS)pointsLCS).Geometry.DirectionX;
        }

        /// <summary>
        /// Same steps and conditions as GetBaseDirection, returned as a ModelDirection.
        /// </summary>
        internal ModelDirection GetDirectionFromPoints()
        {
            if (mode == SideState.ByEdge && startPoint != null)
            {
                return PointReference.ToDirection(document, startPoint);
            }
            if (mode != SideState.ByPoints || originPoint == null || axisPoint == null)
            {
                return null;
            }
            if (document.IsChanging())
            {
                document.CancelChanges();
            }
            document.BeginChanges(BendConstants.CreateDirectionCaption);
            PointsLCS pointsLCS = new PointsLCS(document);
            pointsLCS.PointToOrigin = PointReference.ToPoint(document, originPoint);
            pointsLCS.PointToAxisX = PointReference.ToPoint(document, axisPoint);
            ((ModelObject)pointsLCS).Regenerate(false);
            ((Object3D)pointsLCS).Auxiliary = true;
            ((Object3D)pointsLCS).VisibleInScene = false;
            document.EndChanges();
            return ((LCS)pointsLCS).Geometry.DirectionX;
        }

        /// <summary>
        /// Initialize runs first, so loading discards picked points and fragments and starts from
        /// default settings. A missing version attribute makes the lookup throw, and the catch
        /// keeps the default text. A differing version marks the builder modified. Settings
        /// children are read only when the version text is empty or equals the accepted
        /// string-table value.
        /// </summary>
        public void LoadFromXml(XmlNode c)
        {
            Initialize();
            string text = StringTable.GetString0();
            try
            {
                text = c.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            }
            catch
            {
            }
            if (text != version.ToString())
            {
                isModified = true;
            }
            IEnumerator enumerator = c.ChildNodes.GetEnumerator();
            if (text != null && text.Length == 0 || text == StringTable.GetString202())
            {
                while (enumerator.MoveNext())
                {
                    XmlNode xmlNode = (XmlNode)enumerator.Current;
                    if (xmlNode.Name == StringTable.GetString203())
                    {
                        settings.ReadXml(xmlNode);
                    }
                }
            }
        }

        /// <summary>
        /// c must belong to an XmlDocument, because the new element and attribute are created
        /// through c.OwnerDocument. The version is written with the invariant culture, so it reads
        /// the same on any locale.
        /// </summary>
        public void SaveToXml(XmlNode c, string d = "")
        {
            XmlNode xmlNode = c.OwnerDocument.CreateElement(elementPrefix + d);
            XmlAttribute xmlAttribute = c.OwnerDocument.CreateAttribute(StringTable.GetString201());
            xmlAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
            xmlNode.Attributes.Append(xmlAttribute);
            settings.WriteXml(xmlNode, StringTable.GetString0());
            c.AppendChild(xmlNode);
        }
    }
}
