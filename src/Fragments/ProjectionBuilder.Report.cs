/*
 * Assembles a plain-text report for one placed fragment from header values, settings, body
 * dimensions and dimension entries derived from 2D projections, and can compare projected edge
 * sets geometrically. The constructor stores its inputs, resolves the body's geometry kind, picks
 * the working document, maps the four view slots to sides for that kind and decides which views
 * are included. CreateReport opens change transactions on the working and source documents, hides
 * welds, concatenates the header sections in a fixed order, and picks one of two dimension paths
 * depending on HasVisibleViews. Its try block cancels those changes on both the success and the
 * exception path. A chain of tolerance-based comparisons (contours, profile lists, segments,
 * outlines) decides whether four hidden-edge contours match the contours chosen to pair with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using a;
using App.Config;
using App.Dialogs;
using App.Fragments;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Placement;
using b;
using Geometry;
using C;
using c;
using Localization;
using Localization2;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using Contour = Geometry.Contour;
using Orientation = App.Placement.Orientation;
using Alignment = App.Placement.Alignment;
using ConnectorRoleType = App.Placement.Connectors.ConnectorRoleType;

namespace Fragments
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public partial class ProjectionBuilder : IXmlWriter
    {
        /// <summary>
        /// Selects the working document. When false, PrepareTempDocument reuses sourceDocument.
        /// When true, a new document is opened; RestoreDocuments later cancels the source
        /// document's changes separately and closes the new document.
        /// </summary>
        private bool useTempDocument;

        /// <summary>
        /// Document passed to the constructor. Welds are hidden in it, its unit scale is read by
        /// the header, and it gets its own change transaction in BeginDocumentChanges unless it is
        /// already changing.
        /// </summary>
        private Document sourceDocument;

        /// <summary>
        /// Working document where workplanes and projections are built. It is the same object as
        /// sourceDocument unless useTempDocument is set.
        /// </summary>
        private Document Document;

        /// <summary>
        /// Placement passed to the constructor. It supplies the body, length, entity, build state,
        /// alignment, connector role and source operation read throughout the report.
        /// </summary>
        private FeaturePlacer context;

        /// <summary>
        /// View inclusion flags. ResetVisibility sets all four to true, then clears front and top
        /// for Sheet bodies.
        /// </summary>
        private bool includeFront = true;

        /// <summary>
        /// Geometry kind of the placed body, resolved once in the constructor. It selects the side
        /// mapping in ApplyViewKinds and the visibility rules, decides whether the section block is
        /// written, and is passed into contour selection and header formatting.
        /// </summary>
        private DimensionKind EdgeIndex;

        private bool includeRight = true;

        private bool includeTop = true;

        /// <summary>
        /// Side assigned to each view slot. The initializers are overwritten by ApplyViewKinds
        /// during construction, so the values set there are the ones in effect.
        /// </summary>
        private DimensionContext FrontSide;

        private bool includeIsometric = true;

        private DimensionContext TopSide = DimensionContext.Left2;

        private DimensionContext RightSide = DimensionContext.Right2;

        private DimensionContext BottomSide = DimensionContext.Bottom3;

        private Projection frontProjection;

        private Projection topProjection;

        private Projection rightProjection;

        private Projection isometricProjection;

        private List<Curve2D> frontEdges;

        private List<Curve2D> topEdges;

        private List<Curve2D> rightEdges;

        private List<Curve2D> isometricEdges;

        private Projection frontHiddenProjection;

        private Projection topHiddenProjection;

        private Projection rightHiddenProjection;

        private Projection isometricHiddenProjection;

        private Projection FrontProjection;

        private Projection RightProjection;

        private Projection TopProjection;

        private Projection BottomProjection;

        private BoreholeStructure reportFormatter;

        private List<OutlinePair> FrontEdgeFilters;

        private List<OutlinePair> FrontEdgeBuffer;

        private List<OutlinePair> RightEdgeFilters;

        private List<OutlinePair> RightEdgeBuffer;

        private List<OutlinePair> TopEdgeFilters;

        private List<OutlinePair> TopEdgeBuffer;

        private List<OutlinePair> BottomEdgeFilters;

        private List<OutlinePair> BottomEdgeBuffer;

        private BrPair FrontLineStyle;

        private BrPair RightLineStyle;

        private BrPair TopLineStyle;

        private BrPair BottomLineStyle;

        private IList<Outline> frontOutlines;

        private IList<Outline> frontOutlinesAlt;

        private IList<Outline> topOutlines;

        private IList<Outline> topOutlinesAlt;

        /// <summary>
        /// Per-slot view contours passed as SelectContour's second argument in ValidateProjections:
        /// FrontViews goes with frontHiddenSet, RightViews with frontHiddenSetAlt, TopViews with
        /// backLoops, and BottomViews with leftLoops.
        /// </summary>
        private Contour FrontViews;

        private Contour RightViews;

        private Contour TopViews;

        private Contour BottomViews;

        private IList<Outline> rightOutlines;

        private IList<Outline> rightOutlinesAlt;

        private IList<Outline> isometricOutlines;

        private IList<Outline> isometricOutlinesAlt;

        /// <summary>
        /// This field, frontHiddenSetAlt, backLoops and leftLoops are the first candidates
        /// SelectContour receives in ValidateProjections. Each is paired with a view contour and
        /// with a section set (rightSectionSet, rightSectionSetAlt, isometricSectionSet,
        /// isometricSectionSetAlt, in that order).
        /// </summary>
        private Contour frontHiddenSet;

        private Contour frontHiddenSetAlt;

        private Contour backLoops;

        private Contour leftLoops;

        /// <summary>
        /// rightHiddenSet, rightHiddenSetAlt, isometricHiddenSet and isometricHiddenSetAlt are the
        /// left-hand sides of the four equality checks in ValidateProjections. All four must match
        /// their selected contours for that check to pass.
        /// </summary>
        private Contour rightHiddenSet;

        private Contour rightHiddenSetAlt;

        private Contour isometricHiddenSet;

        private Contour isometricHiddenSetAlt;

        private List<ProfileSpec> frontDimensions;

        private List<ProfileSpec> frontDimensionsAlt;

        private List<ProfileSpec> topDimensions;

        private List<ProfileSpec> topDimensionsAlt;

        private List<ProfileSpec> FrontResultLines;

        private List<ProfileSpec> RightResultLines;

        private List<ProfileSpec> TopResultLines;

        private List<ProfileSpec> BottomResultLines;

        private Contour frontSectionSet;

        private Contour frontSectionSetAlt;

        private Contour topSectionSet;

        private Contour topSectionSetAlt;

        private IList<Outline> rightSectionOutlines;

        private IList<Outline> rightSectionOutlinesAlt;

        private IList<Outline> isometricSectionOutlines;

        private IList<Outline> isometricSectionOutlinesAlt;

        private Contour rightSectionSet;

        private Contour rightSectionSetAlt;

        private Contour isometricSectionSet;

        private Contour isometricSectionSetAlt;

        /// <summary>
        /// Geometry options node handed to every view check and section builder. If it is null,
        /// HasVisibleViews returns false and FormatProjectionSection returns the empty text.
        /// </summary>
        private IGeometryNode reportOptions;

        /// <summary>
        /// Settings read by the header. The unit system decides whether the detailed option rows
        /// and one resource line are written; host, account, layout type and display mode appear
        /// only in the detailed rows.
        /// </summary>
        private SettingsData exportOptions;

        private LogWriter unitsInfo;

        /// <summary>
        /// creator, description and remark are written verbatim, each on its own prefixed line,
        /// directly after the unit-system line in CreateReport.
        /// </summary>
        private string creator;

        private string description;

        private string remark;

        /// <summary>
        /// Written as an integer on its own line between the body label line and the category line.
        /// </summary>
        private int revision;

        private int precision;

        private bool isCancelled;

        /// <summary>
        /// Printed as text in every detailed option row of FormatOptionsHeader, between two
        /// resource strings. It is not used as a padding width in this file.
        /// </summary>
        private int indentWidth = 8;

        /// <summary>
        /// LineEnd, LinePrefix and ValueSeparator are read from resources when the instance is
        /// created. LineEnd ends every report row; LinePrefix starts most rows and is doubled
        /// before each numeric row.
        /// </summary>
        private string LineEnd = ResourceStrings.NewLineText();

        private string LinePrefix = ResourceStrings.IndentText();

        private string ValueSeparator = ResourceStrings.SeparatorText();

        /// <summary>
        /// Starts the timestamp row and every detailed option row.
        /// </summary>
        private string rowPrefix = ResourceStrings.LookupString4216();

        /// <summary>
        /// Placeholder written where no value applies: after the non-detailed unit line, for states
        /// other than Fragment and Direct, three times at the end of FormatViewHeader, and as the
        /// heading of root-node entries in the section block.
        /// </summary>
        private string emptyText = ResourceStrings.CachedText004();

        /// <summary>
        /// Width settings passed to FormatNumber. Header rows pass labelWidth + valueWidth + 1 = 9
        /// and valueWidth = 2; offset rows pass labelWidth + unitWidth + 1 = 9 and unitWidth = 2.
        /// </summary>
        private byte labelWidth = 6;

        private byte valueWidth = 2;

        private byte unitWidth = 2;

        private byte CoordinateWidth = 6;

        private byte AngleWidth = 3;

        private byte DecimalPlaces = 2;

        private byte numberWidth = 6;

        private byte decimalWidth = 3;

        private byte gapWidth = 2;

        private byte marginWidth = 4;

        private byte padWidth = 2;

        /// <summary>
        /// Exposes isCancelled as read-only; only this class can change it.
        /// </summary>
        public bool IsCancelled
        {
            get { return this.isCancelled; }
            private set { this.isCancelled = value; }
        }

        /// <summary>
        /// The call order matters: EdgeIndex is resolved from the body before ApplyViewKinds and
        /// ResetVisibility, because both branch on it. The shape converter is registered with
        /// ElementConverter on every construction.
        /// </summary>
        public ProjectionBuilder(Document document, FeaturePlacer placer, IGeometryNode options, SettingsData settings, string creator, string description, string remark, int revision, LogWriter log)
        {
            ElementConverter.Register((GeometryConverterBase)ShapeConverter.Instance());
            this.sourceDocument = document;
            this.context = placer;
            this.reportOptions = options;
            this.exportOptions = settings;
            this.creator = creator;
            this.description = description;
            this.remark = remark;
            this.revision = revision;
            this.unitsInfo = log;
            // Must run before ApplyViewKinds and ResetVisibility below, since both read this kind.
            this.EdgeIndex = NameBuilder.ResolveGeometryKind(this.context.Body);
            this.PrepareTempDocument();
            this.ApplyViewKinds(this.EdgeIndex);
            this.ResetVisibility();
        }

        /// <summary>
        /// With useTempDocument false (its default), the working document is the source document
        /// itself, so anything built in it is cancelled together with the source's other changes.
        /// Otherwise a new document is opened with a localized name.
        /// </summary>
        private void PrepareTempDocument()
        {
            bool flag = !this.useTempDocument;
            if (flag)
            {
                this.Document = this.sourceDocument;
            }
            else
            {
                // RestoreDocuments closes this document at the end of CreateReport, on both the
                // success and the exception path.
                this.Document = Application.NewDocument(StringResources.LocalizedText138(), true);
            }
        }

        /// <summary>
        /// Every view starts included; a Sheet body then drops front and top. Example: EdgeIndex
        /// Rotated keeps all four flags true, while Sheet leaves only includeRight and
        /// includeIsometric set.
        /// </summary>
        private void ResetVisibility()
        {
            this.includeFront = true;
            this.includeTop = true;
            this.includeRight = true;
            this.includeIsometric = true;
            // flag is true for every kind except Sheet, so the negated test below enters only for
            // Sheet.
            bool flag = this.EdgeIndex != DimensionKind.Sheet;
            if (!flag)
            {
                this.includeFront = false;
                this.includeTop = false;
            }
        }

        /// <summary>
        /// Starts from the default mapping (Front, Right2, Left2, Bottom3 for front, right, top and
        /// bottom). For Rotated or Sheet kinds it replaces that with a rotated layout: front
        /// becomes Left2, right becomes Bottom3, top becomes Front and bottom becomes Right2.
        /// </summary>
        private void ApplyViewKinds(DimensionKind kind)
        {
            this.FrontSide = DimensionContext.Front;
            this.RightSide = DimensionContext.Right2;
            this.TopSide = DimensionContext.Left2;
            this.BottomSide = DimensionContext.Bottom3;
            // flag is false exactly when the kind is Rotated or Sheet, so the block below runs
            // only for those two kinds.
            bool flag = kind != DimensionKind.Rotated && kind != DimensionKind.Sheet;
            if (!flag)
            {
                this.FrontSide = DimensionContext.Left2;
                this.RightSide = DimensionContext.Bottom3;
                this.TopSide = DimensionContext.Front;
                this.BottomSide = DimensionContext.Right2;
            }
        }

        /// <summary>
        /// Turns off scene visibility for every 3D weld in the given document. A null document, or
        /// one without welds, is left untouched because ApplyChanges runs only when at least one
        /// weld was changed.
        /// </summary>
        private void HideWelds(Document document)
        {
            bool flag = document == null;
            if (!flag)
            {
                bool flag2 = false;
                // flag2 records that at least one weld was hidden during this loop.
                foreach (Weld3D weld in Document3D.Get3DWelds(document))
                {
                    weld.VisibleInScene = false;
                    flag2 = true;
                }

                bool flag3 = !flag2;
                if (!flag3)
                {
                    // ApplyChanges(false) is called once after the loop rather than once per weld.
                    document.ApplyChanges(false);
                }
            }
        }

        /// <summary>
        /// Call order is fixed: transactions are opened first, then welds are hidden and the
        /// working document is activated, then the header and dimension sections are built. This
        /// order means both the weld hiding and every projection built below fall inside the
        /// transactions that RestoreDocuments cancels.
        /// </summary>
        public string CreateReport()
        {
            this.BeginDocumentChanges();
            // Welds are hidden in the source document even when a separate working document is
            // used.
            this.HideWelds(this.sourceDocument);
            // Projections and workplanes are created in the working document, so it is activated
            // before any of them are built.
            this.Document.Activate();
            try
            {
                // Header: a resource title, then rowPrefix with the current local time, then the
                // detailed option rows. Those rows are empty unless the unit system is Detailed.
                string text = ResourceStrings.LookupString4217() +
                              this.LineEnd + this.rowPrefix + System.DateTime.Now + this.LineEnd + this.FormatOptionsHeader(this.exportOptions);
                // A single line whose text depends on the unit system: a resource label for
                // Detailed, and the placeholder otherwise.
                string text2 = (this.exportOptions.GetUnitSystem() != ProjectionMode.Detailed)
                    ? (text + this.LinePrefix + this.emptyText + this.LineEnd)
                    : (text + this.LinePrefix + ResourceStrings.LookupString4218() + this.LineEnd);
                // A fixed sequence of prefixed lines: creator, description, remark, body label,
                // revision, category and the kind's description. These are followed by the
                // length-and-dimension block, the four offset rows and the state header.
                text2 = text2 + this.LinePrefix + this.creator + this.LineEnd + this.LinePrefix + this.description + this.LineEnd +
                        this.LinePrefix + this.remark
                        + this.LineEnd + this.LinePrefix + this.context.Body.GetLabelText() + this.LineEnd + this.LinePrefix
                        + this.revision + this.LineEnd + this.LinePrefix + this.context.Body.GetCategory() + this.LineEnd + this.LinePrefix
                        + App.Extensions.EnumExtensions.GetDescription<DimensionKind>(this.EdgeIndex) +
                        this.LineEnd + this.FormatDocumentHeader(this.context, this.reportOptions, this.EdgeIndex) + this.FormatUnitsRow(this.context.Entity) +
                        this.FormatViewHeader(this.context);
                // Only Section bodies get the extra block of dimensions taken from the back-side
                // projection.
                bool flag = this.EdgeIndex == DimensionKind.Section;
                if (flag)
                {
                    text2 += this.FormatProjectionSection(this.context, this.reportOptions);
                }

                // If the placement passes HasVisibleViews, dimensions come from
                // BuildDimensionText; otherwise they come from BuildDimensionReport. In both cases
                // the compact report and a closing resource line follow.
                bool flag2 = this.HasVisibleViews(this.context, this.reportOptions);
                string result;
                if (flag2)
                {
                    result = text2 + this.BuildDimensionText(this.context);
                }
                else
                {
                    result = text2 + this.BuildDimensionReport(this.context, this.reportOptions);
                }

                string text3 = result + this.BuildCompactReport(this.context, this.reportOptions) + ResourceStrings.LookupString4219() + this.LineEnd;
                // Cleanup runs before the text is returned, so the caller gets the report with the
                // transactions cancelled and any temporary document closed.
                this.RestoreDocuments();
                return text3;
            }
            catch (System.Exception ex)
            {
                // The same cleanup runs on failure, and the exception then propagates to the
                // caller.
                this.RestoreDocuments();
                throw ex;
            }
        }

        /// <summary>
        /// Opens a change transaction on each document that is not already in one. When the working
        /// document is the source document, the first branch opens the transaction and the second
        /// test then finds it already changing, so only one transaction is opened.
        /// </summary>
        private void BeginDocumentChanges()
        {
            bool flag = this.Document != null && !this.Document.IsChanging();
            if (flag)
            {
                this.Document.BeginChanges(ResourceStrings2.Message080());
            }

            bool flag2 = this.sourceDocument != null && !this.sourceDocument.IsChanging();
            if (flag2)
            {
                this.sourceDocument.BeginChanges(ResourceStrings2.Message080());
            }
        }

        /// <summary>
        /// Cancels the working document's open transaction. With a temporary document, it also
        /// reactivates the source and cancels its changes, then closes the temporary document. With
        /// useTempDocument false nothing is closed, because the working document is the caller's
        /// own.
        /// </summary>
        private void RestoreDocuments()
        {
            bool flag = this.Document != null && this.Document.IsChanging();
            if (flag)
            {
                this.Document.CancelChanges();
            }

            bool flag2 = this.useTempDocument && this.sourceDocument != null && this.sourceDocument.IsChanging();
            if (flag2)
            {
                // Reactivating the source first leaves it as the active document after the
                // temporary one is closed.
                this.sourceDocument.Activate();
                this.sourceDocument.CancelChanges();
            }

            bool tempDocument = this.useTempDocument;
            if (tempDocument)
            {
                this.Document.Close();
            }
        }

        /// <summary>
        /// Dispatches by placement state. Fragment runs the full projection validation, Direct and
        /// TopLevel run checks on properties alone, and a null argument or any other state yields
        /// false.
        /// </summary>
        private bool HasVisibleViews(FeaturePlacer placer, IGeometryNode node)
        {
            bool flag = placer == null || node == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                bool flag2 = placer.State() == BuildState.Fragment;
                if (flag2)
                {
                    result = this.ValidateProjections(placer, node);
                }
                else
                {
                    bool flag3 = placer.State() == BuildState.Direct;
                    if (flag3)
                    {
                        result = this.IsDirectFragment(placer, node);
                    }
                    else
                    {
                        // For TopLevel the state test is combined with IsTopLevelFragment; any
                        // state not matched by the three tests ends here as false.
                        result = placer.State() == BuildState.TopLevel && this.IsTopLevelFragment(placer, node);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Recursive test: true when the operation is a Hole and every parent that is an operation
        /// is either the given fragment or is itself hole-only. Example: Hole A with parents
        /// fragment F and Hole B, where B's only operation parent is F, gives true. If B also had a
        /// non-hole operation parent, the result is false.
        /// </summary>
        private bool IsHoleOnlyOperation(Operation operation, Fragment3D fragment)
        {
            bool flag = !(operation is Hole);
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                // Parents that are not operations are skipped and do not affect the result.
                foreach (ParentObject parentObject in operation.Parents)
                {
                    bool flag2 = parentObject.Object is Operation;
                    if (flag2)
                    {
                        // A parent equal to the fragment (matched by ObjectId) ends the walk on
                        // that branch; any other operation parent must itself be hole-only.
                        bool flag3 = parentObject.Object.ObjectId != fragment.ObjectId && !this.IsHoleOnlyOperation(parentObject.Object as Operation, fragment);
                        if (flag3)
                        {
                            return false;
                        }
                    }
                }

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Accepts a Fragment3D placement only when four integer attributes are not 1 and two angle
        /// variables are axis-aligned. A fragment that is its own top operation, or whose top
        /// operation is a hole chain leading back to it, then passes at once. Otherwise the views
        /// are rebuilt and four hidden-edge contours must match their selected counterparts.
        /// </summary>
        private bool ValidateProjections(FeaturePlacer placer, IGeometryNode node)
        {
            // Only a Fragment3D source operation can be validated; a missing operation or one of
            // another type fails here.
            bool flag = placer == null || placer.SourceOperation == null || !(placer.SourceOperation is Fragment3D);
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                Fragment3D fragment3D = placer.SourceOperation as Fragment3D;
                // If any of these four integer attributes equals 1, the placement is rejected.
                int num = AttributeChecker.GetInteger(fragment3D, FragmentHelper.LookupKey047, false);
                int num2 = AttributeChecker.GetInteger(fragment3D, FragmentHelper.LookupKey048, false);
                int num3 = AttributeChecker.GetInteger(fragment3D, FragmentHelper.LookupKey066, false);
                int num4 = AttributeChecker.GetInteger(fragment3D, FragmentHelper.LookupKey067, false);
                // Both angle values must be exactly 0, 90, -90, 180 or 270. The comparison is
                // exact, not toleranced, so 45 or 89.999 rejects the placement.
                double num5 = AttributeChecker.GetVariableValue(fragment3D, FragmentHelper.LookupKey003, false, Array.Empty<string>());
                double num6 = AttributeChecker.GetVariableValue(fragment3D, FragmentHelper.LookupKey004, false, Array.Empty<string>());
                bool flag2 = num == 1 || num2 == 1 || num3 == 1 || num4 == 1 || (num5 != 0.0 && num5 != 90.0 && num5 != -90.0 && num5 != 180.0 && num5 != 270.0) ||
                             (num6 != 0.0 && num6 != 90.0 && num6 != -90.0 && num6 != 180.0 && num6 != 270.0);
                bool flag3 = flag2;
                if (flag3)
                {
                    result = false;
                }
                else
                {
                    // The hole-chain test applies only when the top operation is a Hole. Any other
                    // top operation that differs from the fragment falls through to the full
                    // contour comparison.
                    bool flag4 = placer.SourceOperation == placer.SourceOperation.TopOperation ||
                                 (placer.SourceOperation.TopOperation is Hole && this.IsHoleOnlyOperation(placer.SourceOperation.TopOperation, placer.SourceOperation as Fragment3D));
                    bool flag5 = flag4;
                    if (flag5)
                    {
                        result = true;
                    }
                    else
                    {
                        // View data, caches and views are refreshed in this order before the
                        // comparisons below read the contour fields.
                        this.RefreshViewData(placer, node);
                        this.RefreshCaches();
                        UpdateViews();
                        // All four pairs must be equal. && stops at the first mismatch, so the
                        // remaining SelectContour calls are skipped in that case.
                        result = this.AreEdgeSetsEqual(this.rightHiddenSet, this.SelectContour(this.frontHiddenSet, this.FrontViews, this.rightSectionSet, this.EdgeIndex, true)) &&
                                 this.AreEdgeSetsEqual(this.rightHiddenSetAlt, this.SelectContour(this.frontHiddenSetAlt, this.RightViews, this.rightSectionSetAlt, this.EdgeIndex, true)) &&
                                 this.AreEdgeSetsEqual(this.isometricHiddenSet, this.SelectContour(this.backLoops, this.TopViews, this.isometricSectionSet, this.EdgeIndex, true)) &&
                                 this.AreEdgeSetsEqual(this.isometricHiddenSetAlt, this.SelectContour(this.leftLoops, this.BottomViews, this.isometricSectionSetAlt, this.EdgeIndex, true));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Null or empty contours, or child counts that differ, compare unequal; for example, 3
        /// children against 4 fail before any profile is examined. Otherwise the i-th child of each
        /// contour is compared by AreOutlineListsEqual.
        /// </summary>
        private bool AreEdgeSetsEqual(Contour first, Contour second)
        {
            bool flag = first == null || second == null || first.Count<ContourItem>() == 0 || second.Count<ContourItem>() == 0 || first.GetChildren().Count<ContourItem>() != second.GetChildren().Count<ContourItem>();
            if (flag)
            {
                return false;
            }

            bool result = true;
            bool flag2 = first != null && first.GetChildren().Count<ContourItem>() > 0 && second != null && second.GetChildren().Count<ContourItem>() > 0;
            if (flag2)
            {
                // Children are matched by position, so [A, B] against [B, A] is unequal unless A's
                // and B's profiles also match each other. Segment order inside a profile does not
                // matter.
                for (int i = 0; i < first.GetChildren().Count<ContourItem>(); i++)
                {
                    bool flag3 = !this.AreOutlineListsEqual(first.GetChildren().ElementAt(i).GetProfile(), second.GetChildren().ElementAt(i).GetProfile());
                    if (flag3)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// True only for a Fragment3D that is its own top operation and has Center alignment.
        /// </summary>
        private bool IsDirectFragment(FeaturePlacer placer, IGeometryNode node)
        {
            return placer != null && placer.SourceOperation != null && placer.SourceOperation is Fragment3D && placer.Alignment == Alignment.Center && placer.Alignment == Alignment.Center && placer.SourceOperation == placer.SourceOperation.TopOperation;
        }

        /// <summary>
        /// The same fragment and top-operation requirements as the direct check, plus a connector
        /// role other than None or Undefined.
        /// </summary>
        private bool IsTopLevelFragment(FeaturePlacer placer, IGeometryNode node)
        {
            return placer != null && placer.SourceOperation != null && placer.SourceOperation is Fragment3D && placer.Kind != ConnectorRoleType.None && placer.Kind != ConnectorRoleType.Undefined && placer.SourceOperation == placer.SourceOperation.TopOperation;
        }

        /// <summary>
        /// Compares two outlines of the same geometry type, allowing each compared coordinate to
        /// differ by less than RouteTolerance. Circles need only center and radius. Lines, ellipses
        /// and both arc kinds also have reversed alternatives, described at each test. Any other
        /// geometry type compares unequal.
        /// </summary>
        private bool AreOutlinesEqual(Outline first, Outline second)
        {
            // Type equality is checked first, so each cast of second below targets the same
            // geometry class as first.
            bool flag = first == null || second == null || first.GeometryType != second.GeometryType;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                LineGeometry lineGeometry = first.Geometry as LineGeometry;
                bool flag2 = lineGeometry != null;
                if (flag2)
                {
                    LineGeometry lineGeometry2 = second.Geometry as LineGeometry;
                    // Lines match forward (start to start) or reversed (start to end), so
                    // (0,0)-(10,0) equals (10,0)-(0,0).
                    bool flag3 = Math.Abs(lineGeometry.X1 - lineGeometry2.X1) < RouteTolerance.Tolerance && Math.Abs(lineGeometry.Y1 - lineGeometry2.Y1) < RouteTolerance.Tolerance && Math.Abs(lineGeometry.X2 - lineGeometry2.X2) < RouteTolerance.Tolerance && Math.Abs(lineGeometry.Y2 - lineGeometry2.Y2) < RouteTolerance.Tolerance || Math.Abs(lineGeometry.X1 - lineGeometry2.X2) < RouteTolerance.Tolerance && Math.Abs(lineGeometry.Y1 - lineGeometry2.Y2) < RouteTolerance.Tolerance && Math.Abs(lineGeometry.X2 - lineGeometry2.X1) < RouteTolerance.Tolerance && Math.Abs(lineGeometry.Y2 - lineGeometry2.Y1) < RouteTolerance.Tolerance;
                    if (flag3)
                    {
                        return true;
                    }
                }
                else
                {
                    CircleGeometry circleGeometry = first.Geometry as CircleGeometry;
                    bool flag4 = circleGeometry != null;
                    if (flag4)
                    {
                        CircleGeometry circleGeometry2 = second.Geometry as CircleGeometry;
                        bool flag5 = Math.Abs(circleGeometry.CenterX - circleGeometry2.CenterX) < RouteTolerance.Tolerance && Math.Abs(circleGeometry.CenterY - circleGeometry2.CenterY) < RouteTolerance.Tolerance && Math.Abs(circleGeometry.Radius - circleGeometry2.Radius) < RouteTolerance.Tolerance;
                        if (flag5)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        CircleArcGeometry circleArcGeometry = first.Geometry as CircleArcGeometry;
                        bool flag6 = circleArcGeometry != null;
                        if (flag6)
                        {
                            CircleArcGeometry circleArcGeometry2 = second.Geometry as CircleArcGeometry;
                            // && binds tighter than ||. The first alternative compares center,
                            // radius, start and end; the second compares only swapped start and
                            // end points.
                            bool flag7 = Math.Abs(circleArcGeometry.CenterX - circleArcGeometry2.CenterX) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.CenterY - circleArcGeometry2.CenterY) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.Radius - circleArcGeometry2.Radius) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.StartX - circleArcGeometry2.StartX) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.StartY - circleArcGeometry2.StartY) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.EndX - circleArcGeometry2.EndX) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.EndY - circleArcGeometry2.EndY) < RouteTolerance.Tolerance || Math.Abs(circleArcGeometry.StartX - circleArcGeometry2.EndX) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.StartY - circleArcGeometry2.EndY) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.EndX - circleArcGeometry2.StartX) < RouteTolerance.Tolerance && Math.Abs(circleArcGeometry.EndY - circleArcGeometry2.StartY) < RouteTolerance.Tolerance;
                            if (flag7)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            EllipseGeometry ellipseGeometry = first.Geometry as EllipseGeometry;
                            bool flag8 = ellipseGeometry != null;
                            if (flag8)
                            {
                                EllipseGeometry ellipseGeometry2 = second.Geometry as EllipseGeometry;
                                // The first alternative compares the center and both axis points
                                // in order; the second compares only the two axis points swapped.
                                bool flag9 = Math.Abs(ellipseGeometry.CenterX - ellipseGeometry2.CenterX) < RouteTolerance.Tolerance && Math.Abs(ellipseGeometry.CenterY - ellipseGeometry2.CenterY) < RouteTolerance.Tolerance && Math.Abs(ellipseGeometry.X1 - ellipseGeometry2.X1) < RouteTolerance.Tolerance && Math.Abs(ellipseGeometry.Y1 - ellipseGeometry2.Y1) < RouteTolerance.Tolerance && Math.Abs(ellipseGeometry.X2 - ellipseGeometry2.X2) < RouteTolerance.Tolerance && Math.Abs(ellipseGeometry.Y2 - ellipseGeometry2.Y2) < RouteTolerance.Tolerance || Math.Abs(ellipseGeometry.X1 - ellipseGeometry2.X2) < RouteTolerance.Tolerance && Math.Abs(ellipseGeometry.Y1 - ellipseGeometry2.Y2) < RouteTolerance.Tolerance && Math.Abs(ellipseGeometry.X2 - ellipseGeometry2.X1) < RouteTolerance.Tolerance && Math.Abs(ellipseGeometry.Y2 - ellipseGeometry2.Y1) < RouteTolerance.Tolerance;
                                if (flag9)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                EllipseArcGeometry ellipseArcGeometry = first.Geometry as EllipseArcGeometry;
                                bool flag10 = ellipseArcGeometry != null;
                                if (flag10)
                                {
                                    EllipseArcGeometry ellipseArcGeometry2 = second.Geometry as EllipseArcGeometry;
                                    // Three alternatives in operator order: center with both axis
                                    // points in order; swapped axis points together with matching
                                    // start and end; or swapped start and end alone.
                                    bool flag11 = Math.Abs(ellipseArcGeometry.CenterX - ellipseArcGeometry2.CenterX) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.CenterY - ellipseArcGeometry2.CenterY) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.X1 - ellipseArcGeometry2.X1) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.Y1 - ellipseArcGeometry2.Y1) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.X2 - ellipseArcGeometry2.X2) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.Y2 - ellipseArcGeometry2.Y2) < RouteTolerance.Tolerance || Math.Abs(ellipseArcGeometry.X1 - ellipseArcGeometry2.X2) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.Y1 - ellipseArcGeometry2.Y2) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.X2 - ellipseArcGeometry2.X1) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.Y2 - ellipseArcGeometry2.Y1) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.StartX - ellipseArcGeometry2.StartX) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.StartY - ellipseArcGeometry2.StartY) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.EndX - ellipseArcGeometry2.EndX) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.EndY - ellipseArcGeometry2.EndY) < RouteTolerance.Tolerance || Math.Abs(ellipseArcGeometry.StartX - ellipseArcGeometry2.EndX) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.StartY - ellipseArcGeometry2.EndY) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.EndX - ellipseArcGeometry2.StartX) < RouteTolerance.Tolerance && Math.Abs(ellipseArcGeometry.EndY - ellipseArcGeometry2.StartY) < RouteTolerance.Tolerance;
                                    if (flag11)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached when the geometry does not match or its type is none of the five handled
                // here.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Order-independent matching. Counts must be equal, then each item of first must pair with
        /// a distinct, not-yet-used item of second, taking the first unused match without
        /// revisiting it. Example: first [L1, L2] and second [L2', L1'] pair L1 with index 1 and L2
        /// with index 0.
        /// </summary>
        private bool AreOutlineListsEqual(ProfileItemList first, ProfileItemList second)
        {
            bool flag = first == null || second == null || first.Count<ProfileItem>() != second.Count<ProfileItem>();
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                // Indices in second that are already claimed, so two equal items in first cannot
                // both match the same item in second.
                List<int> list = new List<int>();
                for (int i = 0; i < first.Count<ProfileItem>(); i++)
                {
                    ProfileItem item = first.ElementAt(i);
                    bool flag2 = false;
                    for (int j = 0; j < second.Count<ProfileItem>(); j++)
                    {
                        bool flag3 = !list.Contains(j);
                        if (flag3)
                        {
                            ProfileItem item2 = second.ElementAt(j);
                            bool flag4 = this.AreOutlineItemsEqual(item, item2);
                            if (flag4)
                            {
                                flag2 = true;
                                list.Add(j);
                            }

                            // Stops scanning second as soon as this item has found its partner.
                            bool flag5 = flag2;
                            if (flag5)
                            {
                                break;
                            }
                        }
                    }

                    // An item of first with no unused partner makes the whole comparison false at
                    // once.
                    bool flag6 = !flag2;
                    if (flag6)
                    {
                        return false;
                    }
                }

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Tries line, then arc, then ellipse segment types. A type mismatch, or a failed geometric
        /// test, falls through to the next type and finally to false. Each segment is rebuilt as a
        /// fresh LineSegment, ArcSegment or EllipseCurve before comparison.
        /// </summary>
        private bool AreOutlineItemsEqual(ProfileItem first, ProfileItem second)
        {
            bool flag = first == null || second == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                ProfileSegment segment = first.GetSegment();
                bool flag2 = segment is LineSegment;
                bool flag3 = flag2;
                ProfileSegment segment2;
                if (flag3)
                {
                    segment2 = second.GetSegment();
                    // Lines are rebuilt from their start and end points only, so only those points
                    // take part in the comparison.
                    bool flag4 = segment2 is LineSegment && this.AreLinesEqual(new LineSegment(segment.GetStart(), segment.GetEnd()), new LineSegment(segment2.GetStart(), segment2.GetEnd()));
                    bool flag5 = flag4;
                    if (flag5)
                    {
                        return true;
                    }
                }

                ProfileSegment segment3 = first.GetSegment();
                bool flag6 = segment3 is ArcSegment;
                bool flag7 = flag6;
                if (flag7)
                {
                    ProfileSegment segment4 = second.GetSegment();
                    bool flag8 = segment4 is ArcSegment && this.AreArcsEqual(new ArcSegment((segment3 as ArcSegment).GetArc(), segment3.GetDirection()), new ArcSegment((segment4 as ArcSegment).GetArc(), segment3.GetDirection()));
                    bool flag9 = flag8;
                    if (flag9)
                    {
                        return true;
                    }
                }

                ProfileSegment segment5 = first.GetSegment();
                bool flag10 = segment5 is EllipseCurve;
                bool flag11 = flag10;
                if (flag11)
                {
                    ProfileSegment segment6 = second.GetSegment();
                    bool flag12 = segment6 is EllipseCurve && this.AreEllipsesEqual(new EllipseCurve((segment5 as EllipseCurve).GetCurve(), segment5.GetDirection()), new EllipseCurve((segment6 as EllipseCurve).GetCurve(), segment5.GetDirection()));
                    bool flag13 = flag12;
                    if (flag13)
                    {
                        return true;
                    }
                }

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Endpoints must lie within RouteTolerance of each other in either direction, so
        /// (0,0)-(10,0) equals (10,0)-(0,0).
        /// </summary>
        private bool AreLinesEqual(LineSegment first, LineSegment second)
        {
            bool flag = first == null || second == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                double num = RouteTolerance.Tolerance;
                result = (first.GetStart().DistanceTo(second.GetStart()) < num && first.GetEnd().DistanceTo(second.GetEnd()) < num) || (first.GetStart().DistanceTo(second.GetEnd()) < num && first.GetEnd().DistanceTo(second.GetStart()) < num);
            }

            return result;
        }

        /// <summary>
        /// Uses the same endpoint test as lines, plus the points at each arc's middle parameter
        /// must coincide. The midpoint tells apart the short and long arcs that share both
        /// endpoints on one circle.
        /// </summary>
        private bool AreArcsEqual(ArcSegment first, ArcSegment second)
        {
            bool flag = first == null || second == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                double num = RouteTolerance.Tolerance;
                // The middle of the direction's parameter range gives a point lying on the arc
                // itself.
                Point2D p = first.GetArc().PointAt(first.GetDirection().Middle);
                Point2D p2 = second.GetArc().PointAt(second.GetDirection().Middle);
                result = (first.GetStart().DistanceTo(second.GetStart()) < num && first.GetEnd().DistanceTo(second.GetEnd()) < num && p.DistanceTo(p2) < num) || (first.GetStart().DistanceTo(second.GetEnd()) < num && first.GetEnd().DistanceTo(second.GetStart()) < num && p.DistanceTo(p2) < num);
            }

            return result;
        }

        /// <summary>
        /// Adds a center check to the arc test: endpoints in either order, the same center, and
        /// coinciding middle points.
        /// </summary>
        private bool AreEllipsesEqual(EllipseCurve first, EllipseCurve second)
        {
            bool flag = first == null || second == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                double num = RouteTolerance.Tolerance;
                Point2D p = first.PointAt(first.GetDirection().Middle);
                Point2D p2 = second.PointAt(second.GetDirection().Middle);
                result = (first.GetStart().DistanceTo(second.GetStart()) < num && first.GetEnd().DistanceTo(second.GetEnd()) < num && first.GetCenter().DistanceTo(second.GetCenter()) < num && p.DistanceTo(p2) < num) || (first.GetStart().DistanceTo(second.GetEnd()) < num && first.GetEnd().DistanceTo(second.GetStart()) < num && first.GetCenter().DistanceTo(second.GetCenter()) < num && p.DistanceTo(p2) < num);
            }

            return result;
        }

        /// <summary>
        /// Returns the empty resource text unless the unit system is Detailed. In that case it
        /// writes four rows (a fixed row, the application version, host and account), then one
        /// layout row only for Horizontal or Vertical and one display row only for Orthographic or
        /// Isometric. Other layout or display values add no row.
        /// </summary>
        private string FormatOptionsHeader(SettingsData settings)
        {
            string text = ResourceStrings.CachedText004();
            bool flag = settings.GetUnitSystem() == ProjectionMode.Detailed;
            if (flag)
            {
                // The running application's version, formatted as text for the second detailed
                // row.
                string text2 = Application.Version.ToString();
                text = string.Concat(text, this.rowPrefix, ResourceStrings.LookupString4220(), this.indentWidth.ToString(), ResourceStrings.LookupString4221(), this.LineEnd, this.rowPrefix, ResourceStrings.LookupString4220(), this.indentWidth.ToString(), ResourceStrings.LookupString4222(), text2, this.LineEnd, this.rowPrefix, ResourceStrings.LookupString4220(), this.indentWidth.ToString(), ResourceStrings.LookupString4223(), this.exportOptions.GetHost(), this.LineEnd, this.rowPrefix, ResourceStrings.LookupString4220(), this.indentWidth.ToString(), ResourceStrings.LookupString4224(), this.exportOptions.GetAccount(), this.LineEnd);
                bool flag2 = this.exportOptions.GetLayoutType() == LayoutKind.Horizontal;
                if (flag2)
                {
                    text = string.Concat(text, this.rowPrefix, ResourceStrings.LookupString4220(), this.indentWidth.ToString(), ResourceStrings.LookupString4225(), this.LineEnd);
                }
                else
                {
                    bool flag3 = this.exportOptions.GetLayoutType() == LayoutKind.Vertical;
                    if (flag3)
                    {
                        text = string.Concat(text, this.rowPrefix, ResourceStrings.LookupString4220(), this.indentWidth.ToString(), ResourceStrings.LookupString4226(), this.LineEnd);
                    }
                }

                bool flag4 = this.exportOptions.GetDisplayMode() == ProjectionKind.Orthographic;
                if (flag4)
                {
                    text = string.Concat(text, this.rowPrefix, ResourceStrings.LookupString4220(), this.indentWidth.ToString(), ResourceStrings.LookupString4227(), this.LineEnd);
                }
                else
                {
                    bool flag5 = this.exportOptions.GetDisplayMode() == ProjectionKind.Isometric;
                    if (flag5)
                    {
                        text = string.Concat(text, this.rowPrefix, ResourceStrings.LookupString4220(), this.indentWidth.ToString(), ResourceStrings.LookupString4228(), this.LineEnd);
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// Builds a back-side workplane and a projection of the top operation, turns its outlines
        /// into a contour, and writes dimension entries twice: once per extracted sketch under
        /// resource headings, then once per root contour node under the placeholder. Missing
        /// placement data or a null node give the empty text; a failed projection or an empty
        /// contour give that empty text as well.
        /// </summary>
        private string FormatProjectionSection(FeaturePlacer placer, IGeometryNode node)
        {
            bool flag = placer == null || placer.SourceOperation == null || placer.SourceOperation.TopOperation == null || node == null;
            string result;
            if (flag)
            {
                result = ResourceStrings.CachedText004();
            }
            else
            {
                string text = ResourceStrings.CachedText004();
                Workplane workplane = this.BuildWorkplane(this.Document, placer, node, DimensionContext.Back);
                // The projection is made of the top operation, not of the fragment itself, and
                // uses the Back side together with the current body kind.
                Projection projection = this.CreateProjection(this.Document, placer.SourceOperation.TopOperation, placer, node, workplane, ResourceStrings.ProjectionLevelText(), DimensionContext.Back, this.EdgeIndex, true, false, true);
                Contour contour = null;
                bool flag2 = projection != null;
                if (flag2)
                {
                    contour = this.BuildContour(this.GetOutlines(projection));
                }

                // A null projection, or a contour with no children, skips both loops and returns
                // the empty text.
                bool flag3 = projection != null && contour != null && contour.GetChildren().Count<ContourItem>() > 0;
                if (flag3)
                {
                    List<ProfileItemList> list = this.ExtractSketches(contour).ToList<ProfileItemList>();
                    // Bounds are computed once and shared by every sketch and root node below.
                    BrPair bounds = this.GetProjectionBounds(projection);
                    foreach (ProfileItemList sketch in list)
                    {
                        // Segments are built, then dimensioned, with the same Back side, bounds
                        // and empty label, and the result is formatted under the two section
                        // headings.
                        List<ProfileSpec> list2 = this.BuildSegmentDimensions(this.BuildSegments(sketch, DimensionContext.Back, bounds, ResourceStrings.CachedText004(), true), DimensionContext.Back, bounds, ResourceStrings.CachedText004(), true).ToList<ProfileSpec>();
                        text += this.FormatEntries(list2, DimensionContext.Back, ResourceStrings.LookupString4229(), ResourceStrings.LookupString4230());
                    }

                    foreach (ContourItem item in this.CollectRootNodes(contour).ToList<ContourItem>())
                    {
                        List<ProfileSpec> list3 = this.BuildSegmentDimensions(this.BuildSegments(item.GetProfile(), DimensionContext.Back, bounds, ResourceStrings.CachedText004(), true), DimensionContext.Back, bounds, ResourceStrings.CachedText004(), true).ToList<ProfileSpec>();
                        text += this.FormatEntries(list3, DimensionContext.Back, this.emptyText, ResourceStrings.CachedText004());
                    }
                }

                result = text;
            }

            return result;
        }

        /// <summary>
        /// Writes one line naming the build state (Fragment or Direct resource text, the
        /// placeholder otherwise) and then three placeholder lines, four lines in all.
        /// </summary>
        private string FormatViewHeader(FeaturePlacer placer)
        {
            string text = ResourceStrings.CachedText004();
            return ((placer.State() != BuildState.Fragment)
                       ? ((placer.State() != BuildState.Direct)
                           ? (text + this.LinePrefix + this.emptyText + this.LineEnd)
                           : (text + this.LinePrefix + ResourceStrings.LookupString4232() + this.LineEnd))
                       : (text + this.LinePrefix + ResourceStrings.LookupString4231() + this.LineEnd))
                   + this.LinePrefix + this.emptyText + this.LineEnd + this.LinePrefix + this.emptyText + this.LineEnd + this.LinePrefix + this.emptyText + this.LineEnd;
        }

        /// <summary>
        /// Orients a fresh ClampOffset by the entity's dimensions and the body kind. It then writes
        /// four double-prefixed numeric rows in the order Y positive, X positive, Y negative, X
        /// negative, each with width argument 9 and third argument 2.
        /// </summary>
        private string FormatUnitsRow(IDimensionSet dimensions)
        {
            string text = ResourceStrings.CachedText004();
            ClampOffset offset = new ClampOffset();
            offset.ApplyOrientation(dimensions, this.EdgeIndex);
            return text + this.LinePrefix + this.LinePrefix + this.FormatNumber(offset.OffsetYPositive, this.labelWidth + this.unitWidth + 1, this.unitWidth) + this.LineEnd + this.LinePrefix + this.LinePrefix + this.FormatNumber(offset.OffsetXPositive, this.labelWidth + this.unitWidth + 1, this.unitWidth) + this.LineEnd + this.LinePrefix + this.LinePrefix + this.FormatNumber(offset.OffsetYNegative, this.labelWidth + this.unitWidth + 1, this.unitWidth) + this.LineEnd + this.LinePrefix + this.LinePrefix + this.FormatNumber(offset.OffsetXNegative, this.labelWidth + this.unitWidth + 1, this.unitWidth) + this.LineEnd;
        }

        /// <summary>
        /// The source document's unit scale is read before the length (its value is not used here);
        /// the numbers below are written as the model gives them.
        /// </summary>
        private string FormatDocumentHeader(FeaturePlacer placer, IGeometryNode node, DimensionKind kind)
        {
            string text = ResourceStrings.CachedText004();
            UnitScale.GetUnitToMeter(this.sourceDocument);
            FragmentBase body = placer.Body;
            // The first numeric row is the placement length as a distance.
            double num = placer.Length.Distance();
            string text2 = string.Concat(text, this.LinePrefix, this.LinePrefix, this.FormatNumber(num, this.labelWidth + this.valueWidth + 1, this.valueWidth), this.LineEnd);
            DimensionSet dimensions = new DimensionSet();
            // DimensionSet fills five values from the body according to the kind; they follow the
            // length row in order.
            dimensions.ApplyFrom(body, kind);
            // Seven rows after the length: the five dimension values, then two fixed zero rows.
            // Each row has width argument 9 and third argument 2.
            return string.Concat(text2, this.LinePrefix, this.LinePrefix, this.FormatNumber(dimensions.FirstValue, this.labelWidth + this.valueWidth + 1, this.valueWidth), this.LineEnd, this.LinePrefix, this.LinePrefix, this.FormatNumber(dimensions.SecondValue, this.labelWidth + this.valueWidth + 1, this.valueWidth), this.LineEnd, this.LinePrefix, this.LinePrefix, this.FormatNumber(dimensions.ThirdValue, this.labelWidth + this.valueWidth + 1, this.valueWidth), this.LineEnd, this.LinePrefix, this.LinePrefix, this.FormatNumber(dimensions.FourthValue, this.labelWidth + this.valueWidth + 1, this.valueWidth), this.LineEnd, this.LinePrefix, this.LinePrefix, this.FormatNumber(dimensions.FifthValue, this.labelWidth + this.valueWidth + 1, this.valueWidth), this.LineEnd, this.LinePrefix, this.LinePrefix, this.FormatNumber(0.0, this.labelWidth + this.valueWidth + 1, this.valueWidth), this.LineEnd, this.LinePrefix, this.LinePrefix, this.FormatNumber(0.0, this.labelWidth + this.valueWidth + 1, this.valueWidth), this.LineEnd);
        }

        /// <summary>
        /// Routes by side: Front goes to BuildFrontItems, Right2 to BuildTopItems and Left2 to
        /// BuildSideElements. Any other side, such as Bottom3 or Back, gets an empty list.
        /// </summary>
        private List<ProfileSpec> BuildViewItems(double offset, double left, double bottom, double depth, double height, double width, CornerKind corner, Orientation flags, Orientation position, DimensionContext side)
        {
            List<ProfileSpec> result = new List<ProfileSpec>();
            List<ProfileSpec> result2;
            if (side == DimensionContext.Front)
            {
                result2 = this.BuildFrontItems(offset, left, bottom, depth, height, width, corner, flags, position);
            }
            else if (side == DimensionContext.Right2)
            {
                result2 = this.BuildTopItems(offset, left, bottom, depth, height, width, corner, flags, position);
            }
            else
            {
                bool flag = side != DimensionContext.Left2;
                if (flag)
                {
                    result2 = result;
                }
                else
                {
                    result2 = this.BuildSideElements(offset, left, bottom, depth, height, width, corner, flags, position);
                }
            }

            return result2;
        }

        /// <summary>
        /// Places one anchor point on a width × height rectangle at the corner chosen by position,
        /// shifting x inward by offset when the matching flag is set. Example with width 100,
        /// height 40 and offset 5: Bottom with the Right flag gives (95, 0), Right without it gives
        /// (100, 40), and Top with the Top flag gives (5, 40).
        /// </summary>
        private List<ProfileSpec> BuildFrontItems(double offset, double left, double bottom, double depth, double height, double width, CornerKind corner, Orientation flags, Orientation position)
        {
            List<ProfileSpec> list = new List<ProfileSpec>();
            double x = 0.0;
            double y = 0.0;
            switch (position)
            {
                // Left stays at y = 0 and moves to x = offset only when the Top flag is set. There
                // is no else branch, so without the flag the point stays at the origin.
                case Orientation.Left:
                {
                    bool flag = flags.HasFlag(Orientation.Top);
                    if (flag)
                    {
                        x = offset;
                    }

                    break;
                }

                case Orientation.Bottom:
                {
                    bool flag2 = flags.HasFlag(Orientation.Right);
                    if (flag2)
                    {
                        x = width - offset;
                    }
                    else
                    {
                        x = width;
                    }

                    break;
                }

                case Orientation.Right:
                {
                    bool flag3 = flags.HasFlag(Orientation.Right);
                    if (flag3)
                    {
                        x = width - offset;
                        y = height;
                    }
                    else
                    {
                        x = width;
                        y = height;
                    }

                    break;
                }

                case Orientation.Top:
                {
                    bool flag4 = flags.HasFlag(Orientation.Top);
                    if (flag4)
                    {
                        x = offset;
                        y = height;
                    }
                    else
                    {
                        y = height;
                    }

                    break;
                }
            }

            // Always returns exactly one ProfileSpec with only Position set. A position value not
            // handled by the switch leaves the point at (0, 0).
            list.Add(new ProfileSpec
            {
                Position = new Point2D(x, y)
            });
            return list;
        }

        /// <summary>
        /// Uses the same corner layout as BuildFrontItems but tests different flags: Left decides
        /// the shift for the Left and Top positions, and Bottom decides it for the Bottom and Right
        /// positions. Example with width 100, height 40 and offset 5: Right with the Bottom flag
        /// gives (95, 40), and without it (100, 40).
        /// </summary>
        private List<ProfileSpec> BuildTopItems(double offset, double left, double bottom, double depth, double height, double width, CornerKind corner, Orientation flags, Orientation position)
        {
            List<ProfileSpec> list = new List<ProfileSpec>();
            double x = 0.0;
            double y = 0.0;
            switch (position)
            {
                case Orientation.Left:
                {
                    // With the Left flag the point moves to (offset, 0); without it, it stays at
                    // the origin.
                    bool flag = flags.HasFlag(Orientation.Left);
                    if (flag)
                    {
                        x = offset;
                    }

                    break;
                }

                case Orientation.Bottom:
                {
                    bool flag2 = flags.HasFlag(Orientation.Bottom);
                    if (flag2)
                    {
                        x = width - offset;
                    }
                    else
                    {
                        x = width;
                    }

                    break;
                }

                case Orientation.Right:
                {
                    bool flag3 = flags.HasFlag(Orientation.Bottom);
                    if (flag3)
                    {
                        x = width - offset;
                        y = height;
                    }
                    else
                    {
                        x = width;
                        y = height;
                    }

                    break;
                }

                case Orientation.Top:
                {
                    bool flag4 = flags.HasFlag(Orientation.Left);
                    if (flag4)
                    {
                        x = offset;
                        y = height;
                    }
                    else
                    {
                        y = height;
                    }

                    break;
                }
            }

            // Always returns exactly one ProfileSpec with only Position set. A position value not
            // handled by the switch leaves the point at (0, 0).
            list.Add(new ProfileSpec
            {
                Position = new Point2D(x, y)
            });
            return list;
        }
    }
}
