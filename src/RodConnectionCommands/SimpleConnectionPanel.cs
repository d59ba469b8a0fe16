/*
 * Runs an interactive command that collects picks in the model and builds stiffener connections
 * from them. OnInitialize sets things up in order: base setup, the single prompt, the stiffener
 * properties window, its event handlers, then the button menu. Face picks go to the window. A
 * window selection change prunes records and redraws marks, and a window refresh sends picking
 * back to the first member. Pressing OK applies the connections from the view model, commits the
 * document changes and resets the session.
 */
using CommandContext = App.Commands.MainPlugin;
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using App.Strings;
using c;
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
    public class SimpleConnectionPanel : MarkingCommand
    {
        private StiffenerPropertiesWindow propertiesWindow;

        /// <summary>
        /// Session is cast with as, so this is null when Session is not a RodViewModel, and that
        /// null would reach the window constructor and ApplyConnections.
        /// </summary>
        private RodViewModel ViewModel
          => Session as RodViewModel;

        public SimpleConnectionPanel(CommandContext context, Guid id, ServiceContainer services, RodViewModel viewModel, RodConnectionBuilder builder)
          : base(context, id, services, viewModel, builder)
        { }

        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            RegisterPrompts();
            // Must run before SubscribeWindowEvents; otherwise the null guard there skips
            // subscription without error, and window events are never handled.
            CreatePropertiesWindow();
            SubscribeWindowEvents();
            RefreshState();
            OnModeChanged();
        }

        private void SubscribeWindowEvents()
        {
            // Guards against subscribing before the window has been created.
            if (propertiesWindow is null)
                return;
            propertiesWindow.Refreshed += OnRefreshed;
            propertiesWindow.SelectionChanged += OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, a.SelectionChangedEventArgs e)
        {
            // Records whose operation was deselected are removed before the marks are redrawn.
            foreach (var operation in ((ISelectionSource)e).GetObjects().OfType<Operation>())
                Session.Records().RemoveAll(t => t.Profil.GetOperation() == operation);
            // Marks are rebuilt from the objects of the same event, and RefreshState then reruns
            // so the OK button matches the pruned record list.
            RodConnectionBuilder.ApplyObjectMarks(GetDocument(), MarkedObjects, Marks, ((ISelectionSource)e).GetObjects().ToList<ModelObject>(), false);
            RefreshState();
        }

        private void OnRefreshed(object sender, EventArgs e)
        {
            // Works on ViewModel rather than Session; these are the same object when the cast
            // succeeds, and ViewModel is null otherwise.
            ViewModel.Layout(Stage.Running);
            ViewModel.Info(CommandAction.PickFirst);
            ViewModel.IsVisible(false);
            RefreshState();
        }

        protected override void RefreshState()
        {
            Button.Style closeStyle = Button.Style.Disabled;
            Button.Style cancelStyle = Button.Style.Normal;
            // This panel needs only one list to be non-empty for OK to be enabled.
            if (Session.Records().Count > 0)
                closeStyle = Button.Style.Normal;
            DefaultButton close = new DefaultButton(DefaultButton.Kind.Ok, closeStyle);
            DefaultButton cancel = new DefaultButton(DefaultButton.Kind.Cancel, cancelStyle);
            // Unlike the profile panel, this one always shows both OK and Cancel.
            var list = new List<Button>() { close, cancel };
            // The menu is rebuilt on every call and assigned to both the panel and the command, so
            // they share the same instance.
            Automenu = new Automenu(list.ToArray());
            Command.Automenu = Automenu;
            OnModeChanged();
        }

        /// <summary>
        /// Every face pick is routed here to the window, because ReplaceProfile ignores its picks.
        /// </summary>
        protected override void AttachProfile(ConnectionEnd end, ModelObject modelObject, ModelFace face)
          => propertiesWindow.OnModelFaceSelected(end, modelObject, face);

        /// <summary>
        /// Intentionally left empty: this command has no second pick role.
        /// </summary>
        protected override void ReplaceProfile(ConnectionEnd end, ModelObject modelObject, ModelFace face)
        { }

        private void CreatePropertiesWindow()
        {
            propertiesWindow = new StiffenerPropertiesWindow(Services, Logger, ViewModel);
            PropertiesWindow = propertiesWindow;
        }

        private void RegisterPrompts()
          => RegisterPrompt(1, StringTable.GetString587(), StringTable.GetString588(), true);

        public override void OnKeyPressed(KeyEventArgs e)
        {
            base.OnKeyPressed(e);
            if (e.Code != KeyCode.Ok)
                return;
            // Same commit order as the profile panel, but under the stiffener connection name.
            GetCommandHelper().ApplyConnections(ViewModel, ResourceStrings.GetStiffenerConnectionName());
            // Changes are applied before EndChanges closes the edit, and ResetSession runs only
            // after the document is committed.
            GetDocument().ApplyChanges();
            GetDocument().EndChanges(true, true, false);
            ResetSession();
        }

        public override string ToolName
        {
            get { return StringTable.GetString591(); }
        }
    }
}
