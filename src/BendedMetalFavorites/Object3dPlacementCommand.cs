/*
 * Runs an interactive placement of a bend profile in a 3D model: the user picks a start point, an
 * end point, a third point, a reference object or an axis, and each accepted pick re-anchors a
 * points-based coordinate system that a PlacementHandle builds its preview from. The current step
 * and insert method live in the shared BendFavoriteLoader; AdvanceStep, the hotkeys and the click
 * handler move the step, and UpdateAutomenu redraws buttons and status text from it. Editor events
 * and accepted picks all end in Rebuild, which pushes profile size, radius, points and flags into
 * the placement, builds it, applies the document changes and reselects the source objects.
 * OnInitialize has to run first, because it opens the change block and creates the editor and
 * model query that later handlers use.
 */
namespace BendedMetalFavorites
{
    using global::a;
    using global::c;
    using global::D;
    using global::e;
    using global::E;
    using global::G;
    using global::h;
    using global::J;
    using global::K;
    using global::m;
    using global::M;
    using global::N;
    using global::Resources;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex;
    using TFlex.Command;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using CommandContext = App.Commands.MainPlugin;
    using cQ = Bootstrap.IResolver;
    using cp = Bootstrap.IArgument;
    using My = App.Commands.KeyPressArgs;
    using mA = App.Selection.PickEventArgs;
    using ModelData = Profiles.IRecordRepository;
    using CursorEventArgs = TFlex.Command.KeyEventArgs;
    using Jb = J.IBendHost;
    using BendModel = j.BendModel;
    using BentBeamChangeNames = N.BentBeamChangeNames;

    /// <summary>
    /// Drives a step-by-step pick workflow. One instance either creates a new operation, restarting
    /// after each commit, or edits the operation passed to the second constructor and leaves the
    /// command when that edit is committed.
    /// </summary>
    public class Object3dPlacementCommand : Object3dCommandBase
    {
        /// <summary>
        /// Repository resolved once in the constructor and shared with favoriteLoader.
        /// </summary>
        private readonly ModelData modelData;
        /// <summary>
        /// Operation being edited. It is set only by the edit-mode constructor, and OnInitialize
        /// uses it to rebuild a PlacementHandle.
        /// </summary>
        private TFlex.Model.Model3D.Operation sourceOperation;
        /// <summary>
        /// Properties panel and event source. It is created in CreateEditor and replaced after each
        /// commit, and Rebuild, UpdateAutomenu and the radius calculation assume it is not null.
        /// </summary>
        private BendedMetalFavoriteEditor editor;
        /// <summary>
        /// Query that supplies the profile size for the current model. It is recreated in
        /// BeginPlacement and OnPointPicked, and Rebuild dereferences it whenever Placement is set.
        /// </summary>
        private ModelQuery modelQuery;
        /// <summary>
        /// When true, the commit branch returns to the previous command state instead of starting a
        /// new placement.
        /// </summary>
        private bool isEditMode;
        /// <summary>
        /// Toggled by the F key. Rebuild passes it to the placement, and UpdateAutomenu shows it as
        /// a pressed or normal button.
        /// </summary>
        private bool isFlipped;
        /// <summary>
        /// Holds the current PlacementStep (Settings), insert method (RadiusMode), insert type,
        /// model and profile state that every handler reads.
        /// </summary>
        private readonly BendFavoriteLoader favoriteLoader;
        /// <summary>
        /// Step to return to when the user cancels out of SelectOperation.
        /// </summary>
        private PlacementStep previousStep;

        /// <summary>
        /// Resolves the record repository from the resolver and builds the loader on it. The
        /// placement itself is not created until a pick or OnInitialize.
        /// </summary>
        public Object3dPlacementCommand(CommandContext context, Guid commandId, cQ resolver) : base(context, commandId, resolver)
        {
            this.modelData = resolver.A<ModelData>();
            this.favoriteLoader = new BendFavoriteLoader(this.modelData);
        }

        /// <summary>
        /// Edit-mode constructor: chains to the basic constructor, then remembers the operation so
        /// OnInitialize can wrap its existing object.
        /// </summary>
        public Object3dPlacementCommand(CommandContext context, Guid commandId, cQ resolver, TFlex.Model.Model3D.Operation operation) : this(context, commandId, resolver)
        {
            this.sourceOperation = operation;
            this.isEditMode = true;
        }

        /// <summary>
        /// Null until the first accepted pick creates a coordinate system, or until OnInitialize
        /// wraps an edited operation. Many methods branch on this null, and the commit branch
        /// resets it.
        /// </summary>
        public PlacementHandle Placement { get; set; }

        public override string Title => 
            StringTable.Resource11();

        public void SetPlacement(PlacementHandle placement)
        {
            this.Placement = placement;
        }

        /// <summary>
        /// Saves the current step before switching to SelectOperation. The cancel keys can then
        /// restore it, and the automenu collapses to a single cancel button.
        /// </summary>
        private void OnPickOperationRequested(object sender, EventArgs args)
        {
            this.previousStep = this.favoriteLoader.Settings;
            this.favoriteLoader.Settings = PlacementStep.SelectOperation;
            base.A((int) this.favoriteLoader.Settings);
            this.UpdateAutomenu();
        }

        private void OnRefreshed(object sender, EventArgs args)
        {
            this.Rebuild();
        }

        /// <summary>
        /// Any change to the editor's three parameters, a refresh or a fix-point change only
        /// rebuilds; no step or coordinate system changes.
        /// </summary>
        private void OnThirdParameterChanged(object sender, TFlex.Model.Parameter args)
        {
            this.Rebuild();
        }

        /// <summary>
        /// A moved point can change the radius, so the radius is recomputed and handed to the
        /// editor before the rebuild reads it.
        /// </summary>
        private void OnModelPointChanged(object sender, PointMovedArgs args)
        {
            this.CalculateRadius(args);
            this.Rebuild();
        }

        private void OnSecondParameterChanged(object sender, TFlex.Model.Parameter args)
        {
            this.Rebuild();
        }

        private void OnFirstParameterChanged(object sender, TFlex.Model.Parameter args)
        {
            this.Rebuild();
        }

