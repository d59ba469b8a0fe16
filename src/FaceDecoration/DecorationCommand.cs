/*
 * Runs an interactive trim command. Picked items go into the selection list, and cutter objects go
 * into the properties window. On every change, each item is recomputed against planes taken from
 * those cutters, inside one undo block opened at start. The level field decides what a click adds
 * and which filter applies. After each recalculation the automenu, document selection and
 * pick-point markers are rebuilt. The 1014 button commits the block and starts a fresh round with
 * a new list and window; the 1021 and 10001 buttons cancel the block and leave the command state.
 */
using CommandBase = RalreRio.Commands.Lcs.PlacementCommandBase;
using ConstructionResult = f.RodCut;
using GenerationMode = G.RodEnd;
using ValueBinder = App.Fragments.ParameterValues;
using ParameterItem = f.Rod;
using FeatureKind = f.FeatureKind;
using ReferenceKind = f.ReferenceKind;
using Curve = f.RodCurve;
using ServiceLocator = App.Commands.MainPlugin;
using CommandSettings = Bootstrap.IResolver;
using ObjectsEventArgs = a.ObjectsEventArgs;
using ButtonInput = m.ButtonInput;
using CursorInput = m.CursorInput;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Localization;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;

namespace FaceDecoration
{
    public class DecorationCommand : CommandBase
    {
        /// <summary>
        /// Set by Recalculate once it gets past its early return, and cleared by the 1014 and
        /// cancel branches; while it is false, BuildAutomenu gives the OK button style 1.
        /// </summary>
        private bool trimApplied;
        /// <summary>
        /// False when any selected item's axis curve reports Unsupported; BuildAutomenu then gives
        /// the sketch button style 1.
        /// </summary>
        private bool sketchToggleEnabled;
        /// <summary>
        /// Toggled by the C key; it picks the sketch button icon and is passed to the closed-sketch
        /// cutter in Recalculate.
        /// </summary>
        private bool closedSketchMode;
        /// <summary>
        /// Current pick stage; it is cast to int for SetFilterMode and decides what OnCursorInput
        /// does with a click.
        /// </summary>
        private LevelKind level;
        private TFlex.Model.Model3D.Visual.DecorationManager decorationManager;
        /// <summary>
        /// Holds the most recent non-null result from an entire-solid construction.
        /// </summary>
        private ConstructionResult lastResult;
        private TFlex.Model.Model3D.View3D view;
        private SelectionList selectionList;
        /// <summary>
        /// Replaced together with selectionList by ResetSelection, so both always refer to the same
        /// round.
        /// </summary>
        private TrimPropertiesWindow propertiesWindow;

