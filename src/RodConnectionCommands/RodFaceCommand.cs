/*
 * Runs an interactive marking command that builds connections from a first list of picked profiles
 * and an optional second list carrying a face. OnInitialize builds the menu, creates a
 * BoltConnectionPage as the properties window, subscribes to its events and publishes the button
 * bar. Each window event sets the stage and prompt on the session model, then calls RefreshState,
 * which rebuilds the Create and Stop automenu. Picks from the base class reach the window through
 * AttachProfile, ReplaceProfile and OnPicked. Finishing the window stores the stage in ResetMode
 * and aborts; OnFaceObjectChanged restores that stage once a supported element value arrives.
 */
using CommandContext = App.Commands.MainPlugin;
using ConnectionEnd = J.ConnectionEnd;
using ConnectionValue = D.ConnectionValue;
using SelectionChangedEventArgs = a.SelectionChangedEventArgs;
using ServiceContainer = c.ServiceContainer;
using ISelectionSource = A.ISelectionSource;
using CommandAction = g.CommandAction;
using StringTable = App.Strings.StringTable;
using ElementKind = a.ElementKind;
using Actions;
using App.Strings;
using Infrastructure;
using Localization;
using ParameterDialogs;
using RodConnections;
using Selection;
using Topology;
using Values;
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ResourceStrings = E.ResourceStrings;

namespace RodConnectionCommands
{
    /// <summary>
    /// RodFaceCommand class
    /// </summary>
    public class RodFaceCommand : MarkingCommand
    {
        /// <summary>
        /// Numeric ObjectType value used as it stands; CreateMenu passes it to the entry inserted
        /// at position 2.
        /// </summary>
        private const ObjectType FaceObjectType = (ObjectType)25;

        /// <summary>
        /// Created in CreatePropertiesWindow and null before OnInitialize runs it, so InitEvents
        /// and the pick overrides depend on OnInitialize having run first.
        /// </summary>
        private BoltConnectionPage _propertyWindow;

        /// <summary>
        /// Uses an as-cast, so this is null whenever Session is not a ReportModel, and every call
        /// made through it would then throw.
        /// </summary>
        private ReportModel CommandState => Session as ReportModel;

        /// <summary>
        /// RodFaceCommand construct
        /// </summary>
        /// <param name="commandContext">command context</param>
        /// <param name="commandId">command id</param>
        /// <param name="services">services</param>
        /// <param name="model">model</param>
        /// <param name="connectionBuilder">connection builder</param>
        public RodFaceCommand(CommandContext commandContext, Guid commandId, ServiceContainer services, ReportModel model, RodConnectionBuilder connectionBuilder)
            : base(commandContext, commandId, services, model, connectionBuilder)
        {
        }

        /// <summary>
        /// Initializes an implementer of this interface for command.
        /// </summary>
        /// <param name="e">InitializeEventArgs value</param>
        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);