        /// <summary>
        /// The picked point may change the current model, so the old query is disposed and a new
        /// one is built for favoriteLoader.CurrentModel, just as BeginPlacement does, before radius
        /// and rebuild.
        /// </summary>
        private void OnPointPicked(object sender, PointPickedArgs args)
        {
            this.modelQuery.Dispose();
            this.modelQuery = BZe.A<ModelQuery>(StringTable.Resource12(), new cp[] { new Bootstrap.TypedConstructorArgument<BendModel>(this.favoriteLoader.CurrentModel) });
            this.CalculateRadius(args);
            this.Rebuild();
        }

        /// <summary>
        /// Only in effectiveSurfaces mode the editor receives the inverse of the toggle value; in
        /// every mode the placement is rebuilt.
        /// </summary>
        private void OnToggleChanged(object sender, bool args)
        {
            if (this.favoriteLoader.RadiusMode == InsertMethod.effectiveSurfaces)
            {
                if (args)
                {
                    this.editor.G(false);
                }
                else
                {
                    this.editor.G(true);
                }
            }
            this.Rebuild();
        }

        private void OnParameterPointChanged(object sender, ParameterPointEventArgs args)
        {
            this.CalculateRadius(args);
            this.Rebuild();
        }

        private void OnFixPointKindChanged(object sender, FixPointKind args)
        {
            this.Rebuild();
        }

        /// <summary>
        /// A new insert method needs a different coordinate-system layout, so the placement is
        /// re-anchored, which ends in Rebuild, and the buttons enabled for that method are
        /// refreshed.
        /// </summary>
        private void OnInsertMethodChanged(object sender, InsertMethod args)
        {
            this.UpdatePlacement(base.d());
            this.UpdateAutomenu();
        }

        /// <summary>
        /// Unpacks the event's parameter and two points into the main overload.
        /// </summary>
        private double CalculateRadius(ParameterPointEventArgs args) => 
            this.CalculateRadius(args.GetParameter(), args.GetFirstPoint(), args.GetSecondPoint());

        /// <summary>
        /// Delegates to GeometryCalculator with the profile height and width, insert type and
        /// method, then passes the result to editor.A so the editor's radius stays in step with
        /// every caller's value.
        /// </summary>
        private double CalculateRadius(TFlex.Model.Parameter parameter, ModelPoint3D startPoint, ModelPoint3D endPoint)
        {
            double num = GeometryCalculator.CalculateRadius(base.d(), this.favoriteLoader.CurrentState.GetHeight(), this.favoriteLoader.InsertType, this.favoriteLoader.RadiusMode, this.favoriteLoader.CurrentState.GetWidth(), parameter, startPoint, endPoint);
            this.editor.A(num);
            return num;
        }