        public override string CommandName
        {
            get { return StringPool.LookupString41(); }
        }
        public DecorationCommand(ServiceLocator services, Guid id, CommandSettings settings)
            : base(services, id, settings)
        {
            // Created here so that OnInitialize can query the list before any window exists.
            this.selectionList = new SelectionList();
        }
        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            // The list is created empty in the constructor, so the command normally starts at the
            // First level and moves to Second only when items are already present.
            if (((ParameterModel)this.selectionList).GetItems().Any<ParameterItem>())
            {
                this.level = LevelKind.Second;
            }
            this.BuildAutomenu();
            // The window must exist before Recalculate and SelectItems, which both read its
            // objects.
            this.CreatePropertiesWindow();
            // The undo block opens before the first Recalculate, so every ApplyChanges made
            // afterwards falls inside it.
            this.GetDocument().BeginChanges(TooltipResources.TrimUndoName());
            this.Recalculate();
            // Filters are registered before SetFilterMode is first called on the next line.
            this.RegisterFilters();
            base.SetFilterMode((int)this.level);
            // Assigned only here; OnExit checks for null to cover an exit before this point.
            this.decorationManager = TFlex.Model.Model3D.Visual.DecorationManager.GetManager(e.Document);
            this.view = (e.Window as TFlex.Model.Model3D.View3D);
            this.UpdateSelectionState();
            this.SelectItems(e.Document);
        }
        /// <summary>
        /// Scans every item's axis curve and stops at the first Unsupported one; an empty list
        /// leaves the toggle enabled.
        /// </summary>
        public void UpdateSelectionState()
        {
            bool hasUnsupported = false;
            foreach (ParameterItem item in ((ParameterModel)this.selectionList).GetItems())
            {
                if (item.GetAxisCurve().GetStatus() == ObjectStatus.Unsupported)
                {
                    hasUnsupported = true;
                    break;
                }
            }
            if (hasUnsupported)
            {
                this.sketchToggleEnabled = false;
                return;
            }
            this.sketchToggleEnabled = true;
        }
        /// <summary>
        /// Adds an item unless one with the same ObjectId is already present. Keeping at most one
        /// item per ObjectId matters because SingleOrDefault throws when more than one element
        /// matches.
        /// </summary>
        public void AddItem(ParameterItem item)
        {
            DecorationCommand.ObjectMatcher matcher = new DecorationCommand.ObjectMatcher();
            matcher.Item = item;
            if (((ParameterModel)this.selectionList).GetItems().SingleOrDefault(new Func<ParameterItem, bool>(matcher.MatchesItem)) != null)
            {
                return;
            }
            ((ParameterModel)this.selectionList).AddItem(matcher.Item);
            ModelPropertiesWindow<SelectionList> window = this.propertiesWindow;
            if (window != null)
            {
                // Mirrors the new item into the window when one exists, so the list and the panel
                // stay in step.
                window.AddObject(matcher.Item.GetObject());
            }
        }
        /// <summary>
        /// Rebuilds the whole automenu from current state; call it after Recalculate so that the OK
        /// style reflects trimApplied. The points/planes group index is 0 for First and Second and
        /// 1 for Third.
        /// </summary>
        void BuildAutomenu()
        {
            Button.Style okStyle = (Button.Style)0;
            Button.Style solidStyle = (Button.Style)0;
            Button.Style pointsStyle = (Button.Style)0;
            Button.Style planesStyle = (Button.Style)0;
            if (this.level == LevelKind.First)
            {
                solidStyle = (Button.Style)2;
            }
            int selectedIndex = 0;
            if (this.level == LevelKind.Second)
            {
                pointsStyle = (Button.Style)2;
                selectedIndex = 0;
            }
            if (this.level == LevelKind.Third)
            {
                planesStyle = (Button.Style)2;
                selectedIndex = 1;
            }
            if (!this.trimApplied)
            {
                okStyle = (Button.Style)1;
            }
            Button.Style sketchStyle = (Button.Style)0;
            if (!this.sketchToggleEnabled)
            {
                sketchStyle = (Button.Style)1;
            }
            DefaultButton okButton = new DefaultButton((DefaultButton.Kind)0, okStyle);
            DefaultButton cancelButton = new DefaultButton((DefaultButton.Kind)2);
            CustomButton solidButton = new CustomButton(CommandIcons.Solid, KeyCode.S, TooltipResources.SolidButtonTooltip(), solidStyle);
            CustomButton pointsButton = new CustomButton(CommandIcons.Points, KeyCode.F, TooltipResources.PointsButtonTooltip(), pointsStyle);
            CustomButton planesButton = new CustomButton(CommandIcons.Planes, KeyCode.W, TooltipResources.PlanesButtonTooltip(), planesStyle);
            CustomButton sketchButton = new CustomButton(CommandIcons.SketchOn, KeyCode.C, TooltipResources.SketchOnTooltip(), sketchStyle);
            GroupButton modeGroup = new GroupButton(StringPool.LookupString18(), new Button[]
            {
                pointsButton,
                planesButton
            }, selectedIndex);
            // With closedSketchMode on, the SketchOn button built above is kept; otherwise it is
            // replaced with the SketchOff variant, which carries the same key and style.
            if (!this.closedSketchMode)
            {
                sketchButton = new CustomButton(CommandIcons.SketchOff, KeyCode.C, TooltipResources.SketchOffTooltip(), sketchStyle);
            }
            this.Automenu = new Automenu(new global::System.Collections.Generic.List<Button>
            {
                okButton,
                solidButton,
                modeGroup,
                sketchButton,
                cancelButton
            }.ToArray());
            // Stored both on this command and on the underlying Command, so the new menu is the
            // one shown.
            this.Command.Automenu = this.Automenu;
        }
        /// <summary>
        /// Builds a window over the current list and wires all of its handlers. It then copies
        /// every existing item into it, so a list that already holds items shows them in the panel.
        /// </summary>
        void CreatePropertiesWindow()
        {
            this.propertiesWindow = new TrimPropertiesWindow(this.selectionList);
            this.propertiesWindow.AddObjectsChanged(new EventHandler<ObjectsEventArgs>(this.OnPrimaryObjectsChanged));
            this.propertiesWindow.AddObjectsChanged(new EventHandler(this.OnPointsRequested));
            this.propertiesWindow.AddValueChangedHandler(new EventHandler<ObjectsEventArgs>(this.OnSecondaryObjectsChanged));
            this.propertiesWindow.AddValueChangedHandler(new EventHandler(this.OnPlanesRequested));
            ((ModelPropertiesWindow<SelectionList>)this.propertiesWindow).AddValueChangedHandler(new EventHandler(this.OnValueChanged));
            this.propertiesWindow.AddModeChanged(new EventHandler(this.OnModeChanged));
            ((ModelPropertiesWindow<SelectionList>)this.propertiesWindow).AddObjectsChanged(new EventHandler<ObjectsEventArgs>(this.OnObjectsRemoved));
            this.PropertiesWindow = this.propertiesWindow;
            foreach (ParameterItem item in ((ParameterModel)this.selectionList).GetItems())
            {
                ((ModelPropertiesWindow<SelectionList>)this.propertiesWindow).AddObject(item.GetObject());
            }
        }

