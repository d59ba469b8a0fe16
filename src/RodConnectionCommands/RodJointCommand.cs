/*
 * Runs an interactive marking command that builds connections between a first and a second list of
 * picked profiles, using a SectionViewModel as the session model. OnInitialize adds one menu
 * entry, creates a RodConnectionPropertiesWindow2, subscribes to its events and publishes the
 * buttons. The window's object-changed events start picking for either list. Its selection-changed
 * events remove records and marks and then call RefreshState, which enables Create only when both
 * lists hold records. Enter applies the connections under a name taken from the model's option
 * group, or built from a category, then commits the document and resets.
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
    /// RodJointCommand class
    /// </summary>
    public class RodJointCommand : MarkingCommand
    {
        /// <summary>
        /// Created in OnInitialize; AttachProfile and ReplaceProfile forward picks to it, so they
        /// need initialization to have run first.
        /// </summary>
        private RodConnectionPropertiesWindow2 _propertyWindow;

        /// <summary>
        /// Uses an as-cast: this is null when Session is not a SectionViewModel, and the handlers
        /// below would then throw.
        /// </summary>
        private SectionViewModel CommandState => Session as SectionViewModel;

        /// <summary>
        /// RodJointCommand construct
        /// </summary>
        /// <param name="commandContext">command context</param>
        /// <param name="commandId">command id</param>
        /// <param name="services">services</param>
        /// <param name="model">model</param>
        /// <param name="connectionBuilder">connection builder</param>
        public RodJointCommand(CommandContext commandContext, Guid commandId, ServiceContainer services, SectionViewModel model, RodConnectionBuilder connectionBuilder)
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
            
            // The window must exist before InitEvents subscribes, and RefreshState needs the lists
            // ready in order to set the Create button.
            CreateMenu();
            CreatePropertiesWindow();
            InitEvents();
            RefreshState();
           
            OnModeChanged();
        }

        private void InitEvents()
        {
            // Object-changed events switch picking to a list; selection-changed events remove
            // records from that list.
            _propertyWindow.FirstObjectChanged += AddSelectObjectToFirstList;
            _propertyWindow.SelectedObjectChangedFirstList += SelectModelObjectChangedFirstList;
            _propertyWindow.SecondObjectChanged += AddSelectObjectToSecondList;
            _propertyWindow.SelectedObjectChangedSecondList += SelectModelObjectChangedSecondList;
        }

        private void SelectModelObjectChangedFirstList(object obj, SelectionChangedEventArgs select)
        {
            // Each Operation among the removed objects drops its first-list records; any other
            // removed object only loses its mark below.
            foreach (var operation in ((ISelectionSource)select).ModelObjects.OfType<Operation>())
            {
                CommandState.Records().RemoveAll(element => element.Profil.Operation == operation);
            }

            // Unmarks every removed object in the document, then re-evaluates whether Create stays
            // enabled.
            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)select).ModelObjects.ToList(), false);
            RefreshState();
        }

        private void SelectModelObjectChangedSecondList(object obj, SelectionChangedEventArgs select)
        {
            // Same removal as for the first list, applied to the second list's records.
            foreach (var operation in ((ISelectionSource)select).ModelObjects.OfType<Operation>())
            {
                CommandState.SelectedRecords().RemoveAll(element => element.Profil.Operation == operation);
            }

            RodConnectionBuilder.ApplyObjectMarks(Document, MarkedObjects, Marks, ((ISelectionSource)select).ModelObjects.ToList(), false);
            RefreshState();
        }

        private void AddSelectObjectToFirstList(object sender, EventArgs e)
        {
            // Switches to first-list picking: Running stage, first-select prompt, and the model
            // made visible.
            CommandState.Layout(Stage.Running);
            CommandState.Info(CommandAction.FirstSelect);
            CommandState.IsVisible(true);

            RefreshState();
        }

        private void AddSelectObjectToSecondList(object sender, EventArgs e)
        {
            // Switches to second-list picking: Running stage, second-select prompt, and the model
            // unlocked.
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
            // Create needs at least one record in each list. For example, 2 and 0 records leave it
            // Disabled, while 2 and 1 enable it. Stop is always present and always enabled.
            if (CommandState.Records().Count > 0 && CommandState.SelectedRecords().Count > 0)
            {
                createButton = Button.Style.Default;
            }
            DefaultButton confirmDefaultButtonMove = new DefaultButton(DefaultButton.Kind.Create, createButton);
            DefaultButton stopDefaultButtonMove = new DefaultButton(DefaultButton.Kind.Stop, closeButton);
            // Both buttons are always listed; unlike the face command, there is no stage that
            // hides Create.
            List<Button> buttonsMove = new List<Button>() { confirmDefaultButtonMove, stopDefaultButtonMove };
            Automenu = new Automenu(buttonsMove.ToArray());
            // The menu is stored in the base property and also set on the running command so the
            // change shows.
            Command.Automenu = Automenu;
            
            OnModeChanged();
        }

        /// <summary>
        /// AttachProfile override method
        /// </summary>
        /// <param name="connectionEnd">connectionEnd class</param>
        /// <param name="modelObject">modelObject class</param>
        /// <param name="modelFace">modelFace class</param>
        protected override void AttachProfile(ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            // First-end picks from the base class go to the window's first-face handler.
            _propertyWindow.OnFirstFacePicked(connectionEnd, modelObject, modelFace);
        }

        /// <summary>
        /// ReplaceProfile override method
        /// </summary>
        /// <param name="connectionEnd">connectionEnd class</param>
        /// <param name="modelObject">modelObject class</param>
        /// <param name="modelFace">modelFace class</param>
        protected override void ReplaceProfile(ConnectionEnd connectionEnd, ModelObject modelObject, ModelFace modelFace)
        {
            // Second-end picks go to the window's second-face handler.
            _propertyWindow.OnSecondFacePicked(connectionEnd, modelObject, modelFace);
        }

        private void CreatePropertiesWindow()
        {
            // The window receives the services, the logger and the session model it edits.
            _propertyWindow = new RodConnectionPropertiesWindow2(Services, Logger, CommandState);
            PropertiesWindow = _propertyWindow;
        }

        private void CreateMenu()
        {
            // Adds a single entry at position 1.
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
                // Prefers the option group name from the model's Height value as the connection
                // name.
                var name = CommandState.Height().GetOptionGroupName();
                // With an empty or null group name, the name becomes a fixed prefix string
                // followed by the description of the category from GetOptionCreate.
                if (string.IsNullOrEmpty(name))
                    name = StringTable.GetString674() + TextFormatter.GetDescription<Category>(CommandState.Height().GetOptionCreate());

                // Connections are applied first; ApplyChanges and EndChanges then commit them, and
                // ResetSession clears the command for the next pair of lists.
                GetCommandHelper().ApplyConnections(CommandState, name);                
                
                Document.ApplyChanges();
                Document.EndChanges(true, true, false);

                ResetSession();
            }
        }

        /// <summary>
        /// property
        /// </summary>
        public override string ToolName => StringTable.GetString675();
    }
}
