/*
 * Builds and maintains a hole pattern in a 3D model from one operation that keeps its settings as
 * named properties and its links as text attributes. The target operation, held in a reference
 * slot, is resolved into a pattern LCS, an origin point and an offset, and a pattern fragment is
 * fixed on that LCS. Part fragments go to the LCS positions inside it, and hole tool fragments
 * with boolean operations are cut into the second and source operations. Generated parts are
 * recorded by id and kind for later refresh, grouping and deletion. UpdatePattern needs the target
 * operation, hole settings and specification set first.
 */
using ChangeDescriptions = E.ChangeDescriptions;
using ModelAttributes = TFlex.Model.Attributes;
using IFeatureSource = H.IFeatureSource;
using AttributeBinding = j.AttributeBinding;
using System;
using System.Collections.Generic;
using System.IO;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Extrusion.Strings;

namespace App.Extrusion
{
    #region Perforation

    /// <summary>
    /// Model links live in private fields filled by the Set* methods or by InitializeFromOperation.
    /// Beyond what base.Clone does, Clone copies only Ids, and Write and Read stream only Ids, so
    /// the other fields are not part of the data written here; Read tries to re-resolve the LCS,
    /// origin and offset itself.
    /// </summary>
    public class HolePatternOperation : PropertyOperation
        , AssemblyObject, IFeatureSource
    {
        /// <summary>
        /// Reference slot on Operation where SetTargetOperation stores the target operation; Read
        /// and RefreshFromTarget read the same slot back, so the three must agree on this index.
        /// </summary>
        private const int TargetReference = 6;
        /// <summary>
        /// Reference slot set on every fragment this class creates (the pattern fragment, each
        /// placed part, each hole tool), pointing back to Operation.
        /// </summary>
        private const int OwnerReference = 9;
        /// <summary>
        /// Value assigned to IncludeInNewBom of each placed part in CompletePart, and only when
        /// regeneration left the part undisposed.
        /// </summary>
        private const IncludeInBom PartBomMode = (IncludeInBom)2;
        /// <summary>
        /// Function assigned to each boolean operation built by CreateHoleCut, where the target
        /// operation is the first operand and the hole tool fragment the second.
        /// </summary>
        private const BooleanOperation.FunctionType CutFunction = (BooleanOperation.FunctionType)1;
        /// <summary>
        /// Object type passed only when BuildResultGroup has to create the named result group
        /// because none was found.
        /// </summary>
        private const ObjectType GroupObjectType = (ObjectType)0;

        /// <summary>
        /// Pattern fragment created once by PlaceOnLcs and re-fixed on later updates. Its id is
        /// kept separately so deletion and GetGeneratedObjects can look it up in the document;
        /// DeleteGeneratedObjects(true) resets both so the next update creates a new fragment.
        /// </summary>
        private Fragment3D targetFragment;
        private ObjectId targetFragmentId;
        /// <summary>
        /// Hole tool fragment cut into the second operation; UpdateSecondaryFragments creates it on
        /// the first update and moves it, rather than recreating it, on later ones.
        /// </summary>
        private Fragment3D secondFragment;
        private ObjectId secondFragmentId;
        /// <summary>
        /// One hole tool fragment per source operation, with a parallel id list. The move loop in
        /// UpdateSecondaryFragments pairs entry i with lstHolesFragment[i], so both lists must keep
        /// the same order.
        /// </summary>
        private List<Fragment3D> sourceFragments;
        private List<ObjectId> sourceFragmentIds;
        /// <summary>
        /// Boolean operations produced by CreateHoleCut: the single one for the second operation
        /// and the list for the source operations. InitializeFromOperation and
        /// SetBooleanOperation(s) can set them as well.
        /// </summary>
        private BooleanOperation oCreateBool;
        private List<Operation> lstCreateBool;
        /// <summary>
        /// Pattern settings stored by ApplyHoleSettings; updates read the layout, arrangement,
        /// pattern type and counts from them.
        /// </summary>
        private IHolePatternData holeSettings;
        /// <summary>
        /// Hole specification with its parts, hole specs, depth and base length;
        /// FragmentPlacer.Arrange may overwrite the depth and base length during an update.
        /// </summary>
        private AssemblyObjectBuilder holeSpec;
        /// <summary>
        /// Origin of the pattern, taken from the target's resolved position; GetDistance measures
        /// from this point.
        /// </summary>
        private ModelPoint3D modelPointMC;
        /// <summary>
        /// Pattern LCS resolved from the target operation. BuildPatternFragment builds nothing
        /// without it, and its X axis is the line along which distances to the second face are
        /// measured.
        /// </summary>
        private LCS targetLCS;
        private ModelDirection direction;
        private ModelPoint3D startPoint;
        private ModelPoint3D endPoint;
        private ModelFace workFace;
        private ModelFace endFace;
        private Workplane workplane;
        private Workplane endWorkplane;
        /// <summary>
        /// Target operation; it is also held in the TargetReference slot and tagged with this
        /// operation's id by UpdatePattern.
        /// </summary>
        private Operation oCreateFragment;
        /// <summary>
        /// Second operation; one hole tool is cut into it.
        /// </summary>
        private Operation oHoleFragment;
        /// <summary>
        /// Source operations; one hole tool is cut into each of them.
        /// </summary>
        private List<Operation> lstHolesFragment;
        /// <summary>
        /// Reverse flag passed to geometry placement; the four lower parts use its inverse for
        /// their offsets.
        /// </summary>
        private bool isInc;
        /// <summary>
        /// Distance GetDistance returns when the end face, pattern LCS or origin point is missing;
        /// refreshed from the resolved offset of the target.
        /// </summary>
        private double opening;
        /// <summary>
        /// Set by UpdatePattern and RebuildAndRegenerate, cleared by MakeGeometry, and reported by
        /// IsReallyChanged.
        /// </summary>
        private bool isChanged;
        /// <summary>
        /// Groups filled by FragmentPlacer.Arrange in BuildResultGroup; operationGroup receives
        /// Operation and fragmentGroup receives the fragments.
        /// </summary>
        private Model3DObjectGroup fragmentGroup;
        private Model3DObjectGroup operationGroup;
        /// <summary>
        /// When pending and not suppressed, the next UpdatePattern or UpdateRelatedFragments
        /// recomputes base length and depth through FragmentPlacer.Arrange and then clears the
        /// pending flag; suppression keeps the flag set for a later update.
        /// </summary>
        private bool recalculationPending;
        private bool recalculationSuppressed;

        /// <summary>
        /// Numeric ids persisted by Write and Read and copied by Clone.
        /// </summary>
        private List<UInt32> Ids = new List<UInt32>();
        /// <summary>
        /// One record (id, kind) per part placed by CompletePart. UpdateRelatedFragments updates
        /// parts through it, BuildResultGroup groups them, GetGeneratedObjects lists them, and
        /// DeleteGeneratedObjects deletes them and clears the list.
        /// </summary>
        private List<FragmentRecord> lstGroupCountFrag = new List<FragmentRecord>();
        /// <summary>
        /// Attribute keys CompletePart wrote on Operation, kept so DeleteGeneratedObjects can
        /// remove exactly those attributes.
        /// </summary>
        private List<string> generateVariables = new List<string>();
        private Dictionary<string, double> hdicValues = new Dictionary<string, double>();

        #region Constructors
        public HolePatternOperation() : base()
        {

        }
        /// <summary>
        /// Wraps an existing native handle; the private model fields stay unset until the setters,
        /// InitializeFromOperation or Read fill them.
        /// </summary>
        public HolePatternOperation(IntPtr hObject) : base(hObject)
        {

        }

        /// <summary>
        /// The clone gets its own Ids list with the same values, so adding or clearing ids on one
        /// object leaves the other unchanged. All other fields are left as base.Clone produced
        /// them.
        /// </summary>
        protected override ProxyObject Clone(IntPtr hDestObj)
        {
            HolePatternOperation proc = base.Clone(hDestObj) as HolePatternOperation;

            proc.Ids = new List<UInt32>();
            proc.Ids.AddRange(Ids);

            return proc;
        }

        /// <summary>
        /// Layout after the base data: a 32-bit count, then that many 32-bit unsigned ids. Two ids,
        /// say 5 and 9, add 12 bytes: count 2, then 5, then 9. A null list writes a count of 0. The
        /// writer is not disposed, since disposing a BinaryWriter closes the stream passed in.
        /// </summary>
        protected override void Write(Stream stream)
        {
            base.Write(stream);
            var bw = new BinaryWriter(stream);
            if (Ids != null)
            {
                bw.Write(Ids.Count);
                foreach (var item in Ids)
                {
                    bw.Write(item);
                }
            }
            else { bw.Write(0); }
        }

        /// <summary>
        /// Restores Ids, then, when no cached values exist, re-resolves the pattern LCS, origin
        /// point and offset from the target operation, searching the document's fragments when the
        /// reference slot holds no operation.
        /// </summary>
        protected override void Read(Stream stream, int version)
        {
            base.Read(stream, version);
            // Cleared first so reading into an object that already holds ids does not append to
            // them.
            Ids.Clear();
            var br = new BinaryReader(stream);
            // A stream that ends right after the base data leaves Ids empty instead of failing on
            // a read past the end. The count is written as a signed int and read as unsigned; both
            // take 4 bytes and agree for any non-negative count.
            if (stream.Position < stream.Length)
            {
                var count = br.ReadUInt32();
                for (int i = 0; i < count; i++)
                {
                    Ids.Add(br.ReadUInt32());
                }
            }
            // Cached values skip the resolution below; while the dictionary is empty, the LCS,
            // origin and offset are rebuilt from the model here.
            if (hdicValues.Count == 0)
            {
                Document doc = Operation.Document;
                ModelObject refObj = Operation.GetReference(TargetReference);

                Operation origin = refObj as Operation;
                // The slot may hold something other than an Operation, or nothing. Then the
                // document's 3D fragments are resolved one by one, and the first whose operation
                // carries a PatternOperationId equal to this operation's id is taken;
                // UpdatePattern writes that attribute onto the target.
                if (!(refObj is Operation))
                {
                    origin = refObj as Operation;
                    Operation lastOrigin = null;
                    foreach (Fragment3D fragment in Document3D.GetFragments3D(doc))
                    {
                        // Each fragment is resolved to the operation behind it through lastOrigin;
                        // fragments that fail to resolve are skipped.
                        if (OperationGeometryResolver.Resolve(fragment, ref lastOrigin, false) == ResultCode.Success)
                        {
                            var attrs = lastOrigin.GetAttributes();
                            if (attrs != null)
                            {
                                // Only a parsed, non-null id equal to this operation's id selects
                                // the fragment and ends the search.
                                var objId = ObjectId.TryParse(attrs.GetTextAttribute(AttributeKeys.PatternOperationId));
                                if (objId != null && objId == Operation.ObjectId)
                                {
                                    origin = lastOrigin;
                                    break;
                                }
                            }
                        }
                    }
                }
                // With no origin or no solution, the stored LCS, origin and opening stay as they
                // were.
                if (origin == null) { return; }
                OperationSolution solution = OperationGeometryResolver.Resolve(origin, null);
                if (solution == null) { return; }
                // Same three assignments as RefreshFromTarget; the two setters do nothing while
                // Operation is null, but opening is assigned regardless.
                this.SetPatternLcs(solution.GetPosition().GetLcs());
                this.SetOriginPoint(ParameterValues.ToValue(solution.GetPosition().GetPoint()));
                opening = ParameterValues.ToValue(solution.GetPosition().GetOffset());
            }
        }

        #endregion

        #region Properies

        public IHolePatternData GetHoleSettings()
        {
            return holeSettings;
        }

        public AssemblyObjectBuilder GetHoleSpec()
        {
            return holeSpec;
        }

        public ModelPoint3D GetOriginPoint()
        {
            return modelPointMC;
        }

        public LCS GetPatternLcs()
        {
            return targetLCS;
        }

        public ModelDirection GetPatternDirection()
        {
            return direction;
        }

        public ModelPoint3D GetStartPoint()
        {
            return startPoint;
        }

        public ModelPoint3D GetEndPoint()
        {
            return endPoint;
        }

        public ModelFace GetFirstFace()
        {
            return workFace;
        }

        public ModelFace GetSecondFace()
        {
            return endFace;
        }

        public Workplane GetFirstWorkplane()
        {
            return workplane;
        }

        public Workplane GetSecondWorkplane()
        {
            return endWorkplane;
        }

        public Operation GetTargetOperation()
        {
            return oCreateFragment;
        }

        public Operation GetSecondOperation()
        {
            return oHoleFragment;
        }

        public List<Operation> GetSourceOperations()
        {
            return lstHolesFragment;
        }

        /// <summary>
        /// Reverse flag used by GeometryPlacer.Apply in both update methods; PlaceFragments and
        /// UpdateFragment invert it for the four lower parts.
        /// </summary>
        public bool IsReverseDirection()
        {
            return isInc;
        }

        /// <summary>
        /// True unless the pattern fragment, the second fragment or any source fragment has been
        /// disposed; fragments that were never set count as alive.
        /// </summary>
        public bool CheckFragmentsAlive()
        {
            return AreFragmentsAlive();
        }

        /// <summary>
        /// Returned by GetDistance in place of a measured distance when the end face, pattern LCS
        /// or origin point is missing.
        /// </summary>
        public double GetFallbackDistance()
        {
            return opening;
        }

        public string GetDisplayName()
        {
            // Uses the model operation's display name, or the string-table type name while no
            // model operation is attached.
            return Operation != null ? Operation.DisplayName : base.TypeName;
        }

        public Document GetDocument()
        {
            if (Operation == null) { return null; }
            return Operation.Document;
        }

        /// <summary>
        /// The pending flag is consumed: once Arrange has run in an update,
        /// SetRecalculationPending(false) is called, so later updates reuse the stored base length
        /// and depth.
        /// </summary>
        public bool IsRecalculationPending()
        {
            return recalculationPending;
        }

        public void SetRecalculationPending(bool pending)
        {
            recalculationPending = pending;
        }

        /// <summary>
        /// Suppression blocks the Arrange step without clearing the pending flag, so the
        /// recalculation runs on the first update after suppression is lifted.
        /// </summary>
        public bool IsRecalculationSuppressed()
        {
            return recalculationSuppressed;
        }

        public void SetRecalculationSuppressed(bool suppressed)
        {
            recalculationSuppressed = suppressed;
        }

        #endregion

        #region Ovveride  Methonds
        protected override int TypeID { get { return 1006; } }
        protected override int IconID { get { return 1009; } }

        protected override string TypeName { get { return StringTable.Text65(); } }

        /// <summary>
        /// Collects the model objects named by Operation attributes whose name starts with
        /// LinkPrefix and whose value parses as an object id. Values that don't parse or no longer
        /// resolve in the document are skipped; two attributes naming the same object add it twice.
        /// </summary>
        protected override IEnumerable<ModelObject> GetMarkObjects()
        {
            List<ModelObject> markObjects = new List<ModelObject>();
            foreach (ModelAttribute attribute in Operation.GetAttributes())
            {
                if (attribute.Name.StartsWith(AttributeKeys.LinkPrefix))
                {
                    string text = attribute.Value.ToString();
                    ObjectId id = default(ObjectId);
                    if (ObjectId.TryParse(text, out id))
                    {
                        ModelObject linked = Operation.Document.GetObjectById(id);
                        if (linked != null)
                        {
                            markObjects.Add(linked);
                        }
                    }
                }
            }
            return markObjects;
        }

        /// <summary>
        /// Reports changes only through isChanged, which UpdatePattern and RebuildAndRegenerate set
        /// and MakeGeometry clears.
        /// </summary>
        protected override bool IsReallyChanged()
        {
            return isChanged;
        }

        /// <summary>
        /// Re-reads LCS, origin and offset from the target before the base builds geometry, so
        /// geometry follows the target's current position. isChanged is cleared here even though
        /// the setters inside RefreshFromTarget mark the model object changed.
        /// </summary>
        protected override bool MakeGeometry()
        {
            RefreshFromTarget();
            isChanged = false;
            return base.MakeGeometry();
        }
        #endregion

        #region Methods

        public ModelObject GetOperationObject()
        {
            return Operation;
        }

        public IHolePatternData GetSettings()
        {
            return holeSettings;
        }

        public AssemblyObjectBuilder GetSpecification()
        {
            return holeSpec;
        }

        /// <summary>
        /// GetBasePoint, GetBaseFace and GetTopFace forward to the start point, first face and
        /// second face; the other accessors in this region return the same fields as the getters
        /// above under other names.
        /// </summary>
        public ModelPoint3D GetBasePoint()
        {
            return this.GetStartPoint();
        }

        public ModelFace GetBaseFace()
        {
            return this.GetFirstFace();
        }

        public ModelFace GetTopFace()
        {
            return this.GetSecondFace();
        }

        public Operation GetPrimaryOperation()
        {
            return oCreateFragment;
        }

        public Operation GetSecondaryOperation()
        {
            return oHoleFragment;
        }

        public List<Operation> GetSourceOperationList()
        {
            return lstHolesFragment;
        }

        public Operation GetBooleanOperation()
        {
            return oCreateBool;
        }

        public List<Operation> GetBooleanOperations()
        {
            return lstCreateBool;
        }

        /// <summary>
        /// Writes the real property named by StringTable.Text66; SetHoleSpec writes the same
        /// property from the specification, and CreateBindings binds it into fragments.
        /// </summary>
        public void SetParameterValue(double value)
        {
            SetRealProp(StringTable.Text66(), value);
        }

        public void SetReverseDirection(bool inc)
        {
            this.isInc = inc;
        }

        public void SetFallbackDistance(double opening)
        {
            this.opening = opening;
        }

        /// <summary>
        /// A null spec still replaces the stored one but leaves the property untouched; a non-null
        /// spec copies its parameter value into the Text66 property.
        /// </summary>
        public void SetHoleSpec(AssemblyObjectBuilder spec)
        {
            holeSpec = spec;
            if (holeSpec == null) { return; }
            SetRealProp(StringTable.Text66(), holeSpec.GetParameterValue());
        }

        /// <summary>
        /// Stores the settings and mirrors each layout and pattern value into a named real or text
        /// property on the operation. CreateBindings later binds fragments to the same names, so a
        /// name changed here must change there too. settings must be non-null; parameters are
        /// written through their Value, enum modes as their integer value.
        /// </summary>
        public void ApplyHoleSettings(IHolePatternData settings)
        {
            holeSettings = settings;
            var layout = settings.GetLayout();
            // A layout type outside these five cases leaves the Text67 property as it was.
            switch (layout.GetLayoutType())
            {
                case PatternLayoutType.TopLeft:
                    SetTextProp(StringTable.Text67(), StringTable.Text68());
                    break;
                case PatternLayoutType.TopRight:
                    SetTextProp(StringTable.Text67(), StringTable.Text69());
                    break;
                case PatternLayoutType.BottomLeft:
                    SetTextProp(StringTable.Text67(), StringTable.Text70());
                    break;
                case PatternLayoutType.BottomRight:
                    SetTextProp(StringTable.Text67(), StringTable.Text71());
                    break;
                case PatternLayoutType.Center:
                    SetTextProp(StringTable.Text67(), StringTable.Text72());
                    break;
            }
            SetRealProp(StringTable.Text73(), layout.GetColumnCount().Value);
            SetRealProp(StringTable.Text74(), layout.GetRowCount().Value);
            SetRealProp(StringTable.Text75(), layout.GetColumnSpacing().Value);
            SetRealProp(StringTable.Text76(), layout.GetRowSpacing().Value);
            SetRealProp(StringTable.Text77(), layout.GetEdgeDistanceX().Value);
            SetRealProp(StringTable.Text78(), layout.GetEdgeDistanceY().Value);
            SetRealProp(StringTable.Text79(), settings.GetHorizontalCount().Value);
            SetRealProp(StringTable.Text80(), settings.GetVerticalCount().Value);
            SetRealProp(StringTable.Text81(), settings.GetCircleCount().Value);
            SetRealProp(StringTable.Text82(), (int)settings.GetHorizontalMode());
            SetRealProp(StringTable.Text83(), (int)settings.GetVerticalMode());
            // The counts are written first, then each distance under its prefix plus a 1-based
            // index: three horizontal distances become Text86+"1", Text86+"2" and Text86+"3".
            // CreateBindings binds indices 1 to 7 only, so distances past the seventh are written
            // but not bound.
            SetRealProp(StringTable.Text84(), settings.GetHorizontalDistances().Count);
            SetRealProp(StringTable.Text85(), settings.GetVerticalDistances().Count);
            for (int i = 0; i < settings.GetHorizontalDistances().Count; i++)
            {
                SetRealProp(StringTable.Text86() + (i + 1).ToString(), settings.GetHorizontalDistances()[i].Value);
            }
            for (int i = 0; i < settings.GetVerticalDistances().Count; i++)
            {
                SetRealProp(StringTable.Text87() + (i + 1).ToString(), settings.GetVerticalDistances()[i].Value);
            }
            SetRealProp(StringTable.Text88(), layout.GetOffsetX().Value);
            SetRealProp(StringTable.Text89(), layout.GetOffsetY().Value);
            SetRealProp(StringTable.Text90(), layout.GetRotation().Value);
            SetRealProp(StringTable.Text91(), settings.GetPitchDiameter().Value);
            SetRealProp(StringTable.Text92(), settings.GetStartAngle().Value);
            SetRealProp(StringTable.Text93(), settings.GetOpeningAngle().Value);
            SetRealProp(StringTable.Text94(), settings.GetAxisSpacing().Value);

            // Diagonal and Row write the same pattern type text; any other type leaves the
            // property as it was.
            switch (settings.GetPatternType())
            {
                case PatternType.Rectangular:
                    SetTextProp(StringTable.Text95(), StringTable.Text96());
                    break;
                case PatternType.Perimeter:
                    SetTextProp(StringTable.Text95(), StringTable.Text97());
                    break;
                case PatternType.Circular:
                    SetTextProp(StringTable.Text95(), StringTable.Text98());
                    break;
                case PatternType.Diagonal:
                case PatternType.Row:
                    SetTextProp(StringTable.Text95(), StringTable.Text99());
                    break;
            }

            // Each mirrored arrangement shares the orientation text of its plain counterpart and
            // differs only in Text102, 1 instead of 0.
            switch (settings.GetArrangement())
            {
                case ArrangementMode.Horizontal:
                    SetTextProp(StringTable.Text100(), StringTable.Text101());
                    SetRealProp(StringTable.Text102(), 0d);
                    break;
                case ArrangementMode.Vertical:
                    SetTextProp(StringTable.Text100(), StringTable.Text103());
                    SetRealProp(StringTable.Text102(), 0d);
                    break;
                case ArrangementMode.HorizontalMirrored:
                    SetTextProp(StringTable.Text100(), StringTable.Text101());
                    SetRealProp(StringTable.Text102(), 1d);
                    break;
                case ArrangementMode.VerticalMirrored:
                    SetTextProp(StringTable.Text100(), StringTable.Text103());
                    SetRealProp(StringTable.Text102(), 1d);
                    break;
            }

            // Circular patterns force Text104 to 0 and take Text105 from the horizontal side: side
            // -1 or 1 gives 0, side 3 gives 1, and any other side leaves Text105 as previously
            // stored.
            if (settings.GetPatternType() == PatternType.Circular)
            {
                SetRealProp(StringTable.Text104(), 0d);
                int horizontalSide = (int)layout.GetHorizontalSide();
                if (horizontalSide == -1 || horizontalSide == 1)
                {
                    SetRealProp(StringTable.Text105(), 0d);
                }
                else if (horizontalSide == 3)
                {
                    SetRealProp(StringTable.Text105(), 1d);
                }
            }

            // Circular and any type outside these four stop here. For the four, Text105 is forced
            // to 0 and Text104 comes from the vertical side: -1 or 1 gives 0, 2 gives 1, anything
            // else keeps the old value. A circular pattern with horizontal side 3 thus ends with
            // Text104 = 0 and Text105 = 1.
            if (settings.GetPatternType() != PatternType.Rectangular && settings.GetPatternType() != PatternType.Perimeter
                && settings.GetPatternType() != PatternType.Diagonal && settings.GetPatternType() != PatternType.Row)
            {
                return;
            }
            SetRealProp(StringTable.Text105(), 0d);
            int verticalSide = (int)layout.GetVerticalSide();
            if (verticalSide == -1 || verticalSide == 1)
            {
                SetRealProp(StringTable.Text104(), 0d);
            }
            else if (verticalSide == 2)
            {
                SetRealProp(StringTable.Text104(), 1d);
            }
        }

        /// <summary>
        /// Like the next two setters, does nothing at all while no model operation is attached, so
        /// the value is not stored either; otherwise the model object is marked changed.
        /// </summary>
        public void SetOriginPoint(ModelPoint3D point)
        {
            if (Operation == null) { return; }
            this.modelPointMC = point;
            ((ModelObject)Operation).MarkChanged();
        }

        public void SetPatternLcs(LCS lcs)
        {
            if (Operation == null) { return; }
            this.targetLCS = lcs;
            ((ModelObject)Operation).MarkChanged();
        }

        public void SetPatternDirection(ModelDirection direction)
        {
            if (Operation == null) { return; }
            this.direction = direction;
            ((ModelObject)Operation).MarkChanged();
        }

        /// <summary>
        /// A null face is ignored and the previous one kept. The face's existing topological
        /// reference is reused or a new one created, and its id is written to FirstFaceId only when
        /// it differs, so setting the same face again causes no attribute write.
        /// </summary>
        public void SetFirstFace(ModelFace face)
        {
            if (Operation == null) { return; }
            if (face == null) { return; }

            this.workFace = face;
            TopolReference topol = face.ExistentReference ?? face.CreateReference();
            if (topol != null)
            {
                if (Operation.GetAttributes().GetTextAttribute(AttributeKeys.FirstFaceId) != topol.ObjectId.ToString()) { Operation.GetAttributes().SetTextAttribute(AttributeKeys.FirstFaceId, topol.ObjectId.ToString()); }
            }
            ((ModelObject)Operation).MarkChanged();
        }

        /// <summary>
        /// Same steps as SetFirstFace, stored under SecondFaceId. This is the face GetDistance
        /// intersects and UpdateSecondaryFragments measures against.
        /// </summary>
        public void SetSecondFace(ModelFace face)
        {
            if (Operation == null) { return; }
            if (face == null) { return; }

            this.endFace = face;
            TopolReference topol = face.ExistentReference ?? face.CreateReference();
            if (topol != null)
            {
                if (Operation.GetAttributes().GetTextAttribute(AttributeKeys.SecondFaceId) != topol.ObjectId.ToString()) { Operation.GetAttributes().SetTextAttribute(AttributeKeys.SecondFaceId, topol.ObjectId.ToString()); }
            }
            ((ModelObject)Operation).MarkChanged();

        }

        /// <summary>
        /// Null operations are ignored. The target also goes into the TargetReference slot, which
        /// Read and RefreshFromTarget resolve; the second and source operations below are kept in
        /// fields only.
        /// </summary>
        public void SetTargetOperation(Operation operation)
        {
            if (Operation == null) { return; }
            if (operation == null) { return; }
            oCreateFragment = operation;
            Operation.SetReference(TargetReference, oCreateFragment);
            ((ModelObject)Operation).MarkChanged();
        }

        public void SetSecondOperation(Operation operation)
        {
            if (Operation == null) { return; }
            if (operation == null) { return; }
            oHoleFragment = operation;
            ((ModelObject)Operation).MarkChanged();
        }

        public void SetSourceOperations(List<Operation> operations)
        {
            if (Operation == null) { return; }
            if (operations == null) { return; }
            lstHolesFragment = operations;

            ((ModelObject)Operation).MarkChanged();
        }

        /// <summary>
        /// Full rebuild: resolves the target, builds or moves the pattern fragment, computes
        /// placement parameters, updates the hole tools and places a new set of parts at every
        /// position found in the pattern fragment. Parts from an earlier call stay until
        /// DeleteGeneratedObjects removes them. Needs a model operation, target operation, hole
        /// settings and hole specification.
        /// </summary>
        public void UpdatePattern(bool reverse)
        {
            if (Operation == null) { return; }

            bool FlagChanging = true;
            // A change block is opened only when none is open; FlagChanging then records that the
            // caller owns the open block, and the method closes only a block it opened itself.
            if (!GetDocument().IsChanging())
            {
                GetDocument().BeginChanges(ChangeDescriptions.GetUpdateCaption());
                FlagChanging = false;
            }

            RefreshFromTarget();
            // Tags the target with this operation's id; Read relies on this tag to find the target
            // again when the reference slot holds no operation.
            UpdateTextAttribute(oCreateFragment, AttributeKeys.PatternOperationId, Operation.ObjectId.ToString());

            // Null when no pattern LCS is resolved; bindings, part placement and variable writes
            // are then skipped, while the hole tools are still updated.
            Fragment3D fragment = BuildPatternFragment();
            if (fragment != null)
            {
                foreach (AttributeBinding binding in CreateBindings())
                {
                    binding.Apply(fragment);
                }
            }

            // Distance from the origin to the second face, or the fallback opening;
            // GeometryPlacer.Apply derives the per-part offsets in parameters from it together
            // with the specification and layout.
            double distance = GetDistance();
            HoleParameterSet parameters = GeometryPlacer.Apply(GetDocument(), holeSpec, new Parameter(distance), holeSpec.GetParameterValue(), holeSettings.GetLayout(), IsReverseDirection());
            // Arrange receives the current base length and depth by reference plus a base length
            // starting at 0, and its results are written back into the specification. The count
            // from CountOperations, 0 to 3, is passed along.
            if (IsRecalculationPending() && !IsRecalculationSuppressed())
            {
                double baseLength = 0d;
                double currentLength = GetHoleSpec().GetBaseLength();
                double depth = GetHoleSpec().GetDepth();
                FragmentPlacer.Arrange(ref currentLength, ref baseLength, ref depth, parameters, GetHoleSpec(), distance, CountOperations());
                GetHoleSpec().SetBaseLength(baseLength);
                GetHoleSpec().SetDepth(depth);
                SetRecalculationPending(false);
            }

            // Runs after Arrange so the hole tools get the depth it may just have changed.
            UpdateSecondaryFragments(GetHoleSpec().GetDepth(), reverse);

            if (fragment != null)
            {
                // Text106 is the variable WriteFragmentVariables uses for the main part
                // designation; when the fragment lacks it, the variables are first pulled from the
                // fragment document.
                if (!FragmentDocumentService.HasVariable(fragment, StringTable.Text106(), true))
                {
                    fragment.UpdateVariablesFromFragmentDocument(false);
                }
                // Regenerating before PlaceFragments means the LCS it looks up by name come from
                // the regenerated fragment; the second regeneration follows the variable writes.
                fragment.Regenerate(true);
                PlaceFragments(fragment, distance, parameters, GetHoleSpec().GetBaseLength(), GetHoleSpec().GetDepth());
                WriteFragmentVariables(fragment, distance);
                fragment.Regenerate(true);
            }

            ((ModelObject)Operation).MarkChanged();

            // Read by IsReallyChanged until MakeGeometry clears it.
            isChanged = true;

            // A caller that already had a change block open closes it itself.
            if (FlagChanging) { return; }
            GetDocument().EndChanges(true);

        }

        /// <summary>
        /// Lighter refresh than UpdatePattern: it neither re-resolves the target nor creates parts,
        /// but recomputes parameters, moves the hole tools, updates each recorded part in place and
        /// rewrites the pattern fragment variables. Returns at once without a model operation or
        /// specification; hole settings must be set. The change-block ownership rule is the same as
        /// in UpdatePattern.
        /// </summary>
        public void UpdateRelatedFragments(bool reverse)
        {
            if (Operation == null || holeSpec == null) { return; }

            bool FlagChanging = true;
            if (!GetDocument().IsChanging())
            {
                GetDocument().BeginChanges(ChangeDescriptions.GetRefreshCaption());
                FlagChanging = false;
            }

            // Same parameter and Arrange steps as UpdatePattern, but without RefreshFromTarget, so
            // the LCS and origin from the last refresh are used.
            double distance = GetDistance();
            HoleParameterSet parameters = GeometryPlacer.Apply(GetDocument(), holeSpec, new Parameter(distance), holeSpec.GetParameterValue(), holeSettings.GetLayout(), IsReverseDirection());
            if (IsRecalculationPending() && !IsRecalculationSuppressed())
            {
                double baseLength = 0d;
                double currentLength = GetHoleSpec().GetBaseLength();
                double depth = GetHoleSpec().GetDepth();
                FragmentPlacer.Arrange(ref currentLength, ref baseLength, ref depth, parameters, GetHoleSpec(), distance, CountOperations());
                GetHoleSpec().SetBaseLength(baseLength);
                GetHoleSpec().SetDepth(depth);
                SetRecalculationPending(false);
            }

            // The specification's parameter value, read after Arrange, passed to every part
            // update.
            Parameter parameterValue = new Parameter(GetHoleSpec().GetParameterValue());
            UpdateSecondaryFragments(GetHoleSpec().GetDepth(), reverse);

            if (lstGroupCountFrag != null && lstGroupCountFrag.Count > 0)
            {
                // Each record is looked up by id. A fragment deleted outside this operation
                // resolves to null and is skipped.
                for (int i = 0; i < lstGroupCountFrag.Count; i++)
                {
                    Fragment3D recorded = GetDocument().GetObjectById(lstGroupCountFrag[i].Id) as Fragment3D;
                    if (recorded == null) { continue; }
                    UpdateFragment(recorded, lstGroupCountFrag[i].Kind, parameterValue, GetHoleSpec().GetBaseLength(), GetHoleSpec().GetDepth(), parameters, IsReverseDirection());
                }
            }

            // The stored pattern fragment stays null until UpdatePattern or
            // InitializeFromOperation provides one; until then only the part updates above run.
            if (targetFragment != null)
            {
                if (!FragmentDocumentService.HasVariable(targetFragment, StringTable.Text106(), true))
                {
                    targetFragment.UpdateVariablesFromFragmentDocument(false);
                }
                WriteFragmentVariables(targetFragment, distance);
            }

            // Applies the pending changes even when the caller owns the change block.
            GetDocument().ApplyChanges();

            if (FlagChanging) { return; }
            GetDocument().EndChanges(true);
        }

        /// <summary>
        /// Copies specification data into fragment variables: name, connector kind, hole count and
        /// depth; from the first hole spec its type, diameter, angle and form diameter; and the
        /// designations of the main, lower 3, lower 4, upper 1 and upper 2 parts when present. The
        /// specification needs at least one hole spec.
        /// </summary>
        private void WriteFragmentVariables(Fragment3D fragment, double distance)
        {
            ParameterWriter.Write(fragment, StringTable.Text107(), (AttributeValue)holeSpec.GetName());
            ParameterWriter.Write(fragment, StringTable.Text108(), (AttributeValue)holeSpec.GetConnectorKind().ToString());
            ParameterWriter.Write(fragment, StringTable.Text109(), (Parameter)holeSpec.GetHoleCount());
            ParameterWriter.Write(fragment, StringTable.Text110(), (Parameter)holeSpec.GetDepth());
            ParameterWriter.Write(fragment, StringTable.Text111(), (AttributeValue)holeSpec.GetHoleSpecs()[0].GetHoleType().ToString());
            if (holeSpec.HasMainPart() && holeSpec.GetMainPart() != null)
            {
                ParameterWriter.Write(fragment, StringTable.Text106(), (AttributeValue)holeSpec.GetMainPart().GetDesignation());
            }
            if (holeSpec.HasLower3Part() && holeSpec.GetLower3Part() != null)
            {
                ParameterWriter.Write(fragment, StringTable.Text112(), (AttributeValue)holeSpec.GetLower3Part().GetDesignation());
            }
            if (holeSpec.HasLower4Part() && holeSpec.GetLower4Part() != null)
            {
                ParameterWriter.Write(fragment, StringTable.Text113(), (AttributeValue)holeSpec.GetLower4Part().GetDesignation());
            }
            if (holeSpec.HasUpper1Part() && holeSpec.GetUpper1Part() != null)
            {
                ParameterWriter.Write(fragment, StringTable.Text114(), (AttributeValue)holeSpec.GetUpper1Part().GetDesignation());
            }
            if (holeSpec.HasUpper2Part() && holeSpec.GetUpper2Part() != null)
            {
                ParameterWriter.Write(fragment, StringTable.Text115(), (AttributeValue)holeSpec.GetUpper2Part().GetDesignation());
            }
            ParameterWriter.Write(fragment, StringTable.Text116(), (Parameter)holeSpec.GetHoleSpecs()[0].GetDiameter());
            ParameterWriter.Write(fragment, StringTable.Text117(), (Parameter)holeSpec.GetHoleSpecs()[0].GetAngle());
            ParameterWriter.Write(fragment, StringTable.Text118(), (Parameter)holeSpec.GetHoleSpecs()[0].GetFormDiameter());
            // Text119 receives the measured distance for bolts and screws, the first hole spec's
            // depth for anchors and studs, and is left alone for any other connector kind.
            if (holeSpec.GetConnectorKind() == ConnectorKind.Bolt || holeSpec.GetConnectorKind() == ConnectorKind.Screw)
            {
                ParameterWriter.Write(fragment, StringTable.Text119(), (Parameter)distance);
            }
            else if (holeSpec.GetConnectorKind() == ConnectorKind.Anchor || holeSpec.GetConnectorKind() == ConnectorKind.Stud)
            {
                ParameterWriter.Write(fragment, StringTable.Text119(), (Parameter)holeSpec.GetHoleSpecs()[0].GetDepth());
            }
        }

        /// <summary>
        /// Re-applies a recorded part's data by kind. Non-main parts get value, depth and their
        /// designation, standard, material and size; the main part instead gets the spec-wide
        /// placement with base length and depth. Lower parts flip the reverse flag, matching
        /// PlaceFragments. A kind outside the switch keeps the Text0 defaults and gets no offset.
        /// </summary>
        private void UpdateFragment(Fragment3D fragment, AttributeKind kind, Parameter value, double baseLength, double depth, HoleParameterSet parameters, bool reverse)
        {
            string designation = StringTable.Text0();
            string standard = StringTable.Text0();
            string material = StringTable.Text0();
            string size = StringTable.Text0();
            bool hasOffset = false;
            Parameter offset = 0d;
            bool isMain = false;
            bool offsetReverse = reverse;
            switch (kind)
            {
                case AttributeKind.Upper1:
                    designation = holeSpec.GetUpper1Part().GetDesignation();
                    standard = holeSpec.GetUpper1Part().GetStandard();
                    material = holeSpec.GetUpper1Part().GetMaterial();
                    size = holeSpec.GetUpper1Part().GetSize();
                    hasOffset = parameters.HasUpper1Offset();
                    offset = parameters.GetUpper1Offset();
                    break;
                case AttributeKind.Upper2:
                    designation = holeSpec.GetUpper2Part().GetDesignation();
                    standard = holeSpec.GetUpper2Part().GetStandard();
                    material = holeSpec.GetUpper2Part().GetMaterial();
                    size = holeSpec.GetUpper2Part().GetSize();
                    hasOffset = parameters.HasUpper2Offset();
                    offset = parameters.GetUpper2Offset();
                    break;
                case AttributeKind.Upper3:
                    designation = holeSpec.GetUpper3Part().GetDesignation();
                    standard = holeSpec.GetUpper3Part().GetStandard();
                    material = holeSpec.GetUpper3Part().GetMaterial();
                    size = holeSpec.GetUpper3Part().GetSize();
                    hasOffset = parameters.HasUpper3Offset();
                    offset = parameters.GetUpper3Offset();
                    break;
                case AttributeKind.Upper4:
                    designation = holeSpec.GetUpper4Part().GetDesignation();
                    standard = holeSpec.GetUpper4Part().GetStandard();
                    material = holeSpec.GetUpper4Part().GetMaterial();
                    size = holeSpec.GetUpper4Part().GetSize();
                    hasOffset = parameters.HasUpper4Offset();
                    offset = parameters.GetUpper4Offset();
                    break;
                case AttributeKind.Main:
                    designation = holeSpec.GetMainPart().GetDesignation();
                    standard = holeSpec.GetMainPart().GetStandard();
                    material = holeSpec.GetMainPart().GetMaterial();
                    size = holeSpec.GetMainPart().GetSize();
                    hasOffset = parameters.HasMainOffset();
                    offset = parameters.GetMainOffset();
                    isMain = true;
                    break;
                case AttributeKind.Middle1:
                    designation = holeSpec.GetMiddle1Part().GetDesignation();
                    standard = holeSpec.GetMiddle1Part().GetStandard();
                    material = holeSpec.GetMiddle1Part().GetMaterial();
                    size = holeSpec.GetMiddle1Part().GetSize();
                    hasOffset = parameters.HasMiddle1Offset();
                    offset = parameters.GetMiddle1Offset();
                    break;
                case AttributeKind.Middle2:
                    designation = holeSpec.GetMiddle2Part().GetDesignation();
                    standard = holeSpec.GetMiddle2Part().GetStandard();
                    material = holeSpec.GetMiddle2Part().GetMaterial();
                    size = holeSpec.GetMiddle2Part().GetSize();
                    hasOffset = parameters.HasMiddle2Offset();
                    offset = parameters.GetMiddle2Offset();
                    break;
                case AttributeKind.Lower1:
                    designation = holeSpec.GetLower1Part().GetDesignation();
                    standard = holeSpec.GetLower1Part().GetStandard();
                    material = holeSpec.GetLower1Part().GetMaterial();
                    size = holeSpec.GetLower1Part().GetSize();
                    hasOffset = parameters.HasLower1Offset();
                    offset = parameters.GetLower1Offset();
                    offsetReverse = !offsetReverse;
                    break;
                case AttributeKind.Lower2:
                    designation = holeSpec.GetLower2Part().GetDesignation();
                    standard = holeSpec.GetLower2Part().GetStandard();
                    material = holeSpec.GetLower2Part().GetMaterial();
                    size = holeSpec.GetLower2Part().GetSize();
                    hasOffset = parameters.HasLower2Offset();
                    offset = parameters.GetLower2Offset();
                    offsetReverse = !offsetReverse;
                    break;
                case AttributeKind.Lower3:
                    designation = holeSpec.GetLower3Part().GetDesignation();
                    standard = holeSpec.GetLower3Part().GetStandard();
                    material = holeSpec.GetLower3Part().GetMaterial();
                    size = holeSpec.GetLower3Part().GetSize();
                    hasOffset = parameters.HasLower3Offset();
                    offset = parameters.GetLower3Offset();
                    offsetReverse = !offsetReverse;
                    break;
                case AttributeKind.Lower4:
                    designation = holeSpec.GetLower4Part().GetDesignation();
                    standard = holeSpec.GetLower4Part().GetStandard();
                    material = holeSpec.GetLower4Part().GetMaterial();
                    size = holeSpec.GetLower4Part().GetSize();
                    hasOffset = parameters.HasLower4Offset();
                    offset = parameters.GetLower4Offset();
                    offsetReverse = !offsetReverse;
                    break;
            }
            if (!isMain)
            {
                GeometryPlacer.Apply(fragment, value, (Parameter)depth, designation, standard, material, size);
            }
            // The base transformation groups are removed before the offset is applied, so each
            // update applies the offset to a fragment cleared of the groups from earlier calls.
            if (hasOffset)
            {
                fragment.Transformations.DeleteAllBaseTransfGroups();
                GeometryPlacer.Apply(fragment, offset, offsetReverse);
            }
            if (isMain)
            {
                GeometryPlacer.Apply(fragment, GetHoleSpec(), GetHoleSpec().GetHoleSpecs()[0], (Parameter)baseLength, (Parameter)depth);
            }
            fragment.Regenerate(true);
        }

        /// <summary>
        /// Without a pattern LCS nothing is built. Otherwise the LCS and the operation are
        /// cross-linked by OwnerId and LcsId attributes, and the fragment and the operation by
        /// OwnerId and FragmentId; unchanged attribute values are not rewritten.
        /// </summary>
        private Fragment3D BuildPatternFragment()
        {
            if (targetLCS == null) { return null; }
            if (Operation != null)
            {
                UpdateTextAttribute(targetLCS, AttributeKeys.OwnerId, Operation.ObjectId.ToString());
                UpdateTextAttribute(Operation, AttributeKeys.LcsId, targetLCS.ObjectId.ToString());
            }
            Fragment3D fragment = PlaceOnLcs(targetLCS);
            if (Operation != null && fragment != null)
            {
                UpdateTextAttribute(fragment, AttributeKeys.OwnerId, Operation.ObjectId.ToString());
                UpdateTextAttribute(Operation, AttributeKeys.FragmentId, fragment.ObjectId.ToString());
            }
            fragment.Regenerate(true);
            return fragment;
        }

        /// <summary>
        /// The connector follows the arrangement: horizontal or horizontal mirrored picks
        /// HorizontalConnector, vertical or vertical mirrored picks VerticalConnector, anything
        /// else Text0. The fragment is created on the first call and only re-fixed on the LCS
        /// afterwards, so one pattern fragment per instance is moved between updates.
        /// </summary>
        private Fragment3D PlaceOnLcs(LCS lcs)
        {
            if (lcs == null) { return null; }
            string connector = StringTable.Text0();
            if (holeSettings.GetArrangement() == ArrangementMode.Horizontal || holeSettings.GetArrangement() == ArrangementMode.HorizontalMirrored)
            {
                connector = FragmentNames.HorizontalConnector;
            }
            else if (holeSettings.GetArrangement() == ArrangementMode.Vertical || holeSettings.GetArrangement() == ArrangementMode.VerticalMirrored)
            {
                connector = FragmentNames.VerticalConnector;
            }
            if (targetFragment == null)
            {
                Fragment3D fragment = new Fragment3D(FragmentNames.PatternFragment, GetDocument());
                fragment.FixByFragmentLCS(connector, lcs);
                fragment.Regenerate(true);
                fragment.SetReference(OwnerReference, Operation);
                targetFragment = fragment;
                targetFragmentId = fragment.ObjectId;
            }
            else
            {
                targetFragment.FixByFragmentLCS(connector, lcs);
            }
            return targetFragment;
        }

        /// <summary>
        /// Looks up the hole positions inside the pattern fragment and, at each, creates one
        /// fragment per part the specification has with a non-blank fragment path. Upper parts and
        /// the main part attach by the head connector, middle parts and lower 1 and 2 by the base
        /// connector, lower 3 and 4 by the end connector.
        /// </summary>
        private void PlaceFragments(Fragment3D fragment, double distance, HoleParameterSet parameters, double baseLength, double depth)
        {
            List<LCS> positions = GetHolePositions(fragment, holeSettings.GetPatternType(), holeSettings.GetHorizontalCount().IntValue, holeSettings.GetVerticalCount().IntValue, holeSettings.GetCircleCount().IntValue);
            Parameter parameterValue = new Parameter(GetHoleSpec().GetParameterValue());
            // No positions, from an unknown pattern type or no matching LCS, means no parts are
            // placed.
            if (positions == null || positions.Count <= 0) { return; }

            int index = 1;
            foreach (LCS lcs in positions)
            {
                var upper1 = holeSpec.GetUpper1Part();
                if (holeSpec.HasUpper1Part() && upper1 != null && !string.IsNullOrWhiteSpace(upper1.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(upper1.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetHeadConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, upper1.GetDesignation(), upper1.GetStandard(), upper1.GetMaterial(), upper1.GetSize());
                    CompletePart(part, AttributeKind.Upper1, index, parameters.HasUpper1Offset(), parameters.GetUpper1Offset(), IsReverseDirection());
                }

                var upper2 = holeSpec.GetUpper2Part();
                if (holeSpec.HasUpper2Part() && upper2 != null && !string.IsNullOrWhiteSpace(upper2.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(upper2.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetHeadConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, upper2.GetDesignation(), upper2.GetStandard(), upper2.GetMaterial(), upper2.GetSize());
                    CompletePart(part, AttributeKind.Upper2, index, parameters.HasUpper2Offset(), parameters.GetUpper2Offset(), IsReverseDirection());
                }

                var upper3 = holeSpec.GetUpper3Part();
                if (holeSpec.HasUpper3Part() && upper3 != null && !string.IsNullOrWhiteSpace(upper3.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(upper3.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetHeadConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, upper3.GetDesignation(), upper3.GetStandard(), upper3.GetMaterial(), upper3.GetSize());
                    CompletePart(part, AttributeKind.Upper3, index, parameters.HasUpper3Offset(), parameters.GetUpper3Offset(), IsReverseDirection());
                }

                var upper4 = holeSpec.GetUpper4Part();
                if (holeSpec.HasUpper4Part() && upper4 != null && !string.IsNullOrWhiteSpace(upper4.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(upper4.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetHeadConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, upper4.GetDesignation(), upper4.GetStandard(), upper4.GetMaterial(), upper4.GetSize());
                    CompletePart(part, AttributeKind.Upper4, index, parameters.HasUpper4Offset(), parameters.GetUpper4Offset(), IsReverseDirection());
                }

                var main = holeSpec.GetMainPart();
                if (holeSpec.HasMainPart() && main != null && !string.IsNullOrWhiteSpace(main.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(main.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetHeadConnector(part), lcs);
                    // The main part gets the spec-wide placement with base length and depth
                    // instead of the designation data used for the other parts.
                    GeometryPlacer.Apply(part, GetHoleSpec(), GetHoleSpec().GetHoleSpecs()[0], (Parameter)baseLength, (Parameter)depth);
                    CompletePart(part, AttributeKind.Main, index, parameters.HasMainOffset(), parameters.GetMainOffset(), IsReverseDirection());
                }

                var middle1 = holeSpec.GetMiddle1Part();
                if (holeSpec.HasMiddle1Part() && middle1 != null && !string.IsNullOrWhiteSpace(middle1.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(middle1.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetBaseConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, middle1.GetDesignation(), middle1.GetStandard(), middle1.GetMaterial(), middle1.GetSize());
                    CompletePart(part, AttributeKind.Middle1, index, parameters.HasMiddle1Offset(), parameters.GetMiddle1Offset(), IsReverseDirection());
                }

                var middle2 = holeSpec.GetMiddle2Part();
                if (holeSpec.HasMiddle2Part() && middle2 != null && !string.IsNullOrWhiteSpace(middle2.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(middle2.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetBaseConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, middle2.GetDesignation(), middle2.GetStandard(), middle2.GetMaterial(), middle2.GetSize());
                    CompletePart(part, AttributeKind.Middle2, index, parameters.HasMiddle2Offset(), parameters.GetMiddle2Offset(), IsReverseDirection());
                }

                var lower1 = holeSpec.GetLower1Part();
                if (holeSpec.HasLower1Part() && lower1 != null && !string.IsNullOrWhiteSpace(lower1.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(lower1.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetBaseConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, lower1.GetDesignation(), lower1.GetStandard(), lower1.GetMaterial(), lower1.GetSize());
                    // Lower parts pass the inverted reverse flag, so their offset runs opposite to
                    // the other parts; UpdateFragment flips it the same way.
                    CompletePart(part, AttributeKind.Lower1, index, parameters.HasLower1Offset(), parameters.GetLower1Offset(), !IsReverseDirection());
                }

                var lower2 = holeSpec.GetLower2Part();
                if (holeSpec.HasLower2Part() && lower2 != null && !string.IsNullOrWhiteSpace(lower2.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(lower2.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetBaseConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, lower2.GetDesignation(), lower2.GetStandard(), lower2.GetMaterial(), lower2.GetSize());
                    CompletePart(part, AttributeKind.Lower2, index, parameters.HasLower2Offset(), parameters.GetLower2Offset(), !IsReverseDirection());
                }

                var lower3 = holeSpec.GetLower3Part();
                if (holeSpec.HasLower3Part() && lower3 != null && !string.IsNullOrWhiteSpace(lower3.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(lower3.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetEndConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, lower3.GetDesignation(), lower3.GetStandard(), lower3.GetMaterial(), lower3.GetSize());
                    CompletePart(part, AttributeKind.Lower3, index, parameters.HasLower3Offset(), parameters.GetLower3Offset(), !IsReverseDirection());
                }

                var lower4 = holeSpec.GetLower4Part();
                if (holeSpec.HasLower4Part() && lower4 != null && !string.IsNullOrWhiteSpace(lower4.GetFragmentPath()))
                {
                    Fragment3D part = new Fragment3D(lower4.GetFragmentPath(), GetDocument());
                    part.Regenerate(true);
                    part.FixByFragmentLCSToConnector(GetEndConnector(part), lcs);
                    GeometryPlacer.Apply(part, parameterValue, (Parameter)distance, lower4.GetDesignation(), lower4.GetStandard(), lower4.GetMaterial(), lower4.GetSize());
                    CompletePart(part, AttributeKind.Lower4, index, parameters.HasLower4Offset(), parameters.GetLower4Offset(), !IsReverseDirection());
                }

                // The index starts at 1 and grows by 10 per position, giving 1, 11 and 21 for
                // three positions; it becomes the suffix of each part's attribute key, so parts of
                // one kind at different positions get distinct keys.
                index += 10;
            }
        }

        /// <summary>
        /// Links the new part and the operation both ways and records it. The key is the kind's
        /// name, the Text35 separator and the index: an Upper1 part at the second position gets the
        /// Upper1 name, the separator and "11". The part id is stored under that key on both
        /// objects.
        /// </summary>
        private void CompletePart(Fragment3D part, AttributeKind kind, int index, bool hasOffset, Parameter offset, bool reverse)
        {
            part.GetAttributes().SetTextAttribute(AttributeKeys.OwnerId, Operation.ObjectId.ToString());
            string key = EnumNameResolver.GetName(kind) + StringTable.Text35() + index.ToString();
            part.GetAttributes().SetTextAttribute(key, part.ObjectId.ToString());
            Operation.GetAttributes().SetTextAttribute(key, part.ObjectId.ToString());
            part.SetReference(OwnerReference, Operation);
            part.Regenerate(true);
            // Regeneration may dispose the part; the offset and BOM mode are then skipped, but its
            // document is still released and its id still recorded.
            if (!part.IsDisposed)
            {
                if (hasOffset)
                {
                    GeometryPlacer.Apply(part, offset, reverse);
                }
                part.IncludeInNewBom = PartBomMode;
                part.Regenerate(true);
            }
            FragmentDocumentService.Release(part);
            // The record lets UpdateRelatedFragments, BuildResultGroup and DeleteGeneratedObjects
            // find the part later, and the key lets DeleteGeneratedObjects remove the attribute
            // from Operation.
            AddFragmentRecord(part.ObjectId, kind);
            generateVariables.Add(key);
        }

        /// <summary>
        /// Creates the hole tools on the first call and moves them on later ones; returns at once
        /// when there is neither a second operation nor any source operation. depth and reverse
        /// affect only creation, while the move paths re-measure the distance and re-fix the
        /// existing tools.
        /// </summary>
        private void UpdateSecondaryFragments(double depth, bool reverse)
        {
            if (GetSecondOperation() == null)
            {
                if (GetSourceOperations() == null || GetSourceOperations().Count <= 0) { return; }
            }

            string connector = StringTable.Text0();
            if (holeSettings.GetArrangement() == ArrangementMode.Horizontal || holeSettings.GetArrangement() == ArrangementMode.HorizontalMirrored)
            {
                connector = FragmentNames.HorizontalConnector;
            }
            else if (holeSettings.GetArrangement() == ArrangementMode.Vertical || holeSettings.GetArrangement() == ArrangementMode.VerticalMirrored)
            {
                connector = FragmentNames.VerticalConnector;
            }

            if (secondFragment == null)
            {
                if (GetSecondOperation() != null)
                {
                    double distance = 0d;
                    LCS lcs = null;
                    Point3D point = null;
                    ModelFace face = null;
                    // Fills distance, point and face from the second operation, using the pattern
                    // LCS X axis and the second face as inputs; the second call builds the tool
                    // LCS from the point and face.
                    GeometryPlacer.Apply(ref distance, ref point, GetSecondOperation(), GetPatternLcs().Geometry.AxisX, GetPatternLcs(), GetSecondFace(), ref face);
                    GeometryPlacer.Apply(ref lcs, GetSecondOperation(), GetPatternLcs(), point, face);
                    // Hole spec 2 is used unless the hole count is exactly 2, then hole spec 1: a
                    // count of 3 picks specs[2], a count of 2 picks specs[1]. The specification
                    // must hold enough entries for the chosen index.
                    IHoleLayoutSpec spec = holeSpec.GetHoleCount() != 2 ? holeSpec.GetHoleSpecs()[2] : holeSpec.GetHoleSpecs()[1];
                    oCreateBool = CreateHoleCut(GetSecondOperation(), depth, connector, distance, lcs, spec, out secondFragment, reverse);
                    if (secondFragment != null)
                    {
                        secondFragmentId = secondFragment.ObjectId;
                        foreach (AttributeBinding binding in CreateBindings())
                        {
                            binding.Apply(secondFragment);
                        }
                        // The arrangement variable is set to Text101, the text ApplyHoleSettings
                        // writes for the horizontal arrangements.
                        ParameterWriter.Write(secondFragment, StringTable.Text100(), (AttributeValue)StringTable.Text101());
                        UpdateTextAttribute(secondFragment, AttributeKeys.OwnerId, Operation.ObjectId.ToString());
                        UpdateTextAttribute(Operation, AttributeKeys.SecondFragmentId, secondFragment.ObjectId.ToString());
                    }
                    if (oCreateBool != null)
                    {
                        UpdateTextAttribute(oCreateBool, AttributeKeys.OwnerId, Operation.ObjectId.ToString());
                        UpdateTextAttribute(Operation, AttributeKeys.BooleanOperationId, oCreateBool.ObjectId.ToString());
                    }
                }
            }
            else
            {
                double distance = 0d;
                // Moving reuses the fragment's own target LCS, whose origin is divided by the
                // document scale before subtracting: a point (10, 0, 0) and origin (50, 0, 0) at
                // scale 10 give a shift of (5, 0, 0).
                LCS lcs = secondFragment.TargetLCS;
                Point3D point = null;
                ModelFace face = null;
                GeometryPlacer.Apply(ref distance, ref point, GetSecondOperation(), GetPatternLcs().Geometry.AxisX, GetPatternLcs(), GetSecondFace(), ref face);
                Direction shift = null;
                // When the measurement yields no point, shift stays null and is passed on as null.
                if (point != null)
                {
                    double scale = DocumentScale.GetScale(GetDocument());
                    shift = point - new Point3D(lcs.Geometry.Origin.X / scale, lcs.Geometry.Origin.Y / scale, lcs.Geometry.Origin.Z / scale);
                }
                GeometryPlacer.Apply(lcs, shift, face, lcs.Geometry.DirectionX);
                secondFragment.FixByFragmentLCS(connector, lcs);
                // Re-applies the same hole spec choice as at creation, with the new distance and a
                // zero last parameter.
                GeometryPlacer.Apply(secondFragment, holeSpec.GetHoleCount() != 2 ? holeSpec.GetHoleSpecs()[2] : holeSpec.GetHoleSpecs()[1], (Parameter)distance, (Parameter)0d);
            }

            // The first time they are needed, source tools are created, one per source operation,
            // all with hole spec 1; the method then returns, so a freshly created set is not also
            // moved.
            if (sourceFragments == null || sourceFragments.Count == 0)
            {
                if (GetSourceOperations() == null || GetSourceOperations().Count <= 0) { return; }

                sourceFragments = new List<Fragment3D>();
                sourceFragmentIds = new List<ObjectId>();
                lstCreateBool = new List<Operation>();
                // distance, lcs, point and face are declared once and passed by reference, so each
                // source operation's measurement starts from the values the previous one left.
                double distance = 0d;
                LCS lcs = null;
                Point3D point = null;
                ModelFace face = null;
                IHoleLayoutSpec spec = holeSpec.GetHoleSpecs()[1];
                for (int i = 0; i < GetSourceOperations().Count; i++)
                {
                    Operation source = GetSourceOperations()[i];
                    GeometryPlacer.Apply(ref distance, ref point, source, GetPatternLcs().Geometry.AxisX, GetPatternLcs(), GetSecondFace(), ref face);
                    GeometryPlacer.Apply(ref lcs, source, GetPatternLcs(), point, face);
                    Fragment3D fragment = null;
                    BooleanOperation cut = CreateHoleCut(source, depth, connector, distance, lcs, spec, out fragment, reverse);
                    if (cut != null)
                    {
                        lstCreateBool.Add(cut);
                    }
                    if (fragment != null)
                    {
                        foreach (AttributeBinding binding in CreateBindings())
                        {
                            binding.Apply(fragment);
                        }
                        sourceFragments.Add(fragment);
                        sourceFragmentIds.Add(fragment.ObjectId);
                        ParameterWriter.Write(fragment, StringTable.Text111(), (AttributeValue)spec.GetHoleType().ToString());
                        ParameterWriter.Write(fragment, StringTable.Text100(), (AttributeValue)StringTable.Text101());

                        UpdateTextAttribute(fragment, AttributeKeys.OwnerId, Operation.ObjectId.ToString());
                        // Keys for source tools use the Text35 separator and a 0-based index: the
                        // first source writes SecondFragmentId + Text35 + "0".
                        UpdateTextAttribute(Operation, AttributeKeys.SecondFragmentId + StringTable.Text35() + i.ToString(), fragment.ObjectId.ToString());
                    }
                    if (cut != null)
                    {
                        UpdateTextAttribute(cut, AttributeKeys.OwnerId, Operation.ObjectId.ToString());
                        UpdateTextAttribute(Operation, AttributeKeys.BooleanOperationId + StringTable.Text35() + i.ToString(), cut.ObjectId.ToString());
                    }
                }
                return;
            }

            // Pairs sourceFragments[i] with lstHolesFragment[i], so sourceFragments must not be
            // longer than the source operation list. Unlike the second fragment, no second face is
            // passed when measuring here.
            for (int i = 0; i < sourceFragments.Count; i++)
            {
                Fragment3D fragment = sourceFragments[i];
                Operation source = lstHolesFragment[i];
                double distance = 0d;
                LCS lcs = fragment.TargetLCS;
                Point3D point = null;
                ModelFace face = null;
                GeometryPlacer.Apply(ref distance, ref point, source, GetPatternLcs().Geometry.AxisX, GetPatternLcs(), null, ref face);
                Direction shift = null;
                if (point != null)
                {
                    double scale = DocumentScale.GetScale(GetDocument());
                    shift = point - new Point3D(lcs.Geometry.Origin.X / scale, lcs.Geometry.Origin.Y / scale, lcs.Geometry.Origin.Z / scale);
                }
                GeometryPlacer.Apply(lcs, shift, face, lcs.Geometry.DirectionX);
                fragment.FixByFragmentLCS(connector, lcs);
                GeometryPlacer.Apply(fragment, holeSpec.GetHoleSpecs()[1], (Parameter)distance, (Parameter)0d);
            }
        }

        /// <summary>
        /// Creates a hole tool fragment, configures it from the settings, the hole spec, distance
        /// and depth, fixes it on the LCS and links it to Operation. The boolean operation takes
        /// the target as first operand and the tool as second, with CutFunction; the tool is handed
        /// back through fragment.
        /// </summary>
        private BooleanOperation CreateHoleCut(Operation target, double depth, string connector, double distance, LCS lcs, IHoleLayoutSpec spec, out Fragment3D fragment, bool reverse)
        {
            // The tool's path is the library folder joined directly with the tool file name.
            fragment = new Fragment3D(FragmentPaths.GetLibraryFolder() + FragmentPaths.GetHoleToolFile(), GetDocument());
            GeometryPlacer.Apply(fragment, holeSettings, spec, (Parameter)distance, (Parameter)depth, (Parameter)0d, GetHoleSpec().GetParameterValue());
            fragment.FixByFragmentLCS(connector, lcs);
            fragment.Regenerate(true);
            fragment.SetReference(OwnerReference, Operation);
            BooleanOperation cut = new BooleanOperation(GetDocument());
            cut.FirstOperands.Add(target);
            cut.SecondOperands.Add(fragment);
            cut.Function = CutFunction;
            cut.Regenerate(true);
            return cut;
        }

        /// <summary>
        /// Chooses the LCS name prefix by pattern type. Circular patterns pass the circle count as
        /// the column count and 0 rows; an unknown type yields null, which PlaceFragments treats as
        /// no positions.
        /// </summary>
        private static List<LCS> GetHolePositions(Fragment3D fragment, PatternType type, int columns, int rows, int circles)
        {
            switch (type)
            {
                case PatternType.Rectangular:
                    return CollectLcs(fragment, StringTable.Text120(), columns, rows, type);
                case PatternType.Perimeter:
                    return CollectLcs(fragment, StringTable.Text121(), columns, rows, type);
                case PatternType.Circular:
                    return CollectLcs(fragment, StringTable.Text122(), circles, 0, type);
                case PatternType.Diagonal:
                case PatternType.Row:
                    return CollectLcs(fragment, StringTable.Text123(), columns, rows, type);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the LCS names a pattern type expects, then collects every LCS in the fragment
        /// that matches each name, in name order. Names with no match are skipped and a name with
        /// several matches adds all of them, so the result count can differ from the name count.
        /// </summary>
        private static List<LCS> CollectLcs(Fragment3D fragment, string prefix, int columns, int rows, PatternType type)
        {
            List<LCS> result = new List<LCS>();
            List<string> names = new List<string>();
            const int lastRow = 8;
            switch (type)
            {
                // Row-major grid names prefix + row + Text124 + column, 1-based: 2 rows and 3
                // columns give 1-1, 1-2, 1-3, 2-1, 2-2 and 2-3, with Text124 between the numbers.
                case PatternType.Rectangular:
                    for (int row = 0; row < rows; row++)
                    {
                        for (int column = 0; column < columns; column++)
                        {
                            names.Add(prefix + (row + 1).ToString() + StringTable.Text124() + (column + 1).ToString());
                        }
                    }
                    break;
                // All columns of the first row, columns 1 and 2 of the rows up to rows-1, then
                // every column under the fixed row number lastRow. With 4 rows and 3 columns: 3
                // names in row 1, 2 each in rows 2 and 3, and 3 in row 8, 10 in all. With 1 row
                // only the lastRow names are built.
                case PatternType.Perimeter:
                    for (int row = 0; row < rows - 1; row++)
                    {
                        for (int column = 0; column < columns; column++)
                        {
                            if (row <= 0 || column <= 1)
                            {
                                names.Add(prefix + (row + 1).ToString() + StringTable.Text124() + (column + 1).ToString());
                            }
                        }
                    }
                    for (int column = 0; column < columns; column++)
                    {
                        names.Add(prefix + lastRow.ToString() + StringTable.Text124() + (column + 1).ToString());
                    }
                    break;
                // One name prefix + Text125, then columns-1 numbered names starting at 0: 4
                // circles give the Text125 name plus indices 0, 1 and 2.
                case PatternType.Circular:
                    names.Add(prefix + StringTable.Text125());
                    for (int i = 0; i < columns - 1; i++)
                    {
                        names.Add(prefix + StringTable.Text126() + i.ToString() + StringTable.Text127());
                    }
                    break;
                // Exactly two names, 1-1 and 2-2, whatever the counts.
                case PatternType.Diagonal:
                    names.Add(prefix + 1.ToString() + StringTable.Text124() + 1.ToString());
                    names.Add(prefix + 2.ToString() + StringTable.Text124() + 2.ToString());
                    break;
                // Name 1-1, then 2-1 up to 2-columns: 3 columns give 4 names.
                case PatternType.Row:
                    names.Add(prefix + 1.ToString() + StringTable.Text124() + 1.ToString());
                    for (int column = 0; column < columns; column++)
                    {
                        names.Add(prefix + 2.ToString() + StringTable.Text124() + (column + 1).ToString());
                    }
                    break;
            }
            foreach (string name in names)
            {
                List<LCS> found = FragmentLcsLookup.FindAll(fragment, name);
                if (found != null && found.Count > 0)
                {
                    result.AddRange(found);
                }
            }
            return result;
        }

        /// <summary>
        /// Binds named properties of the operation into fragments: 25 fixed names, then distance
        /// names 1 to 7 for each direction, 39 bindings in all. The names must match those
        /// ApplyHoleSettings writes.
        /// </summary>
        private AttributeBinding[] CreateBindings()
        {
            List<AttributeBinding> bindings = new List<AttributeBinding>();
            string[] names =
            {
                StringTable.Text95(), StringTable.Text100(), StringTable.Text102(), StringTable.Text67(),
                StringTable.Text105(), StringTable.Text104(), StringTable.Text79(), StringTable.Text80(),
                StringTable.Text81(), StringTable.Text74(), StringTable.Text75(), StringTable.Text76(),
                StringTable.Text77(), StringTable.Text78(), StringTable.Text73(), StringTable.Text66(),
                StringTable.Text88(), StringTable.Text89(), StringTable.Text90(), StringTable.Text91(),
                StringTable.Text92(), StringTable.Text93(), StringTable.Text94(), StringTable.Text82(),
                StringTable.Text83()
            };
            for (int i = 0; i < names.Length; i++)
            {
                AttributeBinding binding = new AttributeBinding(names[i], Operation);
                // Index 0 is Text95 and index 3 is Text67, the pattern type and layout type names
                // ApplyHoleSettings writes with SetTextProp.
                if (i == 0 || i == 3)
                {
                    binding.SetIsText(true);
                }
                bindings.Add(binding);
            }
            // Fixed at 7 per direction, however many distances the settings hold.
            int horizontalCount = 7;
            int verticalCount = 7;
            for (int i = 0; i < horizontalCount; i++)
            {
                bindings.Add(new AttributeBinding(StringTable.Text86() + (i + 1).ToString(), Operation));
            }
            for (int i = 0; i < verticalCount; i++)
            {
                bindings.Add(new AttributeBinding(StringTable.Text87() + (i + 1).ToString(), Operation));
            }
            return bindings.ToArray();
        }

        /// <summary>
        /// Runs UpdatePattern with reverse set, then regenerates the pattern fragment and the
        /// operation and marks the change. The pattern fragment must exist after the update, so a
        /// pattern LCS must have been resolved.
        /// </summary>
        public void RebuildAndRegenerate(bool force)
        {
            if (Operation == null) { return; }
            this.UpdatePattern(true);
            targetFragment.Regenerate(true);
            Operation.Regenerate(true);
            ((ModelObject)Operation).MarkChanged();
            isChanged = true;
        }

        public void ResetState()
        {
        }

        /// <summary>
        /// Only calls FragmentDocumentService.Release on the pattern fragment; unlike
        /// DeleteGeneratedObjects it makes no DeleteObjects call.
        /// </summary>
        public void DeleteFragmentFromDocument()
        {
            if (targetFragment == null) { return; }
            FragmentDocumentService.Release(targetFragment);
        }

        /// <summary>
        /// Removes the attributes CompletePart wrote on Operation, then deletes the recorded parts
        /// still found in the document and, with deleteFragments, the pattern, second and source
        /// fragments, in one silent DeleteObjects call. Records are cleared in both cases; with
        /// deleteFragments the fragment fields and ids are reset too. The boolean operations are
        /// not collected here.
        /// </summary>
        public void DeleteGeneratedObjects(bool deleteFragments)
        {
            ModelAttributes attributes = Operation.GetAttributes();
            foreach (string name in generateVariables)
            {
                attributes.DeleteAttribute(name);
            }
            generateVariables.Clear();

            List<ModelObject> objects = new List<ModelObject>();
            for (int i = 0; i < lstGroupCountFrag.Count; i++)
            {
                ObjectId id = lstGroupCountFrag[i].Id;
                if (id != null)
                {
                    ModelObject generated = GetDocument().GetObjectById(id);
                    if (generated != null)
                    {
                        objects.Add(generated);
                    }
                }
            }
            if (deleteFragments)
            {
                if (targetFragmentId != null)
                {
                    objects.Add(GetDocument().GetObjectById(targetFragmentId));
                }
                if (secondFragmentId != null)
                {
                    objects.Add(GetDocument().GetObjectById(secondFragmentId));
                }
                if (sourceFragmentIds != null && sourceFragmentIds.Count > 0)
                {
                    foreach (ObjectId id in sourceFragmentIds)
                    {
                        if (id != null)
                        {
                            objects.Add(GetDocument().GetObjectById(id));
                        }
                    }
                }
            }
            if (objects.Count > 0)
            {
                GetDocument().DeleteObjects(new ObjectArray(objects), new DeleteOptions { Silent = true, DisableMacrosSmartFragments = true });
            }
            objects.Clear();
            lstGroupCountFrag.Clear();
            // Null targetFragment and secondFragment and an empty source list are what PlaceOnLcs
            // and UpdateSecondaryFragments test before creating new fragments.
            if (deleteFragments)
            {
                targetFragment = null;
                targetFragmentId = default(ObjectId);
                secondFragment = null;
                secondFragmentId = default(ObjectId);
                if (sourceFragments != null)
                {
                    sourceFragments.Clear();
                }
                if (sourceFragmentIds != null)
                {
                    sourceFragmentIds.Clear();
                }
            }
            GetDocument().ApplyChanges();
        }

        /// <summary>
        /// One entry per record, then the pattern fragment, each looked up by id and added without
        /// filtering the lookup result.
        /// </summary>
        public ModelObject[] GetGeneratedObjects()
        {
            List<ModelObject> listModel = new List<ModelObject>();
            foreach (FragmentRecord item in lstGroupCountFrag)
            {
                ModelObject objFragment = GetDocument().GetObjectById(item.Id);
                listModel.Add(objFragment);
            }
            listModel.Add(GetDocument().GetObjectById(targetFragmentId));
            return listModel.ToArray();
        }

        public bool GetReverseFlag()
        {
            return IsReverseDirection();
        }

        /// <summary>
        /// Reads the target from the reference slot, resolves its position, and stores the LCS and
        /// origin through the setters, which mark the model changed, and the offset straight into
        /// opening. Does nothing when the slot is empty or no solution is found; Operation must be
        /// attached.
        /// </summary>
        private void RefreshFromTarget()
        {
            ModelObject reference = Operation.GetReference(TargetReference);
            if (reference == null) { return; }
            OperationSolution solution = OperationGeometryResolver.Resolve(reference as Operation, null);
            if (solution == null) { return; }
            this.SetPatternLcs(solution.GetPosition().GetLcs());
            this.SetOriginPoint(ParameterValues.ToValue(solution.GetPosition().GetPoint()));
            opening = ParameterValues.ToValue(solution.GetPosition().GetOffset());
        }

        /// <summary>
        /// Prefers an LCS named Text128, then Text129; if the fragment has neither it returns
        /// Text0.
        /// </summary>
        private static string GetBaseConnector(Fragment3D fragment)
        {
            LCS lcs = FragmentLcsLookup.Find(fragment, StringTable.Text128());
            if (lcs != null)
            {
                return StringTable.Text128();
            }
            if (FragmentLcsLookup.Find(fragment, StringTable.Text129()) == null)
            {
                return StringTable.Text0();
            }
            return StringTable.Text129();
        }

        /// <summary>
        /// Checks Text130, Text131, Text129 and Text128 in that order and returns the first name
        /// the fragment has an LCS for, or Text0.
        /// </summary>
        private static string GetEndConnector(Fragment3D fragment)
        {
            if (FragmentLcsLookup.Find(fragment, StringTable.Text130()) != null)
            {
                return StringTable.Text130();
            }
            if (FragmentLcsLookup.Find(fragment, StringTable.Text131()) != null)
            {
                return StringTable.Text131();
            }
            if (FragmentLcsLookup.Find(fragment, StringTable.Text129()) != null)
            {
                return StringTable.Text129();
            }
            if (FragmentLcsLookup.Find(fragment, StringTable.Text128()) == null)
            {
                return StringTable.Text0();
            }
            return StringTable.Text128();
        }

        /// <summary>
        /// Head parts attach through the same lookup as base parts.
        /// </summary>
        private static string GetHeadConnector(Fragment3D fragment)
        {
            return GetBaseConnector(fragment);
        }

        /// <summary>
        /// With end face, pattern LCS and origin all present, intersects the second face's surface
        /// with a line along the pattern LCS X axis over parameters 0 to double.MaxValue, and
        /// divides the first intersection's distance from the origin by the document scale: 500 at
        /// scale 10 gives 50. No intersection gives 0, not the fallback; a missing input gives the
        /// fallback opening.
        /// </summary>
        private double GetDistance()
        {
            double distance = 0d;
            if (endFace != null && GetPatternLcs() != null && GetOriginPoint() != null)
            {
                IntersectCurveSurfaceData intersection = GetSecondFace().Surface.IntersectCurve(new LineCurve(GetPatternLcs().Geometry.AxisX), new Interval(0d, double.MaxValue), false, null);
                if (intersection != null)
                {
                    distance = intersection[0].Coord.Distance(GetOriginPoint()) / DocumentScale.GetScale(endFace.Owner.Document);
                }
            }
            else
            {
                distance = GetFallbackDistance();
            }
            return distance;
        }

        /// <summary>
        /// Counts target, second and source operations as present or absent, 0 to 3: a target plus
        /// four source operations counts 2, since the source list counts once however long it is.
        /// </summary>
        private int CountOperations()
        {
            int count = 0;
            if (GetTargetOperation() != null)
            {
                count++;
            }
            if (GetSecondOperation() != null)
            {
                count++;
            }
            if (GetSourceOperations() != null && GetSourceOperations().Count > 0)
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Finds or creates the named result group in the given document, lets
        /// FragmentPlacer.Arrange supply parent, operation and fragment groups for this operation's
        /// document, then adds the operation, the pattern, second and source fragments, and the
        /// recorded parts. Without a fragment group no fragments are added.
        /// </summary>
        public void BuildResultGroup(Document document)
        {
            Model3DObjectGroup resultGroup = DocumentScale.FindGroup(document, ChangeDescriptions.GetGroupName()) ?? new Model3DObjectGroup(document, ChangeDescriptions.GetGroupName(), GroupObjectType);
            Model3DObjectGroup parentGroup = null;
            FragmentPlacer.Arrange(GetDocument(), ref parentGroup, ref operationGroup, ref fragmentGroup, true, Operation);
            if (parentGroup != null)
            {
                resultGroup.Add(parentGroup);
            }
            if (operationGroup != null)
            {
                operationGroup.Add(Operation);
            }
            if (targetFragment != null && fragmentGroup != null)
            {
                fragmentGroup.Add(targetFragment);
            }
            if (secondFragment != null && fragmentGroup != null)
            {
                fragmentGroup.Add(secondFragment);
            }
            if (sourceFragments != null && sourceFragments.Count > 0 && fragmentGroup != null)
            {
                foreach (Object3D item in sourceFragments)
                {
                    fragmentGroup.Add(item);
                }
            }
            // Records are grouped only when a fragment group exists; records whose object is gone
            // or is not an Object3D are skipped.
            if (lstGroupCountFrag == null || lstGroupCountFrag.Count <= 0 || fragmentGroup == null) { return; }
            foreach (FragmentRecord record in lstGroupCountFrag)
            {
                if (record.Id != null)
                {
                    ModelObject generated = GetDocument().GetObjectById(record.Id);
                    if (generated != null && generated is Object3D)
                    {
                        fragmentGroup.Add(generated as Object3D);
                    }
                }
            }
        }

        public Model3DObjectGroup GetOperationGroup()
        {
            return operationGroup;
        }

        /// <summary>
        /// True when the record list was null, in which case a new one is created, or empty; false
        /// when records exist.
        /// </summary>
        public bool EnsureFragmentRecords()
        {
            bool isEmpty;
            if (lstGroupCountFrag == null)
            {
                lstGroupCountFrag = new List<FragmentRecord>();
                isEmpty = true;
            }
            else
            {
                isEmpty = lstGroupCountFrag.Count == 0;
            }
            return isEmpty;
        }

        /// <summary>
        /// Null ids are dropped; duplicates are not checked, so a part recorded twice is updated
        /// and grouped twice.
        /// </summary>
        public void AddFragmentRecord(ObjectId id, AttributeKind kind)
        {
            if (id != null)
            {
                lstGroupCountFrag.Add(new FragmentRecord(id, kind));
            }
        }

        /// <summary>
        /// Adopts existing model objects only for fields still empty, so values already held win.
        /// Only Fragment3D items of cutFragments become source fragments, and boolean entries that
        /// are not BooleanOperation are stored as null. booleanOperations must be non-null whenever
        /// lstCreateBool is empty.
        /// </summary>
        public void InitializeFromOperation(Fragment3D patternFragment, List<Operation> patternOperations, Fragment3D cutFragment, List<Operation> cutFragments, Operation booleanOperation, List<Operation> booleanOperations, ModelFace firstFace, ModelFace secondFace, LCS lcs)
        {
            if (targetFragment == null)
            {
                targetFragment = patternFragment;
                if (patternFragment != null)
                {
                    targetFragmentId = patternFragment.ObjectId;
                }
            }
            if (secondFragment == null)
            {
                secondFragment = cutFragment;
                if (cutFragment != null)
                {
                    secondFragmentId = cutFragment.ObjectId;
                }
            }
            if (sourceFragments == null || sourceFragments.Count == 0)
            {
                if (cutFragments != null)
                {
                    sourceFragments = new List<Fragment3D>();
                    sourceFragmentIds = new List<ObjectId>();
                    foreach (Operation item in cutFragments)
                    {
                        if (item != null && item is Fragment3D)
                        {
                            sourceFragments.Add(item as Fragment3D);
                            sourceFragmentIds.Add(item.ObjectId);
                        }
                    }
                }
            }
            if (oCreateBool == null)
            {
                oCreateBool = booleanOperation as BooleanOperation;
            }
            if (lstCreateBool == null || lstCreateBool.Count == 0)
            {
                lstCreateBool = new List<Operation>();
                foreach (Operation item in booleanOperations)
                {
                    lstCreateBool.Add(item as BooleanOperation);
                }
            }
            if (workFace == null && firstFace != null)
            {
                workFace = firstFace;
            }
            if (endFace == null && secondFace != null)
            {
                endFace = secondFace;
            }
            // The LCS is adopted only when none is stored and one is given.
            if (targetLCS != null || lcs == null) { return; }
            targetLCS = lcs;
        }

        /// <summary>
        /// Replaces the stored operation; an operation that is not a BooleanOperation is stored as
        /// null.
        /// </summary>
        public void SetBooleanOperation(Operation operation)
        {
            oCreateBool = operation as BooleanOperation;
        }

        /// <summary>
        /// Replaces the whole list; entries that are not BooleanOperation become null, and
        /// operations must be non-null.
        /// </summary>
        public void SetBooleanOperations(List<Operation> operations)
        {
            lstCreateBool = new List<Operation>();
            foreach (Operation item in operations)
            {
                lstCreateBool.Add(item as BooleanOperation);
            }
        }

        /// <summary>
        /// Fragments never set count as alive, and recorded parts are not checked; the source loop
        /// stops at the first disposed fragment.
        /// </summary>
        private bool AreFragmentsAlive()
        {
            bool alive = true;
            if (targetFragment != null && targetFragment.IsDisposed)
            {
                alive = false;
            }
            if (secondFragment != null && secondFragment.IsDisposed)
            {
                alive = false;
            }
            if (sourceFragments != null && sourceFragments.Count > 0)
            {
                foreach (Fragment3D fragment in sourceFragments)
                {
                    if (fragment.IsDisposed)
                    {
                        alive = false;
                        break;
                    }
                }
            }
            return alive;
        }

        /// <summary>
        /// Writes only when the value differs, so unchanged attributes are not rewritten; target
        /// must be non-null.
        /// </summary>
        private static void UpdateTextAttribute(ModelObject target, string name, string value)
        {
            if (target.GetAttributes().GetTextAttribute(name) != value)
            {
                target.GetAttributes().SetTextAttribute(name, value);
            }
        }
        #endregion
    }
    #endregion
}