        /// <summary>
        /// Drops the list item for each removed object, then runs the full refresh. The state check
        /// comes first because removing an item can change whether any unsupported axis is left.
        /// </summary>
        private void OnObjectsRemoved(object sender, ObjectsEventArgs e)
        {
            foreach (ModelObject modelObject in e.GetObjects())
            {
                ((ParameterModel)this.selectionList).RemoveItemFor(modelObject);
            }
            // Refresh order: the state and Recalculate run before BuildAutomenu so the menu reads
            // fresh flags, and selection and decorations follow last.
            this.UpdateSelectionState();
            this.Recalculate();
            this.BuildAutomenu();
            this.SelectItems(this.GetDocument());
            this.ShowDecorations();
        }
        /// <summary>
        /// Switches to the planes stage; this matches the W key and the Active branch of
        /// OnModeChanged.
        /// </summary>
        private void OnPlanesRequested(object sender, EventArgs e)
        {
            this.level = LevelKind.Third;
            this.BuildAutomenu();
            base.SetFilterMode((int)this.level);
        }

        private void OnSecondaryObjectsChanged(object sender, ObjectsEventArgs e)
        {
            this.Recalculate();
            this.BuildAutomenu();
            this.SelectItems(this.GetDocument());
            this.ShowDecorations();
        }