        /// <summary>
        /// Validates a candidate pick before it is stored. Unset means accept; Fixed and Free are
        /// rejections that GetErrorMessage turns into text. Insert methods not listed, such as
        /// freeCylindricalSurfaces, always yield Unset.
        /// </summary>
        private FixMode CheckPoints(ModelPoint3D first, ModelPoint3D second, ModelPoint3D third)
        {
            FixMode result = FixMode.Unset;
            InsertMethod method = this.favoriteLoader.RadiusMode;
            // Threshold for effectiveSurfaces, taken from the editor's active parameter.
            double limit = NumericBinder.B(this.editor.GetActiveParameter());
            switch (method)
            {
                case InsertMethod.randomSurfaces:
                    // In randomSurfaces all three points must be set before CollinearityCheck.AreCollinear is tested, so the
                    // first and second picks always pass.
                    if ((first != null) && (second != null) && (third != null) && CollinearityCheck.AreCollinear(first, second, third))
                    {
                        result = FixMode.Fixed;
                    }
                    break;

                case InsertMethod.effectiveSurfaces:
                    // The radius is computed from the editor's stored parameter and points, not
                    // from the arguments, so the arguments only decide whether two points are
                    // present. For example, with a limit of 10 and a computed radius of 12 the
                    // pick is rejected as Free.
                    if ((first != null) && (second != null) && (this.CalculateRadius(this.editor.GetParameter(), this.editor.GetStartPoint(), this.editor.GetEndPoint()) > limit))
                    {
                        result = FixMode.Free;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fixed maps to the collinearity message and Free to the radius message. Unset or any
        /// other value gets the same default resource string the status bar uses.
        /// </summary>
        private string GetErrorMessage(FixMode mode)
        {
            switch (mode)
            {
                case FixMode.Fixed:
                    return FailureMessages.b();

                case FixMode.Free:
                    return FailureMessages.C();
            }
            return StringTable.Resource3();
        }

        /// <summary>
        /// Moves to the step after the current one for the active method. Next defaults to
        /// StartPoint, so the last step of every method wraps around: randomSurfaces goes Start,
        /// End, Third and back; effectiveSurfaces goes Start, End, ReferenceObject and back;
        /// freeCylindricalSurfaces goes Start, ReferenceObject and back. Axis, SelectOperation or
        /// an unknown method also return to StartPoint.
        /// </summary>
        private void AdvanceStep()
        {
            PlacementStep current = this.favoriteLoader.Settings;
            PlacementStep next = PlacementStep.StartPoint;
            switch (this.favoriteLoader.RadiusMode)
            {
                case InsertMethod.randomSurfaces:
                    if (current == PlacementStep.StartPoint)
                    {
                        next = PlacementStep.EndPoint;
                    }
                    else if (current == PlacementStep.EndPoint)
                    {
                        next = PlacementStep.ThirdPoint;
                    }
                    break;

                case InsertMethod.effectiveSurfaces:
                    if (current == PlacementStep.StartPoint)
                    {
                        next = PlacementStep.EndPoint;
                    }
                    else if (current == PlacementStep.EndPoint)
                    {
                        next = PlacementStep.ReferenceObject;
                    }
                    break;

                case InsertMethod.freeCylindricalSurfaces:
                    if (current == PlacementStep.StartPoint)
                    {
                        next = PlacementStep.ReferenceObject;
                    }
                    break;
            }
            this.favoriteLoader.Settings = next;
        }

        /// <summary>
        /// Keeps the placement coordinate system in line with the picked points. An existing handle
        /// has its LCS rewired in place; otherwise a new PointsLCS is created, or the one owning
        /// the start point is reused, and wrapped in a new PlacementHandle. Both paths end in
        /// Rebuild.
        /// </summary>
        private void UpdatePlacement(TFlex.Model.Document c)
        {
            // Mode references are cleared first, so whichever branch below matches starts from a
            // clean handle.
            if (this.Placement != null)
            {
                this.Placement.ClearModeReferences();
                InsertMethod bZd = this.favoriteLoader.RadiusMode;
                PointsLCS pcs = this.Placement.GetLcs();
                switch (bZd)
                {
                    case InsertMethod.randomSurfaces:
                    case InsertMethod.effectiveSurfaces:
                        {
                            ModelPoint3D brende0 = this.editor.GetStartPoint();
                            ModelPoint3D brende = this.editor.GetEndPoint();
                            ModelPoint3D brende2 = this.editor.GetCenterPoint();
                            // Needs start and end points, plus a third point except in
                            // effectiveSurfaces. A start point owned by an LCS is left alone here,
                            // so an existing handle keeps its current layout in that case.
                            if ((brende0 != null) && (brende != null) && ((this.favoriteLoader.RadiusMode == InsertMethod.effectiveSurfaces) || (brende2 != null)) && ((brende0.Owner == null) || !(brende0.Owner is LCS)))
                            {
                                LCS targetCSbyOrigin = global::a.UnitScale.GetMainLcs(base.d());
                                pcs.PointToOrigin = brende0;
                                // Both Y-axis inputs are nulled before one of them is set, so only
                                // one definition of the Y axis remains on the LCS.
                                pcs.DirectionToAxisY = null;
                                pcs.PointToAxisY = null;
                                pcs.PointToAxisX = brende;
                                // Unit vector from start to end, which is the X axis of the LCS.
                                Direction dir = (brende - brende0).NormalizedVector();
                                if ((brende2 != null) && (this.favoriteLoader.RadiusMode == InsertMethod.randomSurfaces))
                                {
                                    pcs.PointToAxisY = brende2;
                                }
                                else
                                {
                                    // If X is not parallel to the main Z axis, Z becomes the Y
                                    // direction; otherwise main X is used. For example, with X
                                    // along (0,0,1) the dot product is 1, 1 − 1 = 0 is not above
                                    // 1E-05, so DirectionX is chosen and the Y direction is never
                                    // parallel to X.
                                    pcs.DirectionToAxisY = ((1.0 - Math.Abs(dir * targetCSbyOrigin.Geometry.DirectionZ)) > 1E-05) ? targetCSbyOrigin.Geometry.DirectionZ : targetCSbyOrigin.Geometry.DirectionX;
                                }
                                pcs.ClearSwitch();
                                pcs.Regenerate(true);
                            }
                            break;
                        }

                    // Only the origin is kept and every axis input is cleared, so the LCS
                    // orientation comes from the defaults plus the rotations below.
                    case InsertMethod.freeCylindricalSurfaces:
                        {
                            ModelPoint3D brende0 = this.editor.GetStartPoint();
                            if ((brende0 != null) && ((brende0.Owner == null) || !(brende0.Owner is LCS)))
                            {
                                pcs.PointToOrigin = brende0;
                                pcs.DirectionToAxisX = null;
                                pcs.DirectionToAxisY = null;
                                pcs.PointToAxisX = null;
                                pcs.PointToAxisY = null;
                                pcs.ClearSwitch();
                                pcs.Regenerate(true);
                                // Three SwitchAroundY calls in a row. The creation path below
                                // applies the same sequence, so a new LCS and a reused one end up
                                // in the same orientation.
                                pcs.SwitchAroundY();
                                pcs.SwitchAroundY();
                                pcs.SwitchAroundY();
                            }
                            break;
                        }
                }
            }
            else
            {
                // Stays null when the required points are missing, in which case no handle is
                // created and only Rebuild runs.
                PointsLCS lcscreated = null;
                if (this.favoriteLoader.RadiusMode == InsertMethod.freeCylindricalSurfaces)
                {
                    ModelPoint3D brende5 = this.editor.GetStartPoint();
                    if (brende5 != null)
                    {
                        // A start point owned by an LCS reuses that coordinate system. A plain LCS
                        // is converted with CreatePointsLcs; a PointsLCS is taken as is.
                        if ((brende5.Owner != null) && (brende5.Owner is LCS))
                        {
                            lcscreated = !(brende5.Owner is PointsLCS) ? global::App.Geometry.LcsHelpers.CreatePointsLcs(brende5.Owner as LCS) : (brende5.Owner as PointsLCS);
                        }
                        else
                        {
                            // Regenerated before the switches, so the rotations act on a computed
                            // system.
                            PointsLCS lcsbase = new PointsLCS (c) {
                                PointToOrigin = brende5
                            };
                            lcsbase.Regenerate(true);
                            lcscreated = lcsbase;
                            lcscreated.SwitchAroundY();
                            lcscreated.SwitchAroundY();
                            lcscreated.SwitchAroundY();
                        }
                    }
                }
                else if ((this.favoriteLoader.RadiusMode == InsertMethod.effectiveSurfaces) || (this.favoriteLoader.RadiusMode == InsertMethod.randomSurfaces))
                {
                    ModelPoint3D brende7 = this.editor.GetStartPoint();
                    ModelPoint3D brende8 = this.editor.GetEndPoint();
                    ModelPoint3D brende9 = this.editor.GetCenterPoint();
                    // Same point requirements as the existing-handle branch: start and end points
                    // always, a third point only for randomSurfaces.
                    if (((brende7 != null) && (brende8 != null)) && ((this.favoriteLoader.RadiusMode == InsertMethod.effectiveSurfaces) || (brende9 != null)))
                    {
                        if ((brende7.Owner != null) && (brende7.Owner is LCS))
                        {
                            lcscreated = !(brende7.Owner is PointsLCS) ? global::App.Geometry.LcsHelpers.CreatePointsLcs(brende7.Owner as LCS) : (brende7.Owner as PointsLCS);
                        }
                        else
                        {
                            // The main LCS only supplies the fallback Y direction when no third
                            // point is used.
                            LCS lcs = global::a.UnitScale.GetMainLcs(base.d());
                            PointsLCS pcs4 = new PointsLCS (c) {
                                PointToOrigin = brende7,
                                PointToAxisX = brende8
                            };
                            Direction dir = (brende8 - brende7).NormalizedVector();
                            if ((brende9 != null) && (this.favoriteLoader.RadiusMode == InsertMethod.randomSurfaces))
                            {
                                pcs4.PointToAxisY = brende9;
                            }
                            else
                            {
                                // Same parallel test as in the existing-handle branch, so the Y
                                // direction never coincides with the start-to-end axis.
                                pcs4.DirectionToAxisY = ((1.0 - Math.Abs(dir * lcs.Geometry.DirectionZ)) > 1E-05) ? lcs.Geometry.DirectionZ : lcs.Geometry.DirectionX;
                            }
                            pcs4.Regenerate(true);
                            lcscreated = pcs4;
                        }
                    }
                }
                if (lcscreated != null)
                {
                    // The LCS is set to transform relative to its parent and gets a named base
                    // transformation group before it is wrapped in the handle.
                    lcscreated.Transformations.SourceCSType = TransformationLCSType.Parent;
                    lcscreated.Transformations.AddBaseTransfGroup().Name = UiStrings.Mh();
                    lcscreated.Regenerate(false);
                    // From here on the existing-handle branch handles later calls. The parameter
                    // handler forwards placement parameter edits back into the editor.
                    this.Placement = new PlacementHandle(c, lcscreated);
                    this.Placement.AddParameterChangedHandler(new EventHandler<TFlex.Model.Parameter>(this.OnPlacementParameterChanged));
                    // After the fragment is requested, every object of the handle is registered
                    // through base.a, the same way OnInitialize registers the objects of an edited
                    // operation.
                    this.Placement.RequestFragment();
                    foreach (ModelObject obj6 in this.Placement.GetPlacementObjects())
                    {
                        base.a(obj6);
                    }
                }
            }
            // Runs in every branch, including when nothing was created, so the preview and
            // selection always reflect the latest picks.
            this.Rebuild();
        }

        /// <summary>
        /// Order matters: selection filters, then the change block, then the optional edit handle,
        /// then BeginPlacement. CreateEditor only attaches the transformation form and parameter
        /// handler when Placement already exists.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs c)
        {
            base.OnInitialize(c);
            this.RegisterSelectionFilters();
            // Opens the change block that the cancel keys roll back with CancelChanges and that a
            // commit in create mode reopens.
            base.d().BeginChanges(BentBeamChangeNames.e());
            if (this.sourceOperation != null)
            {
                // The edited operation is looked up as a const object. If none is found, Placement
                // stays null and editing proceeds like a new placement.
                Jb tolpoperation = global::G.FragmentHelper.ShapeProvider.FindConstObject(this.sourceOperation);
                if (tolpoperation != null)
                {
                    this.Placement = new PlacementHandle (tolpoperation);
                    foreach (ModelObject obj2 in this.Placement.GetPlacementObjects())
                    {
                        base.a(obj2);
                    }
                }
            }
            this.BeginPlacement();
        }

        /// <summary>
        /// In the Axis step the base result is re-checked against base.A; a TopolReference over an
        /// edge whose curve is a CircleCurve keeps the result true. Other steps pass the base
        /// result through.
        /// </summary>
        public override void OnSelect(SelectEventArgs c)
        {
            base.OnSelect(c);
            bool result = c.Result;
            if ((result && (this.favoriteLoader.Settings == PlacementStep.Axis)) && base.A(c))
            {
                ModelObject selected = c.Object;
                if (selected is TopolReference)
                {
                    ModelEdge topol = (selected as TopolReference).Topol as ModelEdge;
                    if ((topol != null) && (topol.Curve is CircleCurve))
                    {
                        result = true;
                    }
                }
            }
            c.Result = result;
        }

        /// <summary>
        /// Letter keys S, E, B and R jump straight to a step without validation. F, A, O and Z flip
        /// or rotate the placement. The numeric codes handle help, commit and cancel.
        /// </summary>
        protected override void OnCommandKey(My c)
        {
            if (c.a() == TFlex.Command.KeyCode.S)
            {
                this.favoriteLoader.Settings = PlacementStep.StartPoint;
                this.UpdateAutomenu();
            }
            else if (c.a() == TFlex.Command.KeyCode.E)
            {
                this.favoriteLoader.Settings = PlacementStep.EndPoint;
                this.UpdateAutomenu();
            }
            else if (c.a() == TFlex.Command.KeyCode.B)
            {
                this.favoriteLoader.Settings = PlacementStep.ThirdPoint;
                this.UpdateAutomenu();
            }
            else if (c.a() == TFlex.Command.KeyCode.R)
            {
                this.favoriteLoader.Settings = PlacementStep.ReferenceObject;
                this.UpdateAutomenu();
            }
            else if ((int)c.a() == 1009)
            {
                TFlex.Application.ShowHelp();
            }
            else if ((int)c.a() == 1014)
            {
                // Code 1014: the placement is built as final with BuildOperation(true) before the
                // handle is detached and dropped. The next pick therefore creates a fresh LCS
                // instead of rewiring the committed one.
                if (this.Placement != null)
                {
                    this.Placement.BuildOperation(true);
                }
                base.F();
                this.G();
                base.A(base.d());
                if (this.Placement != null)
                {
                    this.Placement.DetachParameterChanged();
                    this.Placement = null;
                }
                // The editor is disposed and the step reset, so a new session starts from
                // StartPoint with a new editor from BeginPlacement.
                this.editor.a();
                this.editor.Dispose();
                this.favoriteLoader.Settings = PlacementStep.StartPoint;
                // In edit mode the command leaves after the commit. Otherwise it restarts
                // placement and opens a new change block for the next operation.
                if (this.isEditMode)
                {
                    base.Command.GoToPrevState();
                }
                else
                {
                    this.UpdateAutomenu();
                    base.PropertiesWindow = null;
                    this.BeginPlacement();
                    base.d().BeginChanges(BentBeamChangeNames.e());
                }
            }
            else if (((int)c.a() == 1021) || ((int)c.a() == 10001))
            {
                if (this.favoriteLoader.Settings == PlacementStep.SelectOperation)
                {
                    this.favoriteLoader.Settings = this.previousStep;
                    base.A((int) this.favoriteLoader.Settings);
                    this.UpdateAutomenu();
                }
                else
                {
                    base.d().CancelChanges();
                    base.Command.GoToPrevState();
                }
            }
            else if (c.a() == TFlex.Command.KeyCode.F)
            {
                // Flipping changes the built geometry and the F button style, so both the automenu
                // and the placement are refreshed.
                this.isFlipped = !this.isFlipped;
                this.UpdateAutomenu();
                this.Rebuild();
            }
            else if (c.a() == TFlex.Command.KeyCode.A)
            {
                // The rotation keys do nothing until a placement exists.
                if (this.Placement != null)
                {
                    this.Placement.TurnAroundX();
                    this.Rebuild();
                }
            }
            else if (c.a() == TFlex.Command.KeyCode.O)
            {
                if (this.Placement != null)
                {
                    this.Placement.TurnAroundY();
                    this.Rebuild();
                }
            }
            else if ((c.a() == TFlex.Command.KeyCode.Z) && (this.Placement != null))
            {
                this.Placement.TurnAroundZ();
                this.Rebuild();
            }
        }

        /// <summary>
        /// Routes a click to the current step. The picked object is first turned into a reference
        /// in the right document, then validated by CheckPoints for point steps, stored in the
        /// editor, and followed by AdvanceStep and UpdatePlacement. The automenu is refreshed after
        /// every click.
        /// </summary>
        protected override void OnCursorClick(mA c)
        {
            if (this.favoriteLoader.Settings != PlacementStep.SelectOperation)
            {
                // Non-Object3D selections become null and fall through each step with no effect,
                // except Axis, which reads SelectedObject directly.
                Object3D selectedObject = ((CursorEventArgs) c.A()).SelectedObject as Object3D;
                AssemblyContextData3D assemblyContextData = Document3D.GetAssemblyContextData3D(c.A().Document);
                // When editing in an assembly context whose fragment differs from the assembly,
                // the pick is re-referenced into the assembly document. A TopolReference is
                // unwrapped to its topology first so the reference points at the geometry.
                if ((selectedObject != null) && (assemblyContextData != null) && (assemblyContextData.AssemblyDocument != assemblyContextData.FragmentDocument))
                {
                    selectedObject = !(selectedObject is TopolReference) ? selectedObject.CreateReference(assemblyContextData.AssemblyDocument) : (selectedObject as TopolReference).Topol.CreateReference(assemblyContextData.AssemblyDocument);
                }
                else if (selectedObject is TopolReference)
                {
                    // Outside an assembly context a TopolReference is still recreated in the
                    // click's own document.
                    selectedObject = (selectedObject as TopolReference).Topol.CreateReference(c.A().Document);
                }
                // Each point step calls CheckPoints with the candidate in its own slot and the
                // stored points in the others. For example, an EndPoint pick is checked as (stored
                // start, candidate, stored center).
                if (this.favoriteLoader.Settings == PlacementStep.StartPoint)
                {
                    FixMode mode = this.CheckPoints(PickedPoint.Get(selectedObject), this.editor.GetEndPoint(), this.editor.GetCenterPoint());
                    if (mode == FixMode.Unset)
                    {
                        this.editor.A(selectedObject);
                        this.AdvanceStep();
                        this.UpdatePlacement(c.A().Document);
                    }
                    else
                    {
                        // A rejected pick is only reported as a diagnostic; the step and stored
                        // points stay unchanged so the user can pick again.
                        base.d().Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, this.GetErrorMessage(mode)));
                    }
                }
                else if (this.favoriteLoader.Settings == PlacementStep.EndPoint)
                {
                    FixMode mode2 = this.CheckPoints(this.editor.GetStartPoint(), PickedPoint.Get(selectedObject), this.editor.GetCenterPoint());
                    if (mode2 == FixMode.Unset)
                    {
                        this.editor.B(selectedObject);
                        this.AdvanceStep();
                        this.UpdatePlacement(c.A().Document);
                    }
                    else
                    {
                        base.d().Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, this.GetErrorMessage(mode2)));
                    }
                }
                else if (this.favoriteLoader.Settings == PlacementStep.ThirdPoint)
                {
                    FixMode mode3 = this.CheckPoints(this.editor.GetStartPoint(), this.editor.GetEndPoint(), PickedPoint.Get(selectedObject));
                    if (mode3 == FixMode.Unset)
                    {
                        this.editor.C(selectedObject);
                        this.AdvanceStep();
                        this.UpdatePlacement(c.A().Document);
                    }
                    else
                    {
                        base.d().Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, this.GetErrorMessage(mode3)));
                    }
                }
                else if (this.favoriteLoader.Settings == PlacementStep.ReferenceObject)
                {
                    // A reference object is stored without any validation.
                    this.editor.D(selectedObject);
                    this.AdvanceStep();
                    this.UpdatePlacement(c.A().Document);
                }
                else if (this.favoriteLoader.Settings == PlacementStep.Axis)
                {
                    // Uses the raw selection, not the re-referenced object above, and only accepts
                    // a TopolReference.
                    TopolReference reference4 = ((CursorEventArgs) c.A()).SelectedObject as TopolReference;
                    if (reference4 != null)
                    {
                        this.editor.A(reference4.Topol.CreateReference(c.A().Document));
                        this.AdvanceStep();
                        this.UpdatePlacement(c.A().Document);
                    }
                }
            }
            else
            {
                // In SelectOperation only an Operation is taken; other objects are ignored and the
                // step does not change.
                TFlex.Model.Model3D.Operation selectedOperation = ((CursorEventArgs) c.A()).SelectedObject as TFlex.Model.Model3D.Operation;
                if (selectedOperation != null)
                {
                    base.TakePickedOperation(selectedOperation);
                }
            }
            this.UpdateAutomenu();
        }

        /// <summary>
        /// A model change is passed to the editor if one exists, and the step advances even when no
        /// editor exists.
        /// </summary>
        protected override void OnObjectChanged(ModelObject c, BendModel e)
        {
            if (this.editor != null)
            {
                this.editor.A(e);
            }
            this.AdvanceStep();
            this.UpdateAutomenu();
        }

        /// <summary>
        /// Keeps the editor's fields in step when a parameter is edited on the placement's own
        /// form.
        /// </summary>
        private void OnPlacementParameterChanged(object sender, TFlex.Model.Parameter args)
        {
            this.editor.a(args);
        }

        private void OnStateChanged(object sender, EventArgs args)
        {
            this.UpdateAutomenu();
        }

        /// <summary>
        /// Copies the current editor and loader state into the placement and builds a preview. The
        /// editor is flagged as updating meanwhile, and selection is refreshed at the end. With no
        /// placement, only the flag and selection steps run.
        /// </summary>
        private void Rebuild()
        {
            this.editor.SetUpdating(true);
            if (this.Placement != null)
            {
                this.Placement.RefreshLcsBindings();
                // The profile size is re-read from modelQuery on every rebuild, so modelQuery must
                // exist whenever Placement does.
                this.favoriteLoader.CurrentState.SetSize(this.modelQuery.GetProfileSize(this.favoriteLoader.CurrentModel));
                this.CalculateRadius(this.editor.GetParameter(), this.editor.GetStartPoint(), this.editor.GetEndPoint());
                this.Placement.SetProfile(this.favoriteLoader.CurrentState);
                BaseDirection direction = this.editor.GetBaseDirection();
                // Each method feeds a different set of inputs. freeCylindricalSurfaces and
                // effectiveSurfaces take the radius from a model object or the active parameter;
                // randomSurfaces derives it from three points and reads it back after the build.
                if (this.favoriteLoader.RadiusMode == InsertMethod.freeCylindricalSurfaces)
                {
                    this.Placement.SetInsertMethod(InsertMethod.freeCylindricalSurfaces);
                    ModelObject modelObject = this.editor.GetModelObject();
                    if (modelObject != null)
                    {
                        this.Placement.SetRadiusSource(modelObject);
                    }
                    else
                    {
                        this.Placement.SetRadius(this.editor.GetActiveParameter());
                    }
                    // In this mode the open angle comes from the editor's secondary parameter
                    // instead of being read back from the placement.
                    this.Placement.SetOpenAngle(this.editor.GetSecondaryParameter());
                    this.Placement.SetRotation(this.editor.GetParameter());
                    this.Placement.SetInsertType(this.favoriteLoader.InsertType);
                    this.Placement.SetFlipped(this.isFlipped);
                    if (direction != null)
                    {
                        this.Placement.SetDirection(direction);
                    }
                    // Built as a preview (false), then changes are applied. The transformation
                    // form is appended to the properties window once and only updated on later
                    // rebuilds.
                    this.Placement.BuildOperation(false);
                    base.d().ApplyChanges(true);
                    if (!this.Placement.HasTransformationForm())
                    {
                        Object3dTransformationForm crea = this.Placement.GetTransformationForm();
                        PropertiesWindow propertiesWindow = base.PropertiesWindow;
                        crea.Caption = UiStrings.dg();
                        propertiesWindow.AppendBaseForm(crea);
                        base.PropertiesWindow = propertiesWindow;
                    }
                    else
                    {
                        this.Placement.UpdateTransformationForm();
                    }
                }
                else if (this.favoriteLoader.RadiusMode == InsertMethod.effectiveSurfaces)
                {
                    this.Placement.SetInsertMethod(InsertMethod.effectiveSurfaces);
                    ModelObject modelObject = this.editor.GetModelObject();
                    if (modelObject != null)
                    {
                        this.Placement.SetRadiusSource(modelObject);
                    }
                    else
                    {
                        this.Placement.SetRadius(this.editor.GetActiveParameter());
                    }
                    this.Placement.SetStartPoint(this.editor.GetStartPoint());
                    this.Placement.SetSecondPoint(this.editor.GetEndPoint());
                    this.Placement.SetRotation(this.editor.GetParameter());
                    this.Placement.SetInsertType(this.favoriteLoader.InsertType);
                    this.Placement.SetFlipped(this.isFlipped);
                    if (direction != null)
                    {
                        this.Placement.SetDirection(direction);
                    }
                    this.Placement.BuildOperation(false);
                    // After the build, the open angle the placement computed is pushed back into
                    // the editor.
                    TFlex.Model.Parameter openParameter = this.Placement.GetOpenAngle();
                    if (openParameter != null)
                    {
                        this.editor.a(openParameter);
                    }
                    base.d().ApplyChanges(true);
                    if (!this.Placement.HasTransformationForm())
                    {
                        Object3dTransformationForm crea = this.Placement.GetTransformationForm();
                        PropertiesWindow propertiesWindow = base.PropertiesWindow;
                        crea.Caption = UiStrings.dg();
                        propertiesWindow.AppendBaseForm(crea);
                        base.PropertiesWindow = propertiesWindow;
                    }
                    else
                    {
                        this.Placement.UpdateTransformationForm();
                    }
                }
                else if (this.favoriteLoader.RadiusMode == InsertMethod.randomSurfaces)
                {
                    this.Placement.SetInsertMethod(InsertMethod.randomSurfaces);
                    this.Placement.SetStartPoint(this.editor.GetStartPoint());
                    this.Placement.SetSecondPoint(this.editor.GetEndPoint());
                    this.Placement.SetThirdPoint(this.editor.GetCenterPoint());
                    this.Placement.SetInsertType(this.favoriteLoader.InsertType);
                    this.Placement.SetRotation(this.editor.GetParameter());
                    this.Placement.SetFlipped(this.isFlipped);
                    if (direction != null)
                    {
                        this.Placement.SetDirection(direction);
                    }
                    this.Placement.BuildOperation(false);
                    // The radius source can be a Parameter, a Variable wrapped in a new Parameter,
                    // or a model object; any other value leaves the editor unchanged.
                    object radiusSource = this.Placement.GetRadiusSource();
                    if (radiusSource is TFlex.Model.Parameter)
                    {
                        this.editor.A(radiusSource as TFlex.Model.Parameter);
                    }
                    else if (radiusSource is Variable)
                    {
                        this.editor.A(new TFlex.Model.Parameter(radiusSource as Variable));
                    }
                    else if (radiusSource is ModelObject)
                    {
                        this.editor.E(radiusSource as ModelObject);
                    }
                    TFlex.Model.Parameter openParameter = this.Placement.GetOpenAngle();
                    if (openParameter != null)
                    {
                        this.editor.a(openParameter);
                    }
                    base.d().ApplyChanges(true);
                    if (!this.Placement.HasTransformationForm())
                    {
                        Object3dTransformationForm crea = this.Placement.GetTransformationForm();
                        PropertiesWindow propertiesWindow = base.PropertiesWindow;
                        crea.Caption = UiStrings.dg();
                        propertiesWindow.AppendBaseForm(crea);
                        base.PropertiesWindow = propertiesWindow;
                    }
                    else
                    {
                        this.Placement.UpdateTransformationForm();
                    }
                }
            }
            // Cleared before SelectSources, so selection changes are not made while the editor is
            // flagged as updating.
            this.editor.SetUpdating(false);
            this.SelectSources(base.d());
        }

        /// <summary>
        /// Replaces the document selection with the owners of the stored start, end and center
        /// points and of the base plane. Null points or owners are skipped, and an owner shared by
        /// several points is added once per point.
        /// </summary>
        private void SelectSources(TFlex.Model.Document document)
        {
            List<ModelObject> source = new List<ModelObject>();
            ModelPoint3D brende = this.editor.GetStartPoint();
            ModelPoint3D brende2 = this.editor.GetEndPoint();
            ModelPoint3D brende3 = this.editor.GetCenterPoint();
            ModelPlane brende4 = this.editor.GetBasePlane();
            if ((brende != null) && (brende.Owner != null))
            {
                source.Add(brende.Owner);
            }
            if ((brende2 != null) && (brende2.Owner != null))
            {
                source.Add(brende2.Owner);
            }
            if ((brende3 != null) && (brende3.Owner != null))
            {
                source.Add(brende3.Owner);
            }
            if ((brende4 != null) && (brende4.Owner != null))
            {
                source.Add(brende4.Owner);
            }
            document.Selection.DeselectAll();
            source.ForEach(item => document.Selection.Select(item));
        }

        /// <summary>
        /// Starts a placement session: new editor, new model query for the current model, profile
        /// size from that query, editor reload, buttons, initial radius and selection. CreateEditor
        /// must come first because the later steps use the editor.
        /// </summary>
        private void BeginPlacement()
        {
            this.CreateEditor();
            this.modelQuery = BZe.A<ModelQuery>(StringTable.Resource12(), new cp[] { new Bootstrap.TypedConstructorArgument<BendModel>(this.favoriteLoader.CurrentModel) });
            this.favoriteLoader.CurrentState.SetSize(this.modelQuery.GetProfileSize(this.favoriteLoader.CurrentModel));
            this.editor.Reload();
            this.UpdateAutomenu();
            this.CalculateRadius(this.editor.GetParameter(), this.editor.GetStartPoint(), this.editor.GetEndPoint());
            this.SelectSources(base.d());
        }

        /// <summary>
        /// Subscribes every editor event to this command and shows the editor in the properties
        /// window. With an existing placement, the placement's transformation form is appended and
        /// its parameter edits are wired back, as in the creation path of UpdatePlacement.
        /// </summary>
        private void CreateEditor()
        {
            this.editor = new BendedMetalFavoriteEditor(base.d(), this.favoriteLoader, this.BZe);
            this.editor.A(new EventHandler<InsertMethod>(this.OnInsertMethodChanged));
            this.editor.A(new EventHandler<FixPointKind>(this.OnFixPointKindChanged));
            this.editor.A(new EventHandler<PointPickedArgs>(this.OnPointPicked));
            this.editor.A(new EventHandler<ParameterPointEventArgs>(this.OnParameterPointChanged));
            this.editor.C(new EventHandler(this.OnStateChanged));
            this.editor.Refreshed += new EventHandler(this.OnRefreshed);
            this.editor.A(new EventHandler<bool>(this.OnToggleChanged));
            this.editor.A(new EventHandler<TFlex.Model.Parameter>(this.OnFirstParameterChanged));
            this.editor.B(new EventHandler<TFlex.Model.Parameter>(this.OnSecondParameterChanged));
            this.editor.C(new EventHandler<TFlex.Model.Parameter>(this.OnThirdParameterChanged));
            this.editor.D(new EventHandler(this.OnPickOperationRequested));
            this.editor.ModelPointChanged += new EventHandler<PointMovedArgs>(this.OnModelPointChanged);
            base.PropertiesWindow = this.editor;
            if (this.Placement != null)
            {
                this.Placement.AddParameterChangedHandler(new EventHandler<TFlex.Model.Parameter>(this.OnPlacementParameterChanged));
                Object3dTransformationForm crea = this.Placement.GetTransformationForm();
                crea.Caption = UiStrings.dg();
                PropertiesWindow propertiesWindow = base.PropertiesWindow;
                propertiesWindow.AppendBaseForm(crea);
                base.PropertiesWindow = propertiesWindow;
            }
        }

        /// <summary>
        /// Registers the pickable object types per group: groups 0 to 2 take points and
        /// trajectories (group 0 also line segments), group 3 faces and edges, group 5 axes, and
        /// group 4 an object type named by a resource string.
        /// </summary>
        private void RegisterSelectionFilters()
        {
            base.A(0, ObjectType.Point, UiStrings.GV(), true);
            base.A(0, ObjectType.Trajectory, UiStrings.QP(), true);
            base.A(0, ObjectType.LineSegment, UiStrings.GZ(), true);
            base.A(1, ObjectType.Point, UiStrings.GV(), true);
            base.A(1, ObjectType.Trajectory, UiStrings.QP(), true);
            base.A(2, ObjectType.Point, UiStrings.GV(), true);
            base.A(2, ObjectType.Trajectory, UiStrings.QP(), true);
            base.A(3, ObjectType.Face, UiStrings.QX(), true);
            base.A(3, ObjectType.Edge, UiStrings.KY(), true);
            base.A(5, ObjectType.Axis, UiStrings.bg(), true);
            base.A(4, StringTable.Resource13(), UiStrings.iH(), true);
        }

        /// <summary>
        /// Shows one message for the current step in both the command and prompt fields. Axis and
        /// SelectOperation keep the default resource string.
        /// </summary>
        private void UpdateStatusBar()
        {
            string message = StringTable.Resource3();
            switch (this.favoriteLoader.Settings)
            {
                case PlacementStep.StartPoint:
                    message = UiStrings.iW();
                    break;

                case PlacementStep.EndPoint:
                    message = UiStrings.iv();
                    break;

                case PlacementStep.ThirdPoint:
                    message = UiStrings.iV();
                    break;

                case PlacementStep.ReferenceObject:
                    message = UiStrings.iw();
                    break;
            }
            TFlex.Application.ActiveMainWindow.StatusBar.Command = message;
            TFlex.Application.ActiveMainWindow.StatusBar.Prompt = message;
        }

        /// <summary>
        /// Rebuilds the button bar from the method and step. Step buttons start in the vkl style,
        /// the active method switches its own step buttons to normal, and the current step's button
        /// is pressed. The buttons are created with hotkeys S, E, B, R, F, A, O and Z, the same
        /// codes OnCommandKey reacts to.
        /// </summary>
        private void UpdateAutomenu()
        {
            Button.Style normal = Button.Style.normal;
            InsertMethod gd = this.favoriteLoader.RadiusMode;
            Button.Style style = Button.Style.vkl;
            Button.Style style3 = Button.Style.vkl;
            Button.Style style4 = Button.Style.vkl;
            Button.Style style5 = Button.Style.vkl;
            Button.Style style6 = this.isFlipped ? Button.Style.pressed : Button.Style.normal;
            // Without a placement, the OK and flip buttons are put in the vkl style as well.
            if (this.Placement == null)
            {
                style6 = Button.Style.vkl;
                normal = Button.Style.vkl;
            }
            switch (gd)
            {
                case InsertMethod.randomSurfaces:
                    style = Button.Style.normal;
                    style3 = Button.Style.normal;
                    style4 = Button.Style.normal;
                    // randomSurfaces also sets the flip button to vkl, although Rebuild still
                    // passes isFlipped in that mode.
                    style6 = Button.Style.vkl;
                    break;

                case InsertMethod.effectiveSurfaces:
                    style = Button.Style.normal;
                    style3 = Button.Style.normal;
                    style5 = Button.Style.normal;
                    break;

                case InsertMethod.freeCylindricalSurfaces:
                    style = Button.Style.normal;
                    style5 = Button.Style.normal;
                    break;
            }
            switch (this.favoriteLoader.Settings)
            {
                case PlacementStep.StartPoint:
                    style = Button.Style.pressed;
                    break;

                case PlacementStep.EndPoint:
                    style3 = Button.Style.pressed;
                    break;

                case PlacementStep.ThirdPoint:
                    style4 = Button.Style.pressed;
                    break;

                case PlacementStep.ReferenceObject:
                    style5 = Button.Style.pressed;
                    break;
            }
            DefaultButton item = new DefaultButton(DefaultButton.Kind.OK, normal);
            DefaultButton button2 = new DefaultButton(DefaultButton.Kind.Cancel);
            CustomButton button3 = new CustomButton(ButtonIds.bcT, TFlex.Command.KeyCode.S, UiStrings.aV(), style);
            CustomButton button4 = new CustomButton(ButtonIds.bct, TFlex.Command.KeyCode.E, UiStrings.aR(), style3);
            CustomButton button5 = new CustomButton(ButtonIds.bcU, TFlex.Command.KeyCode.B, UiStrings.aU(), style4);
            CustomButton button6 = new CustomButton(ButtonIds.bcV, TFlex.Command.KeyCode.A, UiStrings.@as(), Button.Style.normal);
            CustomButton button7 = new CustomButton(ButtonIds.bcv, TFlex.Command.KeyCode.O, UiStrings.aT(), Button.Style.normal);
            CustomButton button8 = new CustomButton(ButtonIds.bcW, TFlex.Command.KeyCode.Z, UiStrings.at(), Button.Style.normal);
            CustomButton button9 = new CustomButton(ButtonIds.bcz, TFlex.Command.KeyCode.R, UiStrings.aS(), style5);
            CustomButton button10 = new CustomButton(ButtonIds.bDA, TFlex.Command.KeyCode.F, UiStrings.aq(), style6);
            // SelectOperation shows only the cancel button; every other step shows the full set,
            // with the rotation buttons always normal.
            if (this.favoriteLoader.Settings == PlacementStep.SelectOperation)
            {
                this.Automenu = new Automenu(new Button[] { button2 });
            }
            else
            {
                this.Automenu = new Automenu(new Button[] { item, button3, button4, button5, button9, button10, button6, button7, button8, button2 });
            }
            base.Command.Automenu = this.Automenu;
            this.UpdateStatusBar();
            // Ends by calling editor.ClearSelection, so an editor must exist whenever this runs.
            base.A((int) this.favoriteLoader.Settings);
            this.editor.ClearSelection();
        }

        /// <summary>
        /// Diagnostics are cleared first. Disposal runs only when an editor was created; the
        /// placement is disposed in finally, so it is released even if disposing the editor or
        /// query throws.
        /// </summary>
        public override void OnExit(ExitEventArgs c)
        {
            base.d().Diagnostics.RemoveAll();
            if (this.editor != null)
            {
                try
                {
                    this.editor.Dispose();
                    this.modelQuery.Dispose();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (this.Placement != null)
                    {
                        this.Placement.Dispose();
                    }
                }
            }
            base.OnExit(c);
        }
    }
}
