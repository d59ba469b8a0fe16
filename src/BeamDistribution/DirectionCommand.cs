/*
 * Builds an interactive T-FLEX command that lays fragments out along a direction: the user picks
 * source geometry (paths, nodes, edges or loops), an axis mode and a target mode, and the command
 * previews the layout as beam and point decorations and writes fragments to the document on Enter.
 * Keys and automenu buttons change the step and mode fields. OnObjectPicked routes each pick by
 * step to PickItem, PickTarget, PickPlane or the operation lookup, and these feed objects into the
 * property panel editor. UpdatePreview is the central refresh: it rebuilds the direction operation
 * from the editor's lists when a pick flagged it, pushes direction, mirroring and normal into the
 * DistributionParameters, recalculates and redraws the decorations. Init_CommandParams and
 * Init_CommandRemoveOperations read the editor, so they run only after OnInitialize has built it.
 * DropState disposes the editor and ends the command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using a;
using App.Resources;
using c;
using D;
using E;
using e;
using G;
using H;
using I;
using J;
using j;
using K;
using M;
using m;
using N;
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Model3D.Visual.Manipulators;
using i;
using ResourceStrings = App.Resources.ResourceStrings;

namespace BeamDistribution
{
    internal class DirectionCommand : App.Commands.SelectionCommand
    {
        /// <summary>
        /// Each icon field registers its automenu icon once per type, under a GUID parsed from a
        /// resource string. The returned int is the handle passed to CustomButton in
        /// Init_CommandParams. IconEdges and IconNodes are also reused for buttons in the axis and
        /// target groups.
        /// </summary>
        private static readonly int IconEdges =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString36()),
            IconLoader.A(Icons.W()));

        private static readonly int IconPaths =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString37()),
            IconLoader.A(Icons.v()));

        private static readonly int IconNodes =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString38()),
            IconLoader.A(Icons.x()));

        private static readonly int IconLoops =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString39()),
            IconLoader.A(Icons.X()));

        private static readonly int IconOffset =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString40()),
            IconLoader.A(Icons.av()));

        private static readonly int IconNormal =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString41()),
            IconLoader.A(Icons.bE()));

        private static readonly int IconTangent =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString42()),
            IconLoader.A(Icons.bh()));

        private static readonly int IconOrigin =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString43()),
            IconLoader.A(Icons.BZ()));

        /// <summary>
        /// IconReflectOff and IconReflectOn are chosen between by isReflected when the reflect
        /// button is built.
        /// </summary>
        private static readonly int IconReflectOff =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString44()),
            IconLoader.A(Icons.y()));

        private static readonly int IconReflectOn =
          CustomCommand.RegisterAutomenuIcon(
            Guid.Parse(ResourceStrings.GetString45()),
            IconLoader.A(Icons.Z()));

        /// <summary>
        ///    Параметры распределения
        /// </summary>
        private DistributionParameters parameters;

        /// <summary>
        ///    Текущее состояние плагина
        /// </summary>
        private RecordType currentStep;

        /// <summary>
        ///    Предыдущее состояние плагина
        /// </summary>
        private RecordType previousStep;

        /// <summary>
        ///    Режим выбора объектов
        /// </summary>
        private ItemKind itemKind;

        /// <summary>
        ///    Режим задания оси
        /// </summary>
        private ResultCode axisMode;

        /// <summary>
        ///    Режим получения системы координат
        /// </summary>
        private ItemState targetMode;

        /// <summary>
        ///    Менеджер декораций 
        /// </summary>
        private DecorationManager decorationManager;

        /// <summary>
        /// Holds the operation that turns the picked geometry into a direction. UpdatePreview
        /// replaces it while IsActiveCollectorPropertiesFromModel is set and hands it to
        /// parameters.SetOperation. OnSelect reads it to test whether an edge can be added.
        /// </summary>
        private IDirectionOperation directionOperation;

        /// <summary>
        /// Created by the first UpdateManipulators call and reused afterwards; OnExit only hides
        /// it.
        /// </summary>
        private RotationManipulator rotationManipulator;

        /// <summary>
        /// Raised by the pick branches in PickItem and by OnMirrorChanged. UpdatePreview rebuilds
        /// directionOperation from the editor's lists only while this is true and then clears it,
        /// so other refreshes keep the existing operation.
        /// </summary>
        private bool IsActiveCollectorPropertiesFromModel;

        /// <summary>
        /// Resolved in the constructor and read only in OnOperationResult, where it is passed to
        /// ModelConverter.GetBeam.
        /// </summary>
        private readonly Profiles.IRecordRepository documentService;

        /// <summary>
        ///    Регистратор логов
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        ///    Панель свойств
        /// </summary>
        private BeamLinearDistributionEditor editor;

        /// <summary>
        ///    ТРЕБУЕТСЯ ПЕРЕРАСЧЕТ ОПЕРАЦИИ
        /// </summary>
        private bool needsRecalculation = true;

        /// <summary>
        ///    НУЖНО ОБНОВИТЬ СИСТЕМУ СВОЙСТВ ОПЕРАЦИИ
        /// </summary>
        private bool needsPropertiesUpdate = true;

        /// <summary>
        /// Fallback direction sent to parameters.SetDirection before the editor's own direction,
        /// which replaces it when not null. It starts as the Z axis and is rewritten by
        /// SetRotationDirection or by a planar loop's normal.
        /// </summary>
        private Direction DirectionStockRotation = new Direction(0, 0, 1);

        /// <summary>
        /// Starts true. T toggles it, UpdatePreview passes it to SetMirrored, and
        /// Init_CommandParams picks the On or Off reflect icon from it.
        /// </summary>
        private bool isReflected = true;

        /// <summary>
        /// Resolves the document service and logger, starts in the Idle step with Paths picking,
        /// Normal axis and Origin target, and shows the matching prompt. The editor and parameters
        /// are created later, in OnInitialize; UpdatePrompt does not touch them, unlike the menu
        /// and preview builders.
        /// </summary>
        public DirectionCommand(App.Commands.MainPlugin context, Guid pageId, Bootstrap.IResolver options)
          : base(context, pageId, options)
        {
            currentStep = RecordType.Idle;
            previousStep = RecordType.Idle;
            itemKind = ItemKind.Paths;
            axisMode = ResultCode.Normal;
            targetMode = ItemState.Origin;
            documentService = options.Resolve<Profiles.IRecordRepository>();
            logger = options.Resolve<ILogger>();
            UpdatePrompt();
        }

        #region Название плагина

        public override string GetName()
        {
            return ResourceStrings.GetString25();
        }

        #endregion

        #region Обработчики команды

        /// <summary>
        /// Order matters here. Parameters must exist before Init_pluginParams, because the editor
        /// is built on them and subscribes to their events. The editor must exist before
        /// Init_CommandParams reads its selection lists. The decoration manager is fetched last;
        /// UpdatePreview needs it but is not called here.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            parameters = new DistributionParameters(ModelFactory.A(GetDocument()));
            Init_pluginParams();
            Init_CommandParams();
            Init_CommandRemoveOperations();
            decorationManager = DecorationManager.GetManager(GetDocument());
        }

        /// <summary>
        /// Each key changes the step, a mode field or the mirroring flag, and then the common tail
        /// rebuilds the menu, filters, preview, manipulator and prompt. For example, pressing G
        /// sets AxisPick with Offset, so the Offset button is drawn checked and the Offset axis
        /// prompt is shown.
        /// </summary>
        public override void OnKeyPressed(KeyEventArgs e)
        {
            base.OnKeyPressed(e);

            // Set only by Escape or Return outside OperationSelect. It makes the method leave
            // before the rebuild, because DropState has disposed and nulled the editor that the
            // rebuild reads.
            bool isDropped = false;

            switch (e.Code)
            {
                case KeyCode.A:
                    currentStep = RecordType.AxisPick;
                    axisMode = ResultCode.Tangent;
                    break;

                case KeyCode.C:
                    currentStep = RecordType.TargetPick;
                    targetMode = ItemState.Origin;
                    break;

                case KeyCode.E:
                    currentStep = RecordType.Idle;
                    itemKind = ItemKind.Edges;
                    break;

                case KeyCode.G:
                    currentStep = RecordType.AxisPick;
                    axisMode = ResultCode.Offset;
                    break;

                case KeyCode.K:
                    currentStep = RecordType.Idle;
                    itemKind = ItemKind.Nodes;
                    break;

                // Plane picking is entered only when a parameter set exists, because PickPlane
                // writes the plane into it; without one the step stays as it was.
                case KeyCode.L:
                    if (parameters != null)
                    {
                        currentStep = RecordType.PlanePick;
                    }
                    break;

                case KeyCode.N:
                    currentStep = RecordType.TargetPick;
                    targetMode = ItemState.Vertex;
                    break;

                case KeyCode.O:
                    currentStep = RecordType.TargetPick;
                    targetMode = ItemState.Edge;
                    break;

                case KeyCode.P:
                    currentStep = RecordType.Idle;
                    itemKind = ItemKind.Paths;
                    break;

                case KeyCode.R:
                    currentStep = RecordType.AxisPick;
                    axisMode = ResultCode.Normal;
                    break;

                case KeyCode.S:
                    currentStep = RecordType.Idle;
                    itemKind = ItemKind.Loops;
                    break;

                // Toggles mirroring without changing the step. The new value reaches parameters
                // through the UpdatePreview call in the tail.
                case KeyCode.T:
                    isReflected = !isReflected;
                    break;

                case KeyCode.Z:
                    currentStep = RecordType.AxisPick;
                    axisMode = ResultCode.Free;
                    break;

                case KeyCode.F1:
                    TFlex.Application.ShowHelp();
                    break;

                // Commits the current distribution as one document change. Every fragment produced
                // by parameters is regenerated and registered, the changes are applied and closed,
                // and stale file links are refreshed. Nothing happens when parameters is null.
                case KeyCode.ENTER:
                    if (parameters != null)
                    {
                        GetDocument().BeginChanges(Prompts.Ib());
                        foreach (Fragment3D fragment in parameters.CreateFragments(GetDocument()))
                        {
                            fragment.Regenerate(true);
                            FragmentRegistry.Register(fragment);
                        }
                        GetDocument().ApplyChanges(true);
                        GetDocument().EndChanges();
                        GetDocument().FileLinks.RefreshNonActual();
                        // After a commit, a fresh parameter set is created, so the next row starts
                        // empty instead of editing the one just written; the panel is rebuilt on the
                        // fresh set.
                        parameters = new DistributionParameters(ModelFactory.A(GetDocument()));
                        // The old panel is disposed and a new one is built on the fresh
                        // parameters. The Undo, Redo, EndEdit and BeginEdit calls that follow run
                        // on that new editor, before the tail refreshes the menu and preview.
                        editor.Dispose();
                        Init_pluginParams();
                        editor.ClearPreviewObjects();
                        editor.Undo();
                        editor.Redo();
                        editor.EndEdit();
                        editor.BeginEdit();
                    }
                    break;

                // Escape and Return behave alike. Outside OperationSelect they end the command via
                // DropState. Inside it they return to the step saved by OnPickOperation and
                // restore its filters and menu.
                case KeyCode.ESCAPE:
                case KeyCode.RETURN:
                    if (currentStep != RecordType.OperationSelect)
                    {
                        DropState();
                        isDropped = true;
                    }
                    else
                    {
                        currentStep = previousStep;
                        this.Init_CommandRemoveOperations();
                        this.Init_CommandParams();
                    }
                    break;

                default:
                    break;
            }

            if (isDropped)
            {
                DropState();
                return;
            }

            //обновим параметры
            this.Init_CommandParams();
            this.Init_CommandRemoveOperations();
            this.UpdatePreview();
            this.UpdateManipulators();
            UpdatePrompt();
        }

        /// <summary>
        /// Decides through e.Result whether the object under the cursor may be picked. The result
        /// starts false, so an event that carries no object at all is rejected.
        /// </summary>
        public override void OnSelect(SelectEventArgs e)
        {
            base.OnSelect(e);
            var result = false;

            // In OperationSelect only operations are considered. Of those, only the ones whose
            // status from OperationHelper.A is SandwichPanels, Coating, LinearRodsArray or Beam
            // are accepted; every other object is rejected.
            if (currentStep == RecordType.OperationSelect)
            {
                var obj = e.Object;
                if (obj is Operation selectedOperation)
                {
                    Operation operation = null;
                    OperationStatus kind = OperationHelper.A(selectedOperation, ref operation, true);
                    if (kind == OperationStatus.SandwichPanels ||
                        kind == OperationStatus.Coating ||
                        kind == OperationStatus.LinearRodsArray ||
                        kind == OperationStatus.Beam)
                    {
                        result = true;
                    }
                }
            }
            else
            {
                // The base selectability check is applied to the first non-null of Object,
                // SelectedObject and OwnerObject, and that object is kept in o for the extra
                // checks below.
                ModelObject o = null;
                if (e.Object != null)
                {
                    result = base.IsObjectSelectable(e);
                    o = e.Object;
                }
                else if (e.SelectedObject != null)
                {
                    result = base.IsObjectSelectable(e);
                    o = e.SelectedObject;
                }
                else if (e.OwnerObject != null)
                {
                    result = base.IsObjectSelectable(e);
                    o = e.OwnerObject;
                }

                // While picking edges with an EdgeOperation already built, an edge passes only if
                // that operation's CanAdd accepts a sample made from the edge and the point under
                // the cursor. Before the first edge preview there is no EdgeOperation, so the base
                // result stands.
                if (currentStep == RecordType.Idle)
                {
                    if (result &&
                        editor.GetSpacing == SelectionKind.Edges &&
                        directionOperation is EdgeOperation edgeOperation &&
                        o is TopolReference topolReference)
                    {
                        var edge = topolReference.Topol.CreateReference().Topol as BaseEdge;
                        if (edge != null)
                        {
                            //точка куда было произведено нажатие
                            var point = PointResolver.GetPickedPoint(GetDocument(), edge, e.X.ToInt32(), e.Y.ToInt32());
                            result = edgeOperation.CanAdd(new EdgeOperation.EdgeSample(edge, point));
                        }
                    }
                }
                else if (currentStep == RecordType.TargetPick && result && targetMode == ItemState.Edge)
                {
                    var edge = (o as TopolReference)?.Topol.CreateReference().Topol as ModelEdge;
                    if (((ModelTopol)edge) != null)
                    {
                        result = edge.Curve is BaseLineCurve;
                    }
                }
            }

            e.Result = result;
        }

        /// <summary>
        /// Clears decorations, hides the manipulator and releases the status bar before DropState,
        /// which cancels any open document change and disposes the editor. The null checks cover an
        /// exit that comes before OnInitialize or before the first manipulator update.
        /// </summary>
        public override void OnExit(ExitEventArgs e)
        {
            if (decorationManager != null)
            {
                decorationManager.RemoveAllDecorations();
            }

            if (rotationManipulator != null)
            {
                rotationManipulator.Visible = false;
            }

            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();

            DropState();

            base.OnExit(e);
        }

        #endregion

        #region Вспомогательные процедуры

        /// <summary>
        ///    Создает панель свойств операции.
        /// </summary>
        private void Init_pluginParams()
        {
            // Builds the property panel on the current parameters and wires its events to the
            // handlers in the panel events region. It runs again after each Enter commit, on the
            // new parameter set.
            editor = new BeamLinearDistributionEditor(services, parameters)
            {
                Caption = CaptionProvider.Q()
            };
            editor.ItemSelected += new EventHandler<ItemSelectedArgs>(OnItemSelected);
            editor.SelectionStateChanged += new EventHandler<bool>(OnMirrorChanged);
            editor.ObjectCommitted += new EventHandler<CommitArgs>(OnCommitted);
            editor.DirectionChanged += new EventHandler<BaseDirection>(OnDirectionChanged);
            editor.ProfileChanged += new EventHandler<DataRefreshArgs>(OnDataRefresh);
            editor.OffsetChanged += new EventHandler<BaseDirection>(OnAxisDirectionChanged);
            editor.ContourTraceChanged += new EventHandler<BaseDirection>(OnAppliedDirectionChanged);
            editor.ParameterChanged += new EventHandler<TFlex.Model.Parameter>(OnParameterChanged);
            editor.Committed += new EventHandler(OnEditorChanged);
            editor.Applied += new EventHandler(OnEditorApplied);
            editor.AxisChanged += new EventHandler(OnPickOperation);
            // The two parameter callbacks go to OnParametersChanged and OnParametersRecalculate,
            // and both of these skip the redraw while the editor is updating.
            parameters.f().A(new EventHandler(OnParametersChanged));
            parameters.f().B(new EventHandler(OnParametersRecalculate));
            PropertiesWindow = editor;
        }

        /// <summary>
        ///    Выводит подсказку в строку состояния.
        /// </summary>
        private void UpdatePrompt()
        {
            // Progress is unlocked before the prompt is written and locked again afterwards. Steps
            // other than Idle, TargetPick and AxisPick, and unmatched modes, leave the previous
            // prompt text in place.
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            if (currentStep == RecordType.Idle)
            {
                switch (itemKind)
                {
                    case ItemKind.Edges:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.JN();
                        break;
                    case ItemKind.Paths:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.Jt();
                        break;
                    case ItemKind.Nodes:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.Jw();
                        break;
                    case ItemKind.Loops:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.JR();
                        break;
                }
            }
            else if (currentStep == RecordType.TargetPick)
            {
                switch (targetMode)
                {
                    case ItemState.Origin:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.Js();
                        break;
                    case ItemState.Edge:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.Jl();
                        break;
                    case ItemState.Vertex:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.JO();
                        break;
                    case ItemState.Target:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.Jy();
                        break;
                }
            }
            else if (currentStep == RecordType.AxisPick)
            {
                switch (axisMode)
                {
                    case ResultCode.Normal:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.Jj();
                        break;
                    case ResultCode.Tangent:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.jb();
                        break;
                    case ResultCode.Offset:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.JK();
                        break;
                    case ResultCode.Free:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Prompts.JM();
                        break;
                }
            }
            TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
        }

        /// <summary>
        ///    Инициализация реактивного меню операции.
        /// </summary>
        private void Init_CommandParams()
        {
            // Every button starts Normal, and only the buttons of the group that belongs to the
            // current step become Checked below. A mode chosen in another step therefore reaches
            // its group only through the group's index.
            var acceptStyle = Button.Style.Normal;
            var cancelStyle = Button.Style.Normal;
            var edgesStyle = Button.Style.Normal;
            var pathsStyle = Button.Style.Normal;
            var nodesStyle = Button.Style.Normal;
            var loopsStyle = Button.Style.Normal;
            var normalStyle = Button.Style.Normal;
            var tangentStyle = Button.Style.Normal;
            var offsetStyle = Button.Style.Normal;
            var freeStyle = Button.Style.Normal;
            var originStyle = Button.Style.Normal;
            var edgeStyle = Button.Style.Normal;
            var vertexStyle = Button.Style.Normal;
            var kindIndex = 0;
            var axisIndex = 0;
            var targetIndex = 0;

            // Accept is disabled while no parameters exist, or while the editor's source, target,
            // path and reference lists are all null or empty. One picked object in any of the four
            // lists enables it.
            if (parameters == null ||
              ((editor.SourceObjects == null || editor.SourceObjects.Length == 0) &&
                (editor.TargetObjects == null || editor.TargetObjects.Length == 0) &&
                (editor.PathObjects == null || editor.PathObjects.Length == 0) &&
                (editor.ReferenceObjects == null || editor.ReferenceObjects.Length == 0)))
            {
                acceptStyle = Button.Style.Disabled;
            }
            var acceptButton = new DefaultButton(DefaultButton.Kind.Accept, acceptStyle);
            var cancelButton = new DefaultButton(DefaultButton.Kind.Cancel, cancelStyle);

            // The index values follow the button order in kindGroup: Edges 0, Paths 1, Nodes 2,
            // Loops 3.
            if (itemKind == ItemKind.Edges)
            {
                kindIndex = 0;
            }
            else if (itemKind == ItemKind.Paths)
            {
                kindIndex = 1;
            }
            else if (itemKind == ItemKind.Nodes)
            {
                kindIndex = 2;
            }
            else if (itemKind == ItemKind.Loops)
            {
                kindIndex = 3;
            }

            // Keeps the panel's selection kind in line with the command's item kind each time the
            // menu is rebuilt.
            editor.SetMode(GetSelectionKind(itemKind), true);

            // The axis group uses the same scheme, with its buttons in the order Offset, Normal,
            // Tangent, Free.
            if (axisMode == ResultCode.Offset)
            {
                axisIndex = 0;
            }
            else if (axisMode == ResultCode.Normal)
            {
                axisIndex = 1;
            }
            else if (axisMode == ResultCode.Tangent)
            {
                axisIndex = 2;
            }
            else if (axisMode == ResultCode.Free)
            {
                axisIndex = 3;
            }

            // Vertex and its follow-up state Target share index 2, matching the three target
            // buttons Origin, Edge, Vertex.
            if (targetMode == ItemState.Origin)
            {
                targetIndex = 0;
            }
            else if (targetMode == ItemState.Edge)
            {
                targetIndex = 1;
            }
            else if (targetMode == ItemState.Vertex || targetMode == ItemState.Target)
            {
                targetIndex = 2;
            }

            // The panel's plane option is synced the same way; GetPlaneOrientation maps Target to
            // Vertex.
            editor.SetPlaneOption(GetPlaneOrientation(targetMode), true);

            if (currentStep == RecordType.Idle)
            {
                if (itemKind == ItemKind.Edges)
                {
                    edgesStyle = Button.Style.Checked;
                }
                else if (itemKind == ItemKind.Nodes)
                {
                    nodesStyle = Button.Style.Checked;
                }
                else if (itemKind == ItemKind.Paths)
                {
                    pathsStyle = Button.Style.Checked;
                }
                else if (itemKind == ItemKind.Loops)
                {
                    loopsStyle = Button.Style.Checked;
                }
            }
            else if (currentStep == RecordType.AxisPick)
            {
                if (axisMode == ResultCode.Offset)
                {
                    offsetStyle = Button.Style.Checked;
                }
                else if (axisMode == ResultCode.Normal)
                {
                    normalStyle = Button.Style.Checked;
                }
                else if (axisMode == ResultCode.Tangent)
                {
                    tangentStyle = Button.Style.Checked;
                }
                else if (axisMode == ResultCode.Free)
                {
                    freeStyle = Button.Style.Checked;
                }
            }
            else if (currentStep == RecordType.TargetPick)
            {
                if (targetMode == ItemState.Origin)
                {
                    originStyle = Button.Style.Checked;
                }
                else if (targetMode == ItemState.Edge)
                {
                    edgeStyle = Button.Style.Checked;
                }
                else if (targetMode == ItemState.Vertex || targetMode == ItemState.Target)
                {
                    vertexStyle = Button.Style.Checked;
                }
            }

            // Each button carries the KeyCode that OnKeyPressed handles for the same mode: E, P, K
            // and S for the four kinds.
            var edgesButton = new CustomButton(IconEdges, KeyCode.E, Icons.BP(), edgesStyle);
            var pathsButton = new CustomButton(IconPaths, KeyCode.P, Icons.BT(), pathsStyle);
            var nodesButton = new CustomButton(IconNodes, KeyCode.K, Icons.Bo(), nodesStyle);
            var loopsButton = new CustomButton(IconLoops, KeyCode.S, Icons.BQ(), loopsStyle);

            var kindGroup = new GroupButton(
              ResourceStrings.GetString26(), new Button[] {
                edgesButton,
                pathsButton,
                nodesButton,
                loopsButton
              }, kindIndex);

            // The Free button reuses IconEdges, and its key Z selects the Free axis mode.
            var axisGroup = new GroupButton(
              ResourceStrings.GetString27(), new Button[] {
                new CustomButton(IconOffset, KeyCode.G, Prompts.jE(), offsetStyle),
                new CustomButton(IconNormal, KeyCode.R, Prompts.Jb(), normalStyle),
                new CustomButton(IconTangent, KeyCode.A, Prompts.js(), tangentStyle),
                new CustomButton(IconEdges, KeyCode.Z, Prompts.Jd(), freeStyle)
              }, axisIndex);

            var targetGroup = new GroupButton(
              ResourceStrings.GetString28(), new Button[] {
                new CustomButton(IconOrigin, KeyCode.C, Icons.BR(), originStyle),
                new CustomButton(IconEdges, KeyCode.O, Prompts.Jd(), edgeStyle),
                new CustomButton(IconNodes, KeyCode.N, Prompts.je(), vertexStyle)
              }, targetIndex);

            // The reflect button is always drawn Normal; isReflected decides only which icon and
            // resource string it uses.
            var reflectButton = !isReflected ?
                               new CustomButton(IconReflectOff, KeyCode.T, Prompts.gs(), Button.Style.Normal) :
                               new CustomButton(IconReflectOn, KeyCode.T, Prompts.mP(), Button.Style.Normal);

            var sSeparator1 = new SeparatorButton();
            var sSeparator2 = new SeparatorButton();

            List<Button> buttons = new List<Button>();
            // In OperationSelect the menu holds only the Cancel button.
            if (currentStep != RecordType.OperationSelect)
            {
                buttons.Add(acceptButton);
                buttons.Add(sSeparator1);
                buttons.Add(kindGroup);

                buttons.Add(axisGroup);
                buttons.Add(targetGroup);

                buttons.Add(reflectButton);
                buttons.Add(sSeparator2);
            }
            buttons.Add(cancelButton);

            Command.Automenu = new Automenu(buttons.ToArray());
            // Passes the step as an integer, the same kind of state number that
            // Init_CommandRemoveOperations uses to key its filters.
            base.SetCurrentCommand((int)currentStep);
        }

        /// <summary>
        ///    Настройка фильтров выбора объектов для состояний команды.
        /// </summary>
        private void Init_CommandRemoveOperations()
        {
            // Filter sets by state number: 0 accepts paths, nodes, edges and loops; 1 accepts
            // axes, lines, workplanes and edges; 2 accepts nodes, vertices, LCS and edges; 3
            // accepts faces and workplanes; 4 gets a named filter. The same resource string labels
            // every type filter.
            base.AddObjectTypeFilter(0, ObjectType.Path3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(0, ObjectType.Node3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(0, ObjectType.Edge3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(0, ObjectType.Loop3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(2, ObjectType.Node3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(2, ObjectType.Vertex3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(2, ObjectType.LCS, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(2, ObjectType.Edge3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(1, ObjectType.Axis3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(1, ObjectType.Line3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(1, ObjectType.Workplane, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(1, ObjectType.Edge3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(3, ObjectType.Face3D, ResourceStrings.GetString20(), true);
            base.AddObjectTypeFilter(3, ObjectType.Workplane, ResourceStrings.GetString20(), true);
            base.AddNamedFilter(4, ResourceStrings.GetString29(), Prompts.iH(), true);
        }

        /// <summary>
        ///    Задать вектор
        /// </summary>
        private void SetRotationDirection(Direction vector)
        {
            // If the absolute product of the normalized vector with the Z direction differs from 1
            // by 0.01 or more, the result is plain Z. Otherwise the vector's MakeOrtho,
            // normalized, is used. For example, (10,0,0) gives product 0 and |0-1| = 1, so the
            // result is Z; (0,0,5) gives product 1, so the orthogonal direction is used. The
            // chosen value is also written to editor.Direction.
            DirectionStockRotation = Math.Abs(Math.Abs(vector.NormalizedVector() *
                  new Direction(0, 0, 1)) - 1) >= 0.01 ? new Direction(0, 0, 1) :
              vector.MakeOrtho().NormalizedVector();
            editor.Direction = DirectionStockRotation;
        }

        /// <summary>
        ///    Обновить детали на экране.
        /// </summary>
        private void UpdatePreview()
        {
            // Clears the document selection first, so that only the objects re-selected further
            // down stay highlighted.
            GetDocument().Selection.DeselectAll();

            if (parameters == null) return;

            // The direction operation is rebuilt only after a pick or a mirror change has set the
            // flag. Otherwise the last operation is kept and only the parameters are refreshed.
            if (IsActiveCollectorPropertiesFromModel)
            {
                switch (editor.GetSpacing)
                {
                    case SelectionKind.Nodes:
                        {
                            // Node mode collects the points of every Node3D source in list order,
                            // selecting each node as it goes.
                            List<Point3D> objectPoint3Ds = new List<Point3D>();

                            foreach (ModelObject obj in editor.SourceObjects)
                            {
                                if (obj != null && obj is Node3D)
                                {
                                    var node = obj as Node3D;
                                    objectPoint3Ds.Add(new Point3D(node.Geometry.Point));
                                    GetDocument().Selection.Select(obj);
                                }
                            }

                            // A PointDirectionOperation needs at least two points. It is built
                            // closed or open according to editor.IsValid, and a closed result
                            // unchecks the ends toggle. The direction comes from the first two
                            // points: nodes at (0,0,0) and (10,0,0) give (10,0,0), which
                            // SetRotationDirection turns into Z.
                            if (objectPoint3Ds.Count > 1)
                            {
                                var pointOperation = new PointDirectionOperation();
                                directionOperation = pointOperation;
                                pointOperation.SetClosed(editor.IsValid);
                                objectPoint3Ds.ForEach(p => pointOperation.AddNode(p));
                                directionOperation.Build();
                                parameters.SetOperation(directionOperation);
                                if (directionOperation.IsClosed())
                                {
                                    editor.Options.GetEndsToggle().IsChecked = false;
                                }
                            }
                            if (objectPoint3Ds.Count >= 2)
                            {
                                SetRotationDirection(objectPoint3Ds[1] - objectPoint3Ds[0]);
                            }
                            break;
                        }
                    // Path mode uses just the first reference object. The loop ends with break on
                    // every path, and it also stops at a null or non-Path3D entry before setting
                    // any operation.
                    case SelectionKind.Paths:
                        {
                            var paths = editor.ReferenceObjects;
                            foreach (var path in paths)
                            {
                                if (path == null || !(path is Path3D))
                                    break;
                                var path3D = path as Path3D;
                                var pathOperation = new PathOperation(path3D);
                                directionOperation = pathOperation;
                                parameters.SetOperation(directionOperation);
                                if (directionOperation.IsClosed())
                                {
                                    editor.Options.GetEndsToggle().IsChecked = false;
                                }
                                // The rotation direction is taken from the start and end points of
                                // the first edge of the first contour. An empty contour or edge
                                // list leaves the previous direction in place.
                                if (path3D.Geometry.Contour.Length <= 0 || path3D.Geometry.Contour[0].Edges.Length <= 0)
                                    break;
                                var firstEdge = path3D.Geometry.Contour[0].Edges[0];
                                var point1 = firstEdge.Curve.Eval(firstEdge.Interval.Start);
                                var point2 = firstEdge.Curve.Eval(firstEdge.Interval.End);
                                if (point1 != null && point2 != null)
                                {
                                    SetRotationDirection(point2 - point1);
                                }
                                break;
                            }
                            break;
                        }
                    // Edge mode builds one EdgeOperation holding one sample per edge reference,
                    // each paired with the point the editor returns from FindPoint. The direction
                    // is recomputed for each edge, so the last edge with evaluable ends decides
                    // it. An empty list leaves the previous operation in place.
                    case SelectionKind.Edges:
                        {
                            var edges = editor.PathObjects;
                            if (edges.Length != 0)
                            {
                                var edgeOperation = new EdgeOperation();
                                directionOperation = edgeOperation;
                                foreach (ModelObject edgeObject in edges)
                                {
                                    if (edgeObject != null && edgeObject is TopolReference)
                                    {
                                        var modelTopol = (edgeObject as TopolReference).Topol.CreateReference().Topol as BaseEdge;
                                        var pt = editor.FindPoint(edgeObject);
                                        var sample = new EdgeOperation.EdgeSample(modelTopol, pt);
                                        edgeOperation.AddSample(sample);

                                        var start = modelTopol.Curve.Eval(modelTopol.Interval.Start);
                                        var end = modelTopol.Curve.Eval(modelTopol.Interval.End);

                                        if (start != null && end != null)
                                        {
                                            SetRotationDirection(end - start);
                                        }
                                    }
                                }
                                if (directionOperation.IsClosed())
                                {
                                    editor.Options.GetEndsToggle().IsChecked = false;
                                }
                                parameters.SetOperation(directionOperation);
                            }
                            break;
                        }
                    // Loop mode, like path mode, handles only the first target object, and a loop
                    // always unchecks the ends toggle.
                    case SelectionKind.Loops:
                        {
                            if (editor.TargetObjects.Length != 0)
                            {
                                var loops = editor.TargetObjects;
                                foreach (var loopObject in loops)
                                {
                                    if (loopObject == null || !(loopObject is TopolReference))
                                        break;
                                    var prLoop = (loopObject as TopolReference).Topol.CreateReference().Topol as BaseLoop;
                                    var loopOperation = new LoopOperation(prLoop);
                                    directionOperation = loopOperation;
                                    parameters.SetOperation(directionOperation);
                                    editor.Options.GetEndsToggle().IsChecked = false;
                                    if (prLoop.Edges.Length <= 0)
                                        break;
                                    // A model loop with a plane sets the plane normal directly as
                                    // the stock direction, bypassing SetRotationDirection. Other
                                    // loops use the start-to-end vector of their first edge.
                                    if (prLoop is ModelLoop && (prLoop as ModelLoop).Geometry.Plane != null)
                                    {
                                        DirectionStockRotation = new Direction((prLoop as ModelLoop).Geometry.Plane.Normal);
                                        editor.Direction = DirectionStockRotation;
                                        break;
                                    }
                                    var firstEdge = prLoop.Edges[0];
                                    var point1 = firstEdge.Curve.Eval(firstEdge.Interval.Start);
                                    var point2 = firstEdge.Curve.Eval(firstEdge.Interval.End);
                                    if (point1 != null && point2 != null)
                                    {
                                        this.SetRotationDirection(point2 - point1);
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                }
                // Clearing the flag here means the next refresh without a pick reuses the
                // operation just built.
                IsActiveCollectorPropertiesFromModel = false;
                needsRecalculation = true;
            }

            // Re-selects the editor's target objects so they stay highlighted after the
            // DeselectAll at the top.
            var selectObj = editor.GetTargets();
            if (selectObj != null && selectObj.Length != 0)
            {
                for (var index = 0; index < selectObj.Length; index++)
                {
                    ModelObject modelObject = selectObj[index];
                    if (modelObject != null)
                    {
                        GetDocument().Selection.Select(modelObject);
                    }
                }
            }

            if (editor.Options.GetEndsToggle().CheckState != CheckState.Unchecked)
            {
                parameters.f().A(false);
            }

            // Direction priority: the stock direction is set first, and the editor's direction
            // replaces it when present. The normal is then derived from whichever direction won,
            // through MakeOrtho.
            parameters.SetDirection(DirectionStockRotation);

            parameters.SetMirrored(isReflected);
            if (editor.Direction != null)
            {
                parameters.SetDirection(editor.Direction);
            }

            parameters.SetNormal(parameters.GetDirection().MakeOrtho());

            // A length of 0 would be used as is in the calculations, so it is replaced by 1 first.
            if (parameters.GetLengthParameter().Value == 0)
            {
                parameters.GetLengthParameter().Value = 1;
            }

            // Positions, points and axes are calculated in that order before the preview. The
            // preview objects are copied from the editor on each call, and the decorations are
            // replaced, beams first, then points. If anything throws before RemoveAllDecorations,
            // the previous decorations stay on screen and the error is logged.
            try
            {
                parameters.CalculatePositions();
                parameters.CalculatePoints();
                parameters.CalculateAxes();

                var previewObjects = editor.PreviewObjects;
                parameters.ClearPreviewObjects();
                foreach (ModelObject modelObject in previewObjects)
                {
                    parameters.AddPreviewObject(modelObject);
                }
                parameters.BuildPreview();
                decorationManager.RemoveAllDecorations();

                var decorations1 = parameters.GetBeamDecorations();
                var decorations2 = parameters.GetPointDecorations();
                for (var index = 0; index < decorations1.Length; index++)
                {
                    decorationManager.AddDecoration(decorations1[index]);
                }
                for (var index = 0; index < decorations2.Length; index++)
                {
                    decorationManager.AddDecoration(decorations2[index]);
                }
            }
            catch (Exception ex)
            {
                Logging.LoggerExtensions.LogError(logger, ResourceStrings.GetString30(), ex);
            }
            finally
            {
                // Runs on every call, whether or not the calculation failed: it writes a debug
                // message and the full stack trace at trace level.
                StackTrace stackTrace = new StackTrace(true);
                logger.Debug(ResourceStrings.GetString31());
                logger.Trace(stackTrace);
            }
        }

        /// <summary>
        ///    Показывает манипулятор поворота.
        /// </summary>
        private void UpdateManipulators()
        {
            // The first call creates the manipulator and subscribes to its modifications; later
            // calls only make it visible again. Each call resets its angle from parameters and
            // sets its axis through the rotation handle point along the current direction, so
            // parameters must already exist.
            if (rotationManipulator == null)
            {
                rotationManipulator = new RotationManipulator();
                rotationManipulator.ModificationEnqueued += ManipulatorPluginRotation_ModificationEnqueued;
                rotationManipulator.UseDynamicEditor = true;
            }
            else
                rotationManipulator.Visible = true;

            rotationManipulator.ResetAngle(parameters.D());
            rotationManipulator.SetAxis(new TFlex.Model.Model3D.Geometry.Axis(parameters.GetRotationHandlePoint(), parameters.GetDirection()));
        }

        /// <summary>
        ///    Обработчик события перемещения манипулятора.
        /// </summary>
        private void ManipulatorPluginRotation_ModificationEnqueued(object sender, ModificationEnqueuedEventArgs e)
        {
            // Copies the pending manipulator angle into the editor through SetDistance. When
            // parameters.d() is true it unchecks the editor's toggle, and then it redraws.
            editor.SetDistance(rotationManipulator.GetPendingAngle());
            needsPropertiesUpdate = true;
            if (parameters.d())
            {
                editor.SetChecked(false);
            }
            this.UpdatePreview();
        }

        /// <summary>
        ///    Сброс состояния команды.
        /// </summary>
        private void DropState()
        {
            // Cancels an open document change only while the document is still alive. Disposing
            // the editor and setting it to null afterwards lets later null checks, such as the one
            // in OnOperationResult, detect the dropped state.
            if (GetDocument() != null && !GetDocument().IsDisposed)
            {
                if (GetDocument().IsChanging())
                {
                    GetDocument().CancelChanges();
                }

                GetDocument().Selection.DeselectAll();
            }

            if (editor != null)
            {
                editor.Dispose();
                editor = null;
            }

            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            TFlex.Application.ActiveMainWindow.StatusBar.Prompt = ResourceStrings.GetString20();

            Command.GoToNextState(null);
        }

        /// <summary>
        /// Maps a PickEvents step to the panel's selection kind; any value outside the four kinds
        /// throws ArgumentOutOfRangeException. PickItem calls it with fixed steps.
        /// </summary>
        private SelectionKind GetSelectionKind(PickEvents.PickStep step)
        {
            switch (step)
            {
                case PickEvents.PickStep.Nodes:
                    return SelectionKind.Nodes;
                case PickEvents.PickStep.Paths:
                    return SelectionKind.Paths;
                case PickEvents.PickStep.Edges:
                    return SelectionKind.Edges;
                case PickEvents.PickStep.Loops:
                    return SelectionKind.Loops;
                default:
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString32(), step, null);
            }
        }

        /// <summary>
        /// Converts the command's item kind to the panel's selection kind for SetMode; GetItemKind
        /// below is its inverse for the four kinds.
        /// </summary>
        private SelectionKind GetSelectionKind(ItemKind kind)
        {
            switch (kind)
            {
                case ItemKind.Edges:
                    return SelectionKind.Edges;
                case ItemKind.Paths:
                    return SelectionKind.Paths;
                case ItemKind.Nodes:
                    return SelectionKind.Nodes;
                case ItemKind.Loops:
                    return SelectionKind.Loops;
                default:
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString33(), kind, null);
            }
        }

        /// <summary>
        /// Used by OnItemSelected to turn the panel's kind back into the command's item kind.
        /// </summary>
        private ItemKind GetItemKind(SelectionKind kind)
        {
            switch (kind)
            {
                case SelectionKind.Paths:
                    return ItemKind.Paths;
                case SelectionKind.Loops:
                    return ItemKind.Loops;
                case SelectionKind.Nodes:
                    return ItemKind.Nodes;
                case SelectionKind.Edges:
                    return ItemKind.Edges;
                default:
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString34(), kind, null);
            }
        }

        /// <summary>
        /// Vertex and Target both map to Vertex, so GetItemState turns either of them back into
        /// Vertex, never Target. OnCommitted therefore starts vertex picking in the include phase.
        /// </summary>
        private TargetEvents.PlaneOrientation GetPlaneOrientation(ItemState state)
        {
            switch (state)
            {
                case ItemState.Origin:
                    return TargetEvents.PlaneOrientation.Origin;
                case ItemState.Edge:
                    return TargetEvents.PlaneOrientation.Edge;
                case ItemState.Vertex:
                case ItemState.Target:
                    return TargetEvents.PlaneOrientation.Vertex;
                default:
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString35(), state, null);
            }
        }

        private ItemState GetItemState(TargetEvents.PlaneOrientation orientation)
        {
            switch (orientation)
            {
                case TargetEvents.PlaneOrientation.Vertex:
                    return ItemState.Vertex;
                case TargetEvents.PlaneOrientation.Edge:
                    return ItemState.Edge;
                case TargetEvents.PlaneOrientation.Origin:
                    return ItemState.Origin;
                default:
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString35(), orientation, null);
            }
        }

        #endregion

        #region События панели свойств

        /// <summary>
        /// Remembers the current step so that Escape, Return or OnOperationResult can return to it,
        /// then switches to OperationSelect, where the menu shows only Cancel and OnSelect accepts
        /// only the four listed operation statuses.
        /// </summary>
        private void OnPickOperation(object sender, EventArgs e)
        {
            previousStep = currentStep;
            currentStep = RecordType.OperationSelect;
            Init_CommandRemoveOperations();
            Init_CommandParams();
        }

        /// <summary>
        /// The direction, offset and contour trace handlers share one body: a non-null direction
        /// goes into parameters, the manipulator is realigned, and the preview is redrawn. Inside
        /// UpdatePreview, editor.Direction still replaces it whenever that direction is not null.
        /// </summary>
        private void OnDirectionChanged(object sender, BaseDirection e)
        {
            if (e != null && parameters != null)
            {
                parameters.SetDirection(e);
            }

            this.UpdateManipulators();
            needsPropertiesUpdate = true;
            this.UpdatePreview();
        }

        private void OnAxisDirectionChanged(object sender, BaseDirection e)
        {
            if (e != null && parameters != null)
            {
                parameters.SetDirection(e);
            }

            this.UpdateManipulators();
            needsPropertiesUpdate = true;
            this.UpdatePreview();
        }

        private void OnAppliedDirectionChanged(object sender, BaseDirection e)
        {
            if (e != null && parameters != null)
            {
                parameters.SetDirection(e);
            }

            this.UpdateManipulators();
            needsPropertiesUpdate = true;
            this.UpdatePreview();
        }

        /// <summary>
        /// Skips the redraw while the editor reports IsUpdating, so changes the panel makes during
        /// its own update do not each trigger UpdatePreview.
        /// </summary>
        private void OnParametersChanged(object sender, EventArgs e)
        {
            if (editor.IsUpdating)
            {
                return;
            }

            this.UpdatePreview();
        }

        private void OnParametersRecalculate(object sender, EventArgs e)
        {
            if (editor.IsUpdating)
            {
                return;
            }

            needsRecalculation = true;
            this.UpdatePreview();
        }

        /// <summary>
        /// The panel changed the pick kind: the command returns to Idle with the matching item kind
        /// and rebuilds its menu, without refreshing the preview.
        /// </summary>
        private void OnItemSelected(object sender, ItemSelectedArgs e)
        {
            currentStep = RecordType.Idle;
            itemKind = this.GetItemKind(e.A());
            this.Init_CommandParams();
        }

        /// <summary>
        /// Sets the rebuild flag, so the UpdatePreview call right after recreates the direction
        /// operation from the editor lists.
        /// </summary>
        private void OnMirrorChanged(object sender, bool e)
        {
            IsActiveCollectorPropertiesFromModel = true;
            needsRecalculation = true;
            this.UpdatePreview();
        }

        /// <summary>
        /// The panel chose a target orientation: the command enters TargetPick in the matching
        /// mode, converted by GetItemState, and rebuilds the menu.
        /// </summary>
        private void OnCommitted(object sender, CommitArgs e)
        {
            currentStep = RecordType.TargetPick;
            targetMode = this.GetItemState(e.A());
            this.Init_CommandParams();
        }

        private void OnDataRefresh(object sender, DataRefreshArgs e)
        {
            needsRecalculation = true;
            this.UpdatePreview();
        }

        /// <summary>
        /// Parameter, commit and apply events from the panel only redraw; they do not rebuild the
        /// direction operation.
        /// </summary>
        private void OnParameterChanged(object sender, TFlex.Model.Parameter e)
        {
            this.UpdatePreview();
        }

        private void OnEditorChanged(object sender, EventArgs e)
        {
            this.UpdatePreview();
        }

        private void OnEditorApplied(object sender, EventArgs e)
        {
            this.UpdatePreview();
        }

        #endregion

        /// <summary>
        /// Routes a pick by step: Idle goes to PickItem, TargetPick to PickTarget, AxisPick to the
        /// editor, PlanePick to PickPlane (only when parameters exist), and OperationSelect to the
        /// base ProcessOperation. In any other step the pick is ignored.
        /// </summary>
        protected override void OnObjectPicked(App.Selection.PickEventArgs e)
        {
            base.OnObjectPicked(e);

            if (currentStep == RecordType.Idle)
            {
                PickItem(e);
                return;
            }

            if (currentStep == RecordType.TargetPick)
            {
                PickTarget(e);
                return;
            }

            if (currentStep == RecordType.AxisPick)
            {
                // In AxisPick, topology picks are recreated with CreateReference before being
                // added to the editor, while any other object is passed on unchanged.
                var selected = e.GetKeyArgs().SelectedObject;
                if (selected is TopolReference)
                {
                    editor.AddObject((selected as TopolReference).Topol.CreateReference());
                    return;
                }

                editor.AddObject(selected);
                return;
            }

            if (currentStep == RecordType.PlanePick && parameters != null)
            {
                PickPlane(e);
                return;
            }

            if (currentStep == RecordType.OperationSelect)
            {
                Operation operation = e.GetKeyArgs().SelectedObject as Operation;
                if (operation != null)
                {
                    base.ProcessOperation(operation);
                }
            }
        }

        protected override void OnOperationResult(ModelObject newTarget, D.OperationResult result)
        {
            // Converts the operation result with the document service and applies it to the editor
            // if one still exists. It then returns to the step saved by OnPickOperation and
            // restores that step's filters and menu.
            PointValue value = ModelConverter.GetBeam(result, documentService);
            editor?.ApplyDistance(value);
            currentStep = previousStep;
            this.Init_CommandRemoveOperations();
            this.Init_CommandParams();
        }

        /// <summary>
        /// Sets the distribution plane from a planar face or a workplane, copied into a new Plane.
        /// Other objects, or faces and workplanes without a plane, change nothing, and the step
        /// stays PlanePick.
        /// </summary>
        private void PickPlane(App.Selection.PickEventArgs e)
        {
            var selected = e.GetKeyArgs().SelectedObject;
            if (selected is TopolReference)
            {
                var modelTopol = (selected as TopolReference).Topol.CreateReference().Topol as ModelFace;
                if (((ModelTopol)modelTopol) != null && modelTopol.Geometry.Plane != null)
                {
                    parameters.SetPlane(new TFlex.Model.Model3D.Geometry.Plane(modelTopol.Geometry.Plane));
                    return;
                }
            }
            else if (selected is Workplane)
            {
                Workplane plane = selected as Workplane;
                if (plane.Geometry.Plane != null)
                {
                    parameters.SetPlane(new TFlex.Model.Model3D.Geometry.Plane(plane.Geometry.Plane));
                }
            }
        }

        /// <summary>
        /// Target picking is driven by targetMode. Origin takes an LCS. Vertex includes a node or
        /// model vertex and advances to Target. Target excludes one and advances the step to
        /// AxisPick. Edge removes a model edge from the editor.
        /// </summary>
        private void PickTarget(App.Selection.PickEventArgs e)
        {
            var selected = e.GetKeyArgs().SelectedObject;

            if (targetMode == ItemState.Origin)
            {
                // A pick that is not an LCS passes null to SetCoordinateSystem.
                editor.SetCoordinateSystem(selected as LCS);
                return;
            }

            if (targetMode == ItemState.Vertex)
            {
                if (selected is Node3D)
                {
                    editor.IncludeObject(selected);
                }
                else if (selected is TopolReference)
                {
                    TopolReference topol = (selected as TopolReference).Topol.CreateReference();
                    if (topol.Topol is ModelVertex)
                    {
                        editor.IncludeObject(topol);
                    }
                }

                // Advances even when the pick was neither a node nor a vertex, so the next pick in
                // this step is handled as an exclusion.
                targetMode = ItemState.Target;
                return;
            }

            if (targetMode == ItemState.Target)
            {
                var node = selected as Node3D;
                if (node != null)
                {
                    editor.ExcludeObject(node);
                }
                else if (selected is TopolReference)
                {
                    TopolReference topol = (selected as TopolReference).Topol.CreateReference();
                    if (topol.Topol is ModelVertex)
                    {
                        editor.ExcludeObject(topol);
                    }
                }

                // Only the step changes here. targetMode stays Target until a key or OnCommitted
                // sets it again.
                currentStep = RecordType.AxisPick;
                return;
            }

            // Edge target mode removes the picked model edge; OnSelect has already limited these
            // picks to straight edges.
            if (targetMode == ItemState.Edge &&
              selected is TopolReference &&
              ((ModelTopol)((selected as TopolReference).Topol.CreateReference().Topol as ModelEdge)) != null)
            {
                editor.RemoveObject((selected as TopolReference).Topol.CreateReference());
            }
        }

        /// <summary>
        /// Each branch hands the pick to a different editor list and sets the panel mode, then
        /// raises the rebuild flag so the next UpdatePreview recreates the direction operation.
        /// None of the branches redraws the preview itself.
        /// </summary>
        private void PickItem(App.Selection.PickEventArgs e)
        {
            var selected = e.GetKeyArgs().SelectedObject;

            if (itemKind == ItemKind.Paths)
            {
                // The Paths branch calls Undo on the editor before adding to the primary list,
                // just as the Loops branch calls EndEdit before the tertiary list.
                editor.Undo();
                editor.AddToPrimaryList(selected);
                editor.SetMode(this.GetSelectionKind(PickEvents.PickStep.Paths), true);
                IsActiveCollectorPropertiesFromModel = true;
                needsRecalculation = true;
                return;
            }

            if (itemKind == ItemKind.Nodes)
            {
                editor.AddToSecondaryList(selected);
                editor.SetMode(this.GetSelectionKind(PickEvents.PickStep.Nodes), true);
                IsActiveCollectorPropertiesFromModel = true;
                needsRecalculation = true;
                return;
            }

            if (itemKind == ItemKind.Edges)
            {
                // For edges, the point under the cursor is resolved from the screen coordinates
                // and stored with a fresh edge reference through SetPoint. A pick that is not an
                // edge changes nothing and leaves the flag unset.
                var baseEdge = (selected as TopolReference)?.Topol.CreateReference().Topol as BaseEdge;
                if (baseEdge != null)
                {
                    Document document = GetDocument();
                    int x = e.GetKeyArgs().X.ToInt32();
                    int y = e.GetKeyArgs().Y.ToInt32();
                    BasePoint3D point = PointResolver.GetPickedPoint(document, baseEdge, x, y);

                    TopolReference selectedObjRef = (selected as TopolReference)?.Topol.CreateReference();
                    editor.SetPoint(selectedObjRef, point);
                    editor.SetMode(this.GetSelectionKind(PickEvents.PickStep.Edges), true);
                    IsActiveCollectorPropertiesFromModel = true;
                    needsRecalculation = true;
                    return;
                }
            }
            else if (itemKind == ItemKind.Loops)
            {
                editor.EndEdit();
                editor.AddToTertiaryList(selected);
                editor.SetMode(this.GetSelectionKind(PickEvents.PickStep.Loops), true);
                IsActiveCollectorPropertiesFromModel = true;
                needsRecalculation = true;
            }
        }
    }
}
