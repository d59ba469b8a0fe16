/*
 * Runs an interactive marking command that links two lists of picked profiles, with a
 * RodConnectionModel as the session model. OnInitialize adds one menu entry, creates a
 * RodConnectionsWindow as the properties window, subscribes to its events and publishes the button
 * bar. The DetailsAChanged and DetailsBChanged events start picking for the first or second list.
 * Selection changes remove records and marks. Every handler ends with RefreshState, which enables
 * Create only when both lists have records. Enter applies the connections under a default name
 * from the resource strings, then commits the document.
 */
using CommandContext = App.Commands.MainPlugin;
using ConnectionEnd = J.ConnectionEnd;
using SelectionChangedEventArgs = a.SelectionChangedEventArgs;
using ServiceContainer = c.ServiceContainer;
using ISelectionSource = A.ISelectionSource;
using CommandAction = g.CommandAction;
using StringTable = App.Strings.StringTable;
using Actions;
using App.Strings;
using Infrastructure;
using Localization;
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
using ResourceStrings = E.ResourceStrings;

namespace RodConnectionCommands
{
    /// <summary>
    /// RodProfileCommand class
    /// </summary>
    public class RodProfileCommand : MarkingCommand
    {
        /// <summary>
        /// Created in OnInitialize; ProcessRodConnectionA and ProcessRodConnectionB are reached
        /// through it, so picks require initialization first.
        /// </summary>
        private RodConnectionsWindow _propertyWindow;

        /// <summary>
        /// Uses an as-cast and is null if Session is of another type; only the window constructor
        /// and the Enter handler read it, while the other handlers use Session directly.
        /// </summary>
        private RodConnectionModel CommandState => Session as RodConnectionModel;

        /// <summary>
        /// RodProfileCommand construct
        /// </summary>
        /// <param name="commandContext">command context</param>
        /// <param name="commandId">command id</param>
        /// <param name="services">services</param>
        /// <param name="model">model</param>
        /// <param name="connectionBuilder">connection builder</param>
        public RodProfileCommand(CommandContext commandContext, Guid commandId, ServiceContainer services, RodConnectionModel model, RodConnectionBuilder connectionBuilder)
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

            // The window must exist before InitEvents subscribes to it; RefreshState then builds
            // the first button bar.
            CreateMenu();
            CreatePropertiesWindow();
            InitEvents();
            RefreshState();
            OnModeChanged();
        }

        private void InitEvents()
        {
            // A events feed the first list and B events feed the second list.
            _propertyWindow.DetailsAChanged += AddSelectObjectToFirstList;
            _propertyWindow.SelectedObjectChangedFirstList += SelectModelObjectChangedFirstList;
            _propertyWindow.DetailsBChanged += AddSelectObjectToSecondList;
            _propertyWindow.SelectedObjectChangedSecondList += SelectModelObjectChangedSecondList;
        }

        private void SelectModelObjectChangedFirstList(object obj, SelectionChangedEventArgs select)
        {
            // Removes the first-list records of each removed Operation; other removed objects only
            // lose their marks.
            foreach (var operation in ((ISelectionSource)select).ModelObjects.OfType<Operation>())
            {
                Session.Records().RemoveAll(element => element.Profil.Operation == operation);
            }

            // Clears the marks of all removed objects, then re-checks the Create button.
            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)select).ModelObjects.ToList(), false);
            RefreshState();
        }

        private void SelectModelObjectChangedSecondList(object obj, SelectionChangedEventArgs select)
        {
            // Same removal for the second list.
            foreach (var operation in ((ISelectionSource)select).ModelObjects.OfType<Operation>())
            {
                Session.SelectedRecords().RemoveAll(element => element.Profil.Operation == operation);
            }

            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)select).ModelObjects.ToList(), false);
            RefreshState();
        }

        private void AddSelectObjectToFirstList(object sender, EventArgs e)
        {
            // Starting first-list picking here sets IsVisible(false), while the other rod commands
            // pass true at this step.
            Session.Layout(Stage.Running);
            Session.Info(CommandAction.FirstSelect);
            Session.IsVisible(false);

            RefreshState();
        }

        private void AddSelectObjectToSecondList(object sender, EventArgs e)
        {
            // Second-list picking: Running stage, second-select prompt, and the session unlocked.
            Session.Layout(Stage.Running);
            Session.Info(CommandAction.SecondSelect);
            Session.IsLocked(false);

            RefreshState();
        }

        /// <summary>
        /// If both lists are filled with items, the Create connections button appears
        /// </summary>
        protected override void RefreshState()
        {
            Button.Style createButton = Button.Style.Disabled;
            Button.Style closeButton = Button.Style.Default;
            // Both lists must be non-empty. For example, 0 and 4 records leave Create Disabled,
            // while 1 and 4 enable it.
            if (Session.Records().Count > 0 && Session.SelectedRecords().Count > 0)
            {
                createButton = Button.Style.Default;
            }
            DefaultButton confirmDefaultButtonMove = new DefaultButton(DefaultButton.Kind.Create, createButton);
            DefaultButton stopDefaultButtonMove = new DefaultButton(DefaultButton.Kind.Stop, closeButton);
            List<Button> buttonsMove = new List<Button>() { confirmDefaultButtonMove, stopDefaultButtonMove };
            // The rebuilt menu replaces the previous one on both the base property and the running
            // command.
            Automenu = new Automenu(buttonsMove.ToArray());
            Command.Automenu = Automenu;
            
            OnModeChanged();
        }

        protected override void AttachProfile(ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            // First-end picks go to the window's A handler.
            _propertyWindow.ProcessRodConnectionA(connectionEnd, modelObject, modelFace);
        }

        protected override void ReplaceProfile(ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            // Second-end picks go to the window's B handler.
            _propertyWindow.ProcessRodConnectionB(connectionEnd, modelObject, modelFace);
        }

        private void CreatePropertiesWindow()
        {
            _propertyWindow = new RodConnectionsWindow(Services, Logger, CommandState);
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
                // Every run uses the same default connection name. The document is committed, and
                // ResetSession starts a fresh selection.
                GetCommandHelper().ApplyConnections(CommandState, ResourceStrings.GetDefaultConnectionName());
                Document.ApplyChanges();
                Document.EndChanges(true, true, false);

                ResetSession();
            }
        }

        /// <summary>
        /// property
        /// </summary>
        public override string ToolName => StringTable.GetString673();
    }
}