        /// <summary>
        /// Switches to the points stage; this matches the F key and the Inactive branch of
        /// OnModeChanged.
        /// </summary>
        private void OnPointsRequested(object sender, EventArgs e)
        {
            this.level = LevelKind.Second;
            this.BuildAutomenu();
            base.SetFilterMode((int)this.level);
        }
        private void OnPrimaryObjectsChanged(object sender, ObjectsEventArgs e)
        {
            this.Recalculate();
            this.BuildAutomenu();
            this.SelectItems(this.GetDocument());
            this.ShowDecorations();
        }
        /// <summary>
        /// A value change only moves the offset, so recalculating is enough; the menu and selection
        /// are left alone.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            this.Recalculate();
        }
        /// <summary>
        /// Registers filters 0 to 2: filter 0 is keyed by a string, and filters 1 and 2 by object
        /// types.
        /// </summary>
        void RegisterFilters()
        {
            base.AddFilter(0, StringPool.LookupString24(), TooltipResources.SolidFilterTooltip(), true);
            base.AddFilter(1, (ObjectType)27, TooltipResources.FaceFilterTooltip(), true);
            base.AddFilter(2, (ObjectType)25, TooltipResources.PlaneFilterTooltip(), true);
        }
        /// <summary>
        /// Starts a clean round: a new empty list and a new window built over it.
        /// </summary>
        void ResetSelection()
        {
            this.selectionList = new SelectionList();
            this.CreatePropertiesWindow();
        }
        public override void OnSelect(SelectEventArgs e)
        {
            // The outcome depends on the filter mode last set from level.
            bool result = base.FilterSelection(e);
            e.Result = result;
        }
        protected override void OnButtonPressed(ButtonInput input)
        {
            bool cancelled = false;
            // Unless a cancel code was pressed, the menu is rebuilt and Recalculate runs
            // afterwards. So in the 1014 branch the OK button gets style 1 and the empty new list
            // makes Recalculate return early, leaving trimApplied false.
            base.OnButtonPressed(input);
            if (input.GetCode() == KeyCode.C)
            {
                this.closedSketchMode = !this.closedSketchMode;
                if (this.closedSketchMode)
                {
                    // Looks for the first Loop or Outline item, using a delegate cached in a
                    // static field.
                    ParameterItem item = ((ParameterModel)this.selectionList).GetItems().FirstOrDefault(DecorationCommand.ButtonPredicates.enabledPredicate ?? (DecorationCommand.ButtonPredicates.enabledPredicate = new Func<ParameterItem, bool>(DecorationCommand.ButtonPredicates.instance.IsSupportedKind)));
                    if (item != null)
                    {
                        this.RefreshSketchState();
                    }
                }
            }
            else if (input.GetCode() == KeyCode.W)
            {
                this.level = LevelKind.Third;
                // W and F set both the level and the window mode, with Active for Third and
                // Inactive for Second, matching OnModeChanged.
                this.propertiesWindow.ApplyMode(SwitchState.Active, true);
                base.SetFilterMode((int)this.level);
            }
            else if (input.GetCode() == KeyCode.F)
            {
                this.level = LevelKind.Second;
                this.propertiesWindow.ApplyMode(SwitchState.Inactive, true);
                base.SetFilterMode((int)this.level);
            }
            else if (input.GetCode() == KeyCode.S)
            {
                // S returns to item picking without touching the window mode.
                this.level = LevelKind.First;
                base.SetFilterMode((int)this.level);
            }
            else if ((int)input.GetCode() == 1014)
            {
                // Regenerates each item and pulls fragment variables before EndChanges, so this
                // state is committed inside the block.
                foreach (ParameterItem item in ((ParameterModel)this.selectionList).GetItems())
                {
                    item.GetObject().Regenerate(false);
                    ModelObject modelObject = item.GetObject();
                    if (modelObject != null && modelObject is Fragment3D)
                    {
                        (modelObject as Fragment3D).UpdateVariablesFromFragmentDocument(false);
                    }
                }
                // Commits the current undo block. The new block opened below lets another round
                // run in the same session, with each round its own undo step.
                this.GetDocument().EndChanges();
                this.GetDocument().Selection.DeselectAll();
                this.ResetSelection();
                this.GetDocument().BeginChanges(TooltipResources.TrimUndoName());
                this.level = LevelKind.First;
                this.trimApplied = false;
                base.SetFilterMode((int)this.level);
            }
            else if ((int)input.GetCode() == 1021 || (int)input.GetCode() == 10001)
            {
                // Rolls back everything since BeginChanges, then regenerates each item with true.
                // After that, GoToPrevState runs instead of the menu rebuild.
                this.GetDocument().CancelChanges();
                this.GetDocument().FileLinks.RefreshNonActual();
                cancelled = true;
                ((ParameterModel)this.selectionList).GetItems().ToList<ParameterItem>().ForEach(DecorationCommand.ButtonPredicates.regenerateAction ?? (DecorationCommand.ButtonPredicates.regenerateAction = new Action<ParameterItem>(DecorationCommand.ButtonPredicates.instance.RegenerateItem)));
                this.trimApplied = false;
            }
            else if ((int)input.GetCode() == 1009)
            {
                TFlex.Application.ShowHelp();
            }
            if (!cancelled)
            {
                this.BuildAutomenu();
                this.Recalculate();
                return;
            }
            base.Command.GoToPrevState();
        }
        void RefreshSketchState()
        {
        }

        protected override void OnCursorInput(CursorInput input)
        {
            base.OnCursorInput(input);
            // The conversion happens before either branch reads the selected object.
            input.GetArgs().ConvertSelectedObject(input.GetArgs().Document);
            // At the First level a click picks an item; the other levels treat the click as a
            // cutter object.
            if (this.level == LevelKind.First)
            {
                DecorationCommand.PickMatcher matcher = new DecorationCommand.PickMatcher();
                matcher.Picked = input.GetPicked<ParameterItem>();
                if (matcher.Picked == null)
                {
                    return;
                }
                if (matcher.Picked.GetReferenceKind() == ReferenceKind.Loop || matcher.Picked.GetReferenceKind() == ReferenceKind.Outline)
                {
                    if (this.closedSketchMode)
                    {
                        this.RefreshSketchState();
                    }
                }
                // Matched by ObjectId: a new object is added to both the list and the window.
                // Clicking an item that is already selected only moves its pick point, so its
                // marker follows the latest click.
                ParameterItem existing = ((ParameterModel)this.selectionList).GetItems().SingleOrDefault(new Func<ParameterItem, bool>(matcher.MatchesPicked));
                if (existing == null)
                {
                    ((ParameterModel)this.selectionList).AddItem(matcher.Picked);
                    ((ModelPropertiesWindow<SelectionList>)this.propertiesWindow).AddObject(matcher.Picked.GetObject());
                }
                else
                {
                    existing.SetPickPoint(matcher.Picked.GetPickPoint());
                }
                // The state check runs first because a newly added item may carry an unsupported
                // axis curve.
                this.UpdateSelectionState();
                this.Recalculate();
                this.BuildAutomenu();
                this.SelectItems(input.GetArgs().Document);
                this.ShowDecorations();
                return;
            }
            if (input.GetArgs() == null || input.GetArgs().SelectedObject == null || !(input.GetArgs().SelectedObject is Object3D))
            {
                return;
            }
            ModelObject modelObject = input.GetArgs().SelectedObject;
            // A topology reference is replaced with a newly created reference. When an assembly
            // context exists whose assembly document differs from the current document, the
            // reference is created against the current document.
            if (modelObject is TopolReference)
            {
                TopolReference topolReference = modelObject as TopolReference;
                AssemblyContextData3D assemblyContextData3D = Document3D.GetAssemblyContextData3D(input.GetArgs().Document);
                if (assemblyContextData3D != null && assemblyContextData3D.AssemblyDocument != input.GetArgs().Document)
                {
                    modelObject = topolReference.Topol.CreateReference(input.GetArgs().Document);
                }
                else
                {
                    modelObject = topolReference.Topol.CreateReference();
                }
            }
            // Point mode adds the picked cutter to the panel's first list; plane mode adds it to the
            // second (planes) list, which the window's RemoveObject fills.
            if (this.level == LevelKind.Second)
            {
                this.propertiesWindow.AddObject(modelObject);
            }
            if (this.level == LevelKind.Third)
            {
                this.propertiesWindow.RemoveObject(modelObject);
            }
            this.Recalculate();
            this.BuildAutomenu();
            this.SelectItems(input.GetArgs().Document);
            this.ShowDecorations();
        }
        /// <summary>
        /// Clears the selection, then selects each item's top operation and every window object.
        /// The window's first available object is selected with mark type 4, unlike the rest.
        /// </summary>
        void SelectItems(Document document)
        {
            DecorationCommand.SelectionAdder adder = new DecorationCommand.SelectionAdder();
            adder.Document = document;
            adder.Document.Selection.DeselectAll();
            ((ParameterModel)this.selectionList).GetItems().ToList<ParameterItem>().ForEach(new Action<ParameterItem>(adder.SelectInDocument));
            ReadOnlyCollection<ModelObject> objects = new ReadOnlyCollection<ModelObject>(this.propertiesWindow.GetAllObjects().ToList<ModelObject>());
            ModelObject firstObject = this.propertiesWindow.GetFirstAvailableObject();
            foreach (ModelObject modelObject in objects)
            {
                if (firstObject != null && modelObject == firstObject)
                {
                    adder.Document.Selection.Select(firstObject, (SelectionContainer.MarkType)4);
                }
                else
                {
                    adder.Document.Selection.Select(modelObject);
                }
            }
        }
        /// <summary>
        /// Clears all markers before redrawing, so markers from earlier passes never pile up.
        /// </summary>
        void ShowDecorations()
        {
            this.decorationManager.RemoveAllDecorations();
            ((ParameterModel)this.selectionList).GetItems().ToList<ParameterItem>().ForEach(new Action<ParameterItem>(this.DecorateItem));
        }
        /// <summary>
        /// Returns early, leaving trimApplied as it was, when there are no items or no cutter
        /// objects. Otherwise it applies every item against the shared planes and then sets
        /// trimApplied, even if every construction returned null.
        /// </summary>
        void Recalculate()
        {
            ReadOnlyCollection<ModelObject> objects = new ReadOnlyCollection<ModelObject>(this.propertiesWindow.GetAllObjects().ToList<ModelObject>());
            if (!((ParameterModel)this.selectionList).GetItems().Any<ParameterItem>() || objects.Count <= 0)
            {
                return;
            }
            // The offset is the parameter value times the document unit scale; for example, a
            // value of 5 with a scale of 10 gives 50.
            double offset = ValueBinder.GetValue(this.selectionList.GetParameter()) * new UnitConverter(base.GetDocument()).Scale;
            List<BasePlane> planes = global::a.CuttingSurfaces.Planes(objects.ToArray(), base.GetDocument()).ToList<BasePlane>();
            List<BaseFace> faces = global::a.CuttingSurfaces.Faces(objects.ToArray()).ToList<BaseFace>();
            foreach (ParameterItem item in ((ParameterModel)this.selectionList).GetItems())
            {
                // Items that are neither EntireSolid nor ClosedSketch are skipped.
                if (item.GetFeatureKind() == FeatureKind.EntireSolid)
                {
                    Curve axisCurve = item.GetAxisCurve();
                    List<BasePlane> itemPlanes = new List<BasePlane>(planes);
                    IEnumerable<Curve> curves = item.GetCurves();
                    foreach (BaseFace face in faces)
                    {
                        BasePoint3D point = null;
                        BasePoint3D directPoint = this.IntersectWithCurve(face, axisCurve);
                        // When a face misses the axis, each of the item's curves is tried, and the
                        // hit closest to the axis wins. Example: hits at axis distances 3 and 1
                        // choose the second; a tie keeps the later curve because of the <=.
                        if (directPoint == null)
                        {
                            BasePoint3D nearestPoint = null;
                            double bestDistance = double.MaxValue;
                            foreach (Curve curve in curves)
                            {
                                BasePoint3D candidate = this.IntersectWithCurve(face, curve);
                                if (candidate != null)
                                {
                                    double distance = Math.Abs(axisCurve.Distance(candidate));
                                    if (distance <= bestDistance)
                                    {
                                        bestDistance = distance;
                                        nearestPoint = candidate;
                                    }
                                }
                            }
                            if (nearestPoint != null)
                            {
                                point = nearestPoint;
                            }
                        }
                        else
                        {
                            point = directPoint;
                        }
                        if (point != null)
                        {
                            // The plane passes through the face point at those surface parameters,
                            // with the surface normal as its direction.
                            UV uv = face.Surface.Parameterize2(point);
                            Direction direction = new Direction(face.Surface.Normal(uv));
                            Plane plane = new Plane(face.Surface.Eval(uv), direction, direction.MakeOrtho());
                            // Face planes are appended to this item's own copy of the list, so
                            // other solid items do not get them.
                            itemPlanes.Add(plane);
                        }
                    }
                    ConstructionResult result = item.Construct(itemPlanes, offset, GenerationMode.Both);
                    if (result != null)
                    {
                        this.lastResult = result;
                        item.ApplyResult(result, offset);
                        this.GetDocument().ApplyChanges();
                    }
                }
                else if (item.GetFeatureKind() == FeatureKind.ClosedSketch)
                {
                    // Closed sketches get the shared planes and the faces directly, with no
                    // per-item face planes.
                    global::K.RodEndCutter.CutEnds(item, planes, offset, faces, this.closedSketchMode);
                    this.GetDocument().ApplyChanges();
                }
            }
            this.trimApplied = true;
            this.GetDocument().ApplyChanges();
        }
        /// <summary>
        /// Returns the curve–surface intersection with the smallest distance to the curve, with
        /// later ties winning, or null when there is no intersection.
        /// </summary>
        private BasePoint3D IntersectWithCurve(BaseFace face, Curve curve)
        {
            BasePoint3D result = null;
            double bestDistance = double.MaxValue;
            IntersectCurveSurfaceData intersectCurveSurfaceData = face.Surface.IntersectCurve(curve.GetGeometry(), curve.GetRange(), false, null);
            if (intersectCurveSurfaceData != null && intersectCurveSurfaceData.Length > 0)
            {
                foreach (IntersectCurveSurfaceData.Intersection intersection in intersectCurveSurfaceData)
                {
                    double distance = Math.Abs(curve.Distance(intersection.Coord));
                    if (distance <= bestDistance)
                    {
                        result = intersection.Coord;
                        bestDistance = distance;
                    }
                }
            }
            return result;
        }
        public override void OnExit(ExitEventArgs e)
        {
            // Removes the markers before the base exit runs.
            if (this.decorationManager != null)
            {
                this.decorationManager.RemoveAllDecorations();
            }
            base.OnExit(e);
        }
        /// <summary>
        /// Reads the mode through SelectionList's hiding GetItems, not the base item list. Any
        /// other mode value changes nothing.
        /// </summary>
        void OnModeChanged(object sender, EventArgs e)
        {
            if (this.selectionList.GetItems() == SwitchState.Inactive)
            {
                this.level = LevelKind.Second;
                this.BuildAutomenu();
                base.SetFilterMode((int)this.level);
            }
            if (this.selectionList.GetItems() == SwitchState.Active)
            {
                this.level = LevelKind.Third;
                this.BuildAutomenu();
                base.SetFilterMode((int)this.level);
            }
        }
        void DecorateItem(ParameterItem item)
        {
            // Items without a pick point get no marker.
            BasePoint3D basePoint3D = item.GetPickPoint();
            if (basePoint3D == null)
            {
                return;
            }
            // Each marker gets a new Guid as its name, so repeated redraws never reuse one.
            TFlex.Model.Model3D.Visual.DecorationPoint decorationPoint = new TFlex.Model.Model3D.Visual.DecorationPoint(Guid.NewGuid().ToString(), (FloatVector)basePoint3D);
            decorationPoint.LineWidth = 5f;
            decorationPoint.Color = System.Drawing.Color.Blue;
            this.decorationManager.AddDecoration(decorationPoint);
        }

        /// <summary>
        /// Holds cached static delegates and a singleton instance for the lambdas used in
        /// OnButtonPressed.
        /// </summary>
        private sealed class ButtonPredicates
        {
            public static Func<ParameterItem, bool> enabledPredicate;
            public static readonly DecorationCommand.ButtonPredicates instance = new DecorationCommand.ButtonPredicates();
            public static Action<ParameterItem> regenerateAction;
            internal bool IsSupportedKind(ParameterItem item)
            {
                return item.GetReferenceKind() == ReferenceKind.Loop || item.GetReferenceKind() == ReferenceKind.Outline;
            }
            internal void RegenerateItem(ParameterItem item)
            {
                item.GetObject().Regenerate(true);
            }
        }
        /// <summary>
        /// Carries the item being added so that AddItem can compare candidates by ObjectId.
        /// </summary>
        private sealed class ObjectMatcher
        {
            public ParameterItem Item;
            public ObjectMatcher() { }
            internal bool MatchesItem(ParameterItem item)
            {
                return item.GetObject().ObjectId == this.Item.GetObject().ObjectId;
            }
        }
        /// <summary>
        /// Carries the picked item so that OnCursorInput can find an existing entry by ObjectId.
        /// </summary>
        private sealed class PickMatcher
        {
            public ParameterItem Picked;
            public PickMatcher() { }
            internal bool MatchesPicked(ParameterItem item)
            {
                return item.GetObject().ObjectId == this.Picked.GetObject().ObjectId;
            }
        }
        /// <summary>
        /// Selects the top operation of each item whose object is an Operation; other objects are
        /// skipped.
        /// </summary>
        private sealed class SelectionAdder
        {
            public Document Document;
            public SelectionAdder() { }
            internal void SelectInDocument(ParameterItem item)
            {
                Operation operation = item.GetObject() as Operation;
                if (operation == null)
                {
                    return;
                }
                this.Document.Selection.Select(operation.TopOperation);
            }
        }
    }
}