            // The order matters: the window must exist before InitEvents subscribes to it, and
            // RefreshState reads the session lists and stage that those steps set up.
            CreateMenu();
            CreatePropertiesWindow();
            InitEvents();
            RefreshState();
            OnModeChanged();
        }

        private void InitEvents()
        {
            // ItemChanged starts first-list picking, Closed starts second-list picking and
            // Validated pauses the command; every handler ends by calling RefreshState.
            _propertyWindow.ItemChanged += AddSelectObjectToFirstList;
            _propertyWindow.SelectedObjectChangedFirstList += SelectModelObjectChangedFirstList;
            _propertyWindow.Closed += AddSelectObjectToSecondList;
            _propertyWindow.SelectedObjectChangedSecondList += SelectModelObjectChangedSecondList;
            _propertyWindow.Validated += ClearSelectFace;
            _propertyWindow.SelectedObjectChanged += SelectModelObjectChanged;
        }

        /// <summary>
        /// Handles objects removed from the window's main selection. It finds the first selected
        /// record whose face is the first removed object, clears that face, unmarks all removed
        /// objects and refreshes. If that record was SelectedRecords()[0], Create becomes disabled
        /// until a new face is picked.
        /// </summary>
        private void SelectModelObjectChanged(object obj, SelectionChangedEventArgs selectEventArgs)
        {
            // An empty removal has nothing to clear, and this check also guards the [0] index used
            // below.
            if (((ISelectionSource)selectEventArgs).ModelObjects.Length == 0) return;

            var objectSelect = Session.SelectedRecords().FirstOrDefault(element => element.ModelObjectFace == ((ISelectionSource)selectEventArgs).ModelObjects[0]);

            // No second-list record holds this face, so the marks are left as they are.
            if (objectSelect == null) return;

            objectSelect.ModelObjectFace = null;

            // Unmarks the whole removed list, not only the object that matched.
            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)selectEventArgs).ModelObjects.ToList(), false);

            RefreshState();
        }

        private void ClearSelectFace(object sender, EventArgs eventArgs)
        {
            // Paused is not Aborted, so the RefreshState call below still offers both Create and
            // Stop.
            CommandState.Layout(Stage.Paused);
            CommandState.Info(CommandAction.SecondSelect);

            RefreshState();
        }

        private void SelectModelObjectChangedFirstList(object obj, SelectionChangedEventArgs select)
        {
            // Drops every first-list record whose profile belongs to one of the removed
            // operations; non-Operation objects in the selection are ignored here.
            foreach (var operation in ((ISelectionSource)select).ModelObjects.OfType<Operation>())
            {
                Session.Records().RemoveAll(element => element.Profil.Operation == operation);
            }

            // Once the first list is empty, the model's loaded item is reset through
            // LoadItem(null, true).
            if (Session.Records().Count == 0)
            {
                CommandState.LoadItem(null, true);
            }

            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)select).ModelObjects.ToList(), false);
            RefreshState();
        }

        private void SelectModelObjectChangedSecondList(object obj, SelectionChangedEventArgs select)
        {
            // ApplyPickedFace runs once per removed operation before that operation's records are
            // removed. With two operations it runs twice; with none it never runs, but the marks
            // are still applied.
            foreach (var operation in ((ISelectionSource)select).ModelObjects.OfType<Operation>())
            {
                _propertyWindow.ApplyPickedFace();
                Session.SelectedRecords().RemoveAll(element => element.Profil.Operation == operation);
            }

            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)select).ModelObjects.ToList(), false);
            RefreshState();
        }

        private void AddSelectObjectToFirstList(object sender, EventArgs args)
        {
            // Starts first-list picking: Running stage, first-select prompt, and the session made
            // visible.
            CommandState.Layout(Stage.Running);
            CommandState.Info(CommandAction.FirstSelect);
            Session.IsVisible(true);
            
            RefreshState();
        }

        private void AddSelectObjectToSecondList(object sender, EventArgs args)
        {
            // Starts second-list picking: Running stage, second-select prompt, and the session
            // unlocked.
            CommandState.Layout(Stage.Running);
            CommandState.Info(CommandAction.SecondSelect);
            CommandState.IsLocked(false);

            RefreshState();
        }

        /// <summary>
        /// If the first list is filled and the second list is empty or has a face, the Create connections button appears
        /// </summary>
        protected override void RefreshState()
        {
            Button.Style createButton = Button.Style.Disabled;
            Button.Style closeButton = Button.Style.Default;

            // && binds tighter than ||, so Create is enabled when the first list has records and
            // the second list is either empty or its first record has a face. With 3 records and
            // one selected record whose face is null, it stays Disabled. Setting that face, or
            // emptying the second list, enables it. With no first-list records it is always
            // Disabled.
            if (Session.Records().Count > 0 && Session.SelectedRecords().Count > 0 && Session.SelectedRecords()[0].ModelObjectFace != null
                || Session.Records().Count > 0 && Session.SelectedRecords().Count == 0)
                createButton = Button.Style.Default;
            
            DefaultButton confirmDefaultButtonMove = new DefaultButton(DefaultButton.Kind.Create, createButton);
            DefaultButton stopDefaultButtonMove = new DefaultButton(DefaultButton.Kind.Stop, closeButton);

            List<Button> buttonsMove;

            // Aborted is set by OnPropertiesWindowFinished; from then on only Stop is offered.
            if (Session.Layout() == Stage.Aborted)
                buttonsMove = new List<Button> { stopDefaultButtonMove };
            else
                buttonsMove = new List<Button> { confirmDefaultButtonMove, stopDefaultButtonMove };

            Automenu = new Automenu(buttonsMove.ToArray());

            // The menu is kept in the base property and also pushed to the running command so the
            // new buttons show.
            Command.Automenu = Automenu;
            
            OnModeChanged();
        }

        protected override void AttachProfile(ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            // First-end picks from the base class go to the window's primary face handler.
            _propertyWindow.OnFacePicked(connectionEnd, modelObject, modelFace);
        }

        protected override void ReplaceProfile(ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            // Second-end picks go to the window's secondary face handler.
            _propertyWindow.OnFacePickedSecondary(connectionEnd, modelObject, modelFace);
        }

        /// <summary>
        /// OnPicked override method
        /// </summary>
        /// <param name="modelObject">modelObject</param>
        /// <param name="modelFace">modelFace</param>
        protected override void OnPicked(ModelObject modelObject, ModelFace modelFace)
        {
            _propertyWindow.SetPickedFace(modelObject, modelFace);
        }

        private void CreatePropertiesWindow()
        {
            // Finished is subscribed here rather than in InitEvents, so it is attached as soon as
            // the window exists.
            _propertyWindow = new BoltConnectionPage(Services, Logger, CommandState);
            _propertyWindow.Finished += OnPropertiesWindowFinished;
            PropertiesWindow = _propertyWindow;
        }

        private void OnPropertiesWindowFinished(object sender, EventArgs eventArgs)
        {
            // Saves the live stage before aborting so that OnFaceObjectChanged can return to it.
            ResetMode = Session.Layout();
            Session.Layout(Stage.Aborted);
            RefreshState();
            OnModeChanged();
        }

        /// <summary>
        /// OnFaceObjectChanged override method
        /// </summary>
        /// <param name="modelObject">modelObject</param>
        /// <param name="connectionValue">connectionValue</param>
        protected override void OnFaceObjectChanged(ModelObject modelObject, ConnectionValue connectionValue)
        {
            // Only these six element kinds let a changed value update the window; any other kind
            // returns without change.
            var supportedKinds = new HashSet<ElementKind>
            {
                ElementKind.Plate,
                ElementKind.Rib,
                ElementKind.Stiffener,
                ElementKind.Gusset,
                ElementKind.Flange,
                ElementKind.Cover
            };

            // If the item or its description is null, the null Type becomes the enum's default
            // value, which passes only if that default is one of the six kinds.
            if (connectionValue == null || !supportedKinds.Contains((connectionValue.GetItem()?.Description?.Type).GetValueOrDefault()))
            {
                return;
            }

            // Loads the value and its name into the window, then leaves Aborted by restoring the
            // stage stored in ResetMode.
            _propertyWindow.ApplyParameters(connectionValue, connectionValue.GetName());
            Session.Layout(ResetMode);
        }

        private void CreateMenu()
        {
            InsertMenu(1, StringTable.GetString587(), StringTable.GetString588(), true);
            InsertMenu(2, FaceObjectType, StringTable.GetString86(), true);
            // The entries at positions 1 and 4 share the same first string and differ only in
            // their second text.
            InsertMenu(4, StringTable.GetString587(), ResourceStrings.GetFaceSelectionHint(), true);
        }

        /// <summary>
        /// OnKeyPressed override method
        /// </summary>
        /// <param name="e">e class</param>
        public override void OnKeyPressed(KeyEventArgs e)
        {
            // The base class sees every key first. On Enter, connections are applied under the
            // model's guid name. The document commits through ApplyChanges and then EndChanges,
            // and ResetSession readies the command for the next set.
            base.OnKeyPressed(e);
            if (e.Code == Key.Enter)
            {
                GetCommandHelper().ApplyConnections(CommandState, CommandState.GetGuid().GetName());

                Document.ApplyChanges();
                Document.EndChanges(true, true, false);

                ResetSession();
            }
        }

        /// <summary>
        /// property
        /// </summary>
        public override string ToolName => StringTable.GetString679();
    }
}
