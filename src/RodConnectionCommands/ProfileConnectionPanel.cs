/*
 * Runs the two-pick profile connection tool and ties the properties window to the session and its
 * automenu. Initialization registers two prompts, creates the window, subscribes to its events and
 * builds the first automenu. The window's change events switch the session into the running stage
 * with the matching pick action. Its selection events drop records whose profile belongs to a
 * deselected operation and re-mark the objects. Face picks are forwarded to the window, and the Ok
 * key applies the connections, commits the document changes and resets the session.
 */
using CommandContext = App.Commands.MainPlugin;
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using App.Strings;
using c;
using D;
using E;
using g;
using J;
using M;
using ParameterDialogs;
using RodConnections;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ResourceStrings = E.ResourceStrings;

namespace RodConnectionCommands
{
    public class ProfileConnectionPanel : MarkingCommand
    {
        /// <summary>
        /// Created in CreatePropertiesWindow and also published through the base PropertiesWindow
        /// property, so both refer to the same instance.
        /// </summary>
        private RodConnectionPropertiesWindow propertiesWindow;

        /// <summary>
        /// The window is built from this value; it is null when Session is not a
        /// RodConnectionViewModel.
        /// </summary>
        private RodConnectionViewModel ViewModel
          => Session as RodConnectionViewModel;

        public ProfileConnectionPanel(CommandContext context, Guid id, ServiceContainer services, RodConnectionViewModel viewModel, RodConnectionBuilder builder)
          : base(context, id, services, viewModel, builder)
        { }

        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            RegisterPrompts();
            // Must run before SubscribeWindowEvents, which dereferences propertiesWindow and would
            // throw on null.
            CreatePropertiesWindow();
            SubscribeWindowEvents();
            RefreshState();
            OnModeChanged();
        }

        private void SubscribeWindowEvents()
        {
            propertiesWindow.ExecutionChanged += OnExecutionChanged;
            propertiesWindow.ExecutionSelectionChanged += OnExecutionSelectionChanged;
            propertiesWindow.EndPlateChanged += OnEndPlateChanged;
            propertiesWindow.EndPlateSelectionChanged += OnEndPlateSelectionChanged;
        }

        private void OnExecutionSelectionChanged(object sender, a.SelectionChangedEventArgs e)
        {
            // Execution selections prune Records, while end-plate selections prune
            // SelectedRecords. Either way, every record whose profile's operation is among the
            // selected objects is removed before marks are reapplied.
            foreach (var operation in ((ISelectionSource)e).GetObjects().OfType<Operation>())
                Session.Records().RemoveAll(t => t.Profil.GetOperation() == operation);
            RodConnectionBuilder.ApplyObjectMarks(GetDocument(), MarkedObjects, Marks, ((ISelectionSource)e).GetObjects().ToList<ModelObject>(), false);
            RefreshState();
        }

        private void OnEndPlateSelectionChanged(object sender, a.SelectionChangedEventArgs e)
        {
            foreach (var operation in ((ISelectionSource)e).GetObjects().OfType<Operation>())
                Session.SelectedRecords().RemoveAll(t => t.Profil.GetOperation() == operation);
            RodConnectionBuilder.ApplyObjectMarks(GetDocument(), MarkedObjects, Marks, ((ISelectionSource)e).GetObjects().ToList<ModelObject>(), false);
            RefreshState();
        }

        private void OnExecutionChanged(object sender, EventArgs e)
        {
            // Both change handlers put the session into Running, but they choose different pick
            // actions and clear different flags: IsVisible here, IsLocked for the end plate.
            Session.Layout(Stage.Running);
            Session.Info(CommandAction.PickFirst);
            Session.IsVisible(false);
            RefreshState();
        }

        private void OnEndPlateChanged(object sender, EventArgs e)
        {
            Session.Layout(Stage.Running);
            Session.Info(CommandAction.PickSecond);
            Session.IsLocked(false);
            RefreshState();
        }

        /// <summary>
        /// Rebuilds the automenu from scratch. Ok stays disabled until both record lists hold at
        /// least one entry; for example, 2 Records and 0 SelectedRecords leave it disabled. While
        /// the layout is Aborted, only Cancel is offered.
        /// </summary>
        protected override void RefreshState()
        {
            Button.Style closeStyle = Button.Style.Disabled;
            Button.Style cancelStyle = Button.Style.Normal;
            if (Session.Records().Count > 0 && Session.SelectedRecords().Count > 0)
            {
                closeStyle = Button.Style.Normal;
            }
            DefaultButton close = new DefaultButton(DefaultButton.Kind.Ok, closeStyle);
            DefaultButton cancel = new DefaultButton(DefaultButton.Kind.Cancel, cancelStyle);
            var list = Session.Layout() == Stage.Aborted ? new List<Button>() { cancel } : new List<Button>() { close, cancel };
            Automenu = new Automenu(list.ToArray());
            // The new automenu is stored locally and also assigned to the command; without the
            // second assignment the command would keep showing the old buttons.
            Command.Automenu = Automenu;
            OnModeChanged();
        }

        protected override void AttachProfile(ConnectionEnd end, ModelObject modelObject, ModelFace face)
          => propertiesWindow.HandleExecutionFacePick(end, modelObject, face);

        protected override void ReplaceProfile(ConnectionEnd end, ModelObject modelObject, ModelFace face)
          => propertiesWindow.HandleEndPlateFacePick(end, modelObject, face);

        private void CreatePropertiesWindow()
        {
            propertiesWindow = new RodConnectionPropertiesWindow(Services, Logger, ViewModel);
            propertiesWindow.ContentsRefreshed += OnContentsRefreshed;
            PropertiesWindow = propertiesWindow;
        }

        private void RegisterPrompts()
        {
            // The two prompts, keyed 1 and 4, share the same first string and differ only in the
            // second.
            RegisterPrompt(1, StringTable.GetString587(), StringTable.GetString588(), true);
            RegisterPrompt(4, StringTable.GetString587(), ResourceStrings.GetEndPlatePrompt(), true);
        }

        private void OnContentsRefreshed(object sender, EventArgs e)
        {
            // Saves the current stage into ResetMode before switching to Aborted, so that
            // ApplySelection can later return to it.
            ResetMode = Session.Layout();
            Session.Layout(Stage.Aborted);
            RefreshState();
            OnModeChanged();
        }

        protected override void ApplySelection(ModelObject modelObject, ConnectionValue value)
        {
            if (value == null)
                return;
            // Selections whose item has a description are accepted only when that description's
            // type code matches the StringTable value. Values with no item or no description pass
            // this check.
            if (value.Item?.Description != null && a.ItemTypes.GetCode(value.Item.Description.Type) != StringTable.GetString589())
                return;
            propertiesWindow.SetParameter(value, value.Name);
            // Restores the stage that OnContentsRefreshed saved, which ends the Aborted state and
            // brings the Ok button back.
            Session.Layout(ResetMode);
        }

        public override void OnKeyPressed(KeyEventArgs e)
        {
            base.OnKeyPressed(e);
            // The base handler always sees the key first; only Ok goes on to commit.
            if (e.Code != KeyCode.Ok)
                return;
            // Connections are applied before the document changes are applied and ended, and the
            // session is reset only after that, ready for a new pair of picks.
            GetCommandHelper().ApplyConnections(ViewModel, ResourceStrings.GetProfileConnectionName());
            GetDocument().ApplyChanges();
            GetDocument().EndChanges(true, true, false);
            ResetSession();
        }

        public override string ToolName
        {
            get { return StringTable.GetString590(); }
        }
    }
}
