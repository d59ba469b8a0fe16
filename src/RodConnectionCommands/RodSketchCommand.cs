/*
 * Runs an interactive marking command that builds connections between a first and a second list of
 * picked profiles, with a ConnectionViewModel as the session model. OnInitialize adds one menu
 * entry, creates a RodConnectionsPropertiesWindow, subscribes to its face-selection and
 * selection-changed events and publishes the buttons. Face selection starts picking for a list;
 * selection changes drop records and marks; every handler then calls RefreshState. Record lists
 * are read through a RodViewModelBase cast. Enter names the connections from the second list's
 * name and category, applies them, commits the document and resets.
 */
using CommandContext = App.Commands.MainPlugin;
using ConnectionEnd = J.ConnectionEnd;
using SelectionChangedEventArgs = a.SelectionChangedEventArgs;
using ServiceContainer = c.ServiceContainer;
using ISelectionSource = A.ISelectionSource;
using CommandAction = g.CommandAction;
using TextFormatter = c.TextFormatter;
using Actions;
using App.Strings;
using Infrastructure;
using ParameterDialogs;
using RodConnections;
using Selection;
using Topology;
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace RodConnectionCommands
{
    /// <summary>
    /// RodSketchCommand class
    /// </summary>
    public class RodSketchCommand : MarkingCommand
    {
        /// <summary>
        /// Created in OnInitialize; the pick overrides forward to it, so they rely on
        /// initialization having run.
        /// </summary>
        private RodConnectionsPropertiesWindow _propertyWindow;

        /// <summary>
        /// Uses an as-cast, so this is null unless Session is a ConnectionViewModel.
        /// </summary>
        private ConnectionViewModel CommandState => Session as ConnectionViewModel;

        /// <summary>
        /// RodSketchCommand construct
        /// </summary>
        /// <param name="commandContext">command context</param>
        /// <param name="commandId">command id</param>
        /// <param name="services">services</param>
        /// <param name="model">model</param>
        /// <param name="connectionBuilder">connection builder</param>
        public RodSketchCommand(CommandContext commandContext, Guid commandId, ServiceContainer services, ConnectionViewModel model, RodConnectionBuilder connectionBuilder)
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

            // Window creation precedes event wiring, and RefreshState needs both in place to build
            // the first menu.
            CreateMenu();
            CreatePropertiesWindow();
            InitEvents();
            RefreshState();
            OnModeChanged();
        }

        private void InitEvents()
        {
            // FaceSelected and SecondaryFaceSelected start picking; the selection-changed events
            // handle removals.
            _propertyWindow.FaceSelected += AddSelectObjectToFirstList;
            _propertyWindow.SelectedObjectChangedFirstList += SelectModelObjectChangedFirstList;
            _propertyWindow.SecondaryFaceSelected += AddSelectObjectToSecondList;
            _propertyWindow.SelectedObjectChangedSecondList += SelectModelObjectChangedSecondList;
        }

        private void SelectModelObjectChangedFirstList(object obj, SelectionChangedEventArgs select)
        {
            foreach (var operation in ((ISelectionSource)select).ModelObjects.OfType<Operation>())
            {
                ((RodViewModelBase)CommandState).Records().RemoveAll(element => element.Profil.Operation == operation);
            }

            // Unmarks all removed objects, then re-checks Create.
            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)select).ModelObjects.ToList(), false);
            RefreshState();
        }

        private void SelectModelObjectChangedSecondList(object obj, SelectionChangedEventArgs select)
        {
            foreach (var operation in ((ISelectionSource)select).ModelObjects.OfType<Operation>())
            {
                ((RodViewModelBase)CommandState).SelectedRecords().RemoveAll(element => element.Profil.Operation == operation);
            }

            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)select).ModelObjects.ToList(), false);
            RefreshState();
        }

        private void AddSelectObjectToFirstList(object sender, EventArgs e)
        {
            // First-list picking: Running stage, first-select prompt, and the model made visible.
            CommandState.Layout(Stage.Running);
            CommandState.Info(CommandAction.FirstSelect);
            CommandState.IsVisible(true);

            RefreshState();
        }

        private void AddSelectObjectToSecondList(object sender, EventArgs e)
        {
            // Second-list picking: Running stage, second-select prompt, and the model unlocked.
            CommandState.Layout(Stage.Running);
            CommandState.Info(CommandAction.SecondSelect);
            CommandState.IsLocked(false);

            RefreshState();
        }

        /// <summary>
        /// If both lists are filled with items, the Create connections button appears
        /// </summary>
        protected override void RefreshState()
        {
            Button.Style createButton = Button.Style.Disabled;
            Button.Style closeButton = Button.Style.Default;
            // Create requires records in both lists. For example, 1 and 0 leave it Disabled, while
            // 1 and 1 enable it.
            if (((RodViewModelBase)CommandState).Records().Count > 0 && ((RodViewModelBase)CommandState).SelectedRecords().Count > 0)
            {
                createButton = Button.Style.Default;
            }
            DefaultButton confirmDefaultButtonMove = new DefaultButton(DefaultButton.Kind.Create, createButton);
            DefaultButton stopDefaultButtonMove = new DefaultButton(DefaultButton.Kind.Stop, closeButton);
            List<Button> buttonsMove = new List<Button>() { confirmDefaultButtonMove, stopDefaultButtonMove };
            Automenu = new Automenu(buttonsMove.ToArray());
            // The same menu is stored in the base property and on the running command.
            Command.Automenu = Automenu;
            
            OnModeChanged();
        }

        protected override void AttachProfile(ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            // First-end picks go to the window's primary handler.
            _propertyWindow.OnPrimaryFaceSelected(connectionEnd, modelObject, modelFace);
        }

        protected override void ReplaceProfile(ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            // Second-end picks go to the window's secondary handler.
            _propertyWindow.OnSecondaryFaceSelected(connectionEnd, modelObject, modelFace);
        }

        private void CreatePropertiesWindow()
        {
            // The window receives the services, the logger and the session model it edits.
            _propertyWindow = new RodConnectionsPropertiesWindow(Services, Logger, CommandState);
            PropertiesWindow = _propertyWindow;
        }

        private void CreateMenu()
        {
            InsertMenu(1, StringTable.GetString587(), StringTable.GetString588(), true);
        }

        /// <summary>
        /// OnKeyPressed override method
        /// </summary>
        /// <param name="e">e class</param>
        public override void OnKeyPressed(KeyEventArgs e)
        {
            base.OnKeyPressed(e);
            if (e.Code == Key.Enter)
            {
                // The name is built in four parts: prefix string, second-list connection name,
                // separator string, and category description. For example, prefix P, name N,
                // separator S and category C give P+N+S+description(C). These calls use
                // CommandState without the base cast.
                var name = StringTable.GetString676() + CommandState.SelectedRecords().GetConnectionName() + StringTable.GetString677() + TextFormatter.GetDescription<Category>(CommandState.SelectedRecords().GetConnectionCategory());
                // Connections are applied before the document commits, and ResetSession then
                // clears the lists for the next run.
                GetCommandHelper().ApplyConnections(CommandState, name);
                Document.ApplyChanges();
                Document.EndChanges(true, true, false);

                ResetSession();
            }
        }

        /// <summary>
        /// property
        /// </summary>
        public override string ToolName => StringTable.GetString678();
    }
}
