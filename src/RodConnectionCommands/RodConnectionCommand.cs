/*
 * Runs an interactive rod-connection command on a SectionModel session, with a RodConnectionPanel
 * as its properties window. OnInitialize registers the pick filters, creates the panel, hooks its
 * events and builds the button menu, in that order because the hooks need the panel. Panel events
 * switch the session's stage and info, drop records or faces tied to the objects they carry,
 * reapply object marks and call RefreshState. RefreshState rebuilds the apply and cancel buttons
 * from the record lists. The pick overrides forward to the panel, and one key code commits the
 * connections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Automenu = TFlex.Command.Automenu;
using Button = TFlex.Command.Button;

namespace RodConnectionCommands
{
    public class RodConnectionCommand : ParameterDialogs.MarkingCommand
    {
        // Fields
        private RodConnections.RodConnectionPanel panel;

        // Methods
        private SectionModel GetSectionModel()
        {
            // Yields null when the session isn't a SectionModel, because the cast uses as.
            return Session as SectionModel;
        }

        public RodConnectionCommand(App.Commands.MainPlugin context, Guid commandId, c.ServiceContainer services, SectionModel model, RodConnections.RodConnectionBuilder builder)
            : base(context, commandId, services, model, builder)
        {
        }

        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            RegisterFilters();
            CreatePanel();
            SubscribeEvents();
            RefreshState();
            base.OnModeChanged();
        }

        private void SubscribeEvents()
        {
            // Each Subscribe method is called twice, once with a plain handler and once with a
            // handler that takes SelectionChangedEventArgs.
            panel.SubscribeItemChanged(new EventHandler(OnItemChanged));
            panel.SubscribeItemChanged(new EventHandler<a.SelectionChangedEventArgs>(OnItemSelectionRemoved));
            panel.SubscribeApplied(new EventHandler(OnApplied));
            panel.SubscribeApplied(new EventHandler<a.SelectionChangedEventArgs>(OnAppliedSelectionRemoved));
            panel.SubscribeReset(new EventHandler(OnReset));
            panel.SubscribeReset(new EventHandler<a.SelectionChangedEventArgs>(OnResetSelectionRemoved));
        }

        private void OnResetSelectionRemoved(object sender, a.SelectionChangedEventArgs e)
        {
            A.ISelectionSource selection = e;
            // An empty selection ends here, since only the first object is matched below.
            if (selection.GetObjects().Length == 0)
            {
                return;
            }
            // The match uses reference identity with the first selected object, and only the first
            // matching selected record has its face cleared.
            var rodConnectionGroupedRecord = Session.SelectedRecords().FirstOrDefault(record => ReferenceEquals(record.ModelObjectFace, selection.GetObjects()[0]));
            if (rodConnectionGroupedRecord == null)
            {
                return;
            }
            rodConnectionGroupedRecord.ModelObjectFace = null;
            RodConnections.RodConnectionBuilder.ApplyObjectMarks(base.GetDocument(), MarkedObjects, Marks, selection.GetObjects().ToList(), false);
            RefreshState();
        }

        private void OnReset(object sender, EventArgs e)
        {
            Session.Layout(ParameterDialogs.Stage.Paused);
            Session.Info(g.CommandAction.Second);
            RefreshState();
        }

        private void OnItemChanged(object sender, EventArgs e)
        {
            Session.Layout(ParameterDialogs.Stage.Running);
            Session.Info(g.CommandAction.First);
            Session.IsVisible(true);
            RefreshState();
        }

        private void OnApplied(object sender, EventArgs e)
        {
            Session.Layout(ParameterDialogs.Stage.Running);
            Session.Info(g.CommandAction.Second);
            Session.IsLocked(false);
            RefreshState();
        }

        private void OnItemSelectionRemoved(object sender, a.SelectionChangedEventArgs e)
        {
            A.ISelectionSource selection = e;
            // Every record whose profile belongs to one of the selected operations is removed.
            // Objects that aren't Operation are skipped here but are still passed to
            // ApplyObjectMarks below.
            foreach (var operation in selection.GetObjects().OfType<Operation>())
            {
                var target = operation;
                Session.Records().RemoveAll(record => record.Profil.GetOperation() == target);
            }

            panel.Refresh();

            RodConnections.RodConnectionBuilder.ApplyObjectMarks(base.GetDocument(), MarkedObjects, Marks, selection.GetObjects().ToList(), false);
            RefreshState();
        }

        private void OnAppliedSelectionRemoved(object sender, a.SelectionChangedEventArgs e)
        {
            A.ISelectionSource selection = e;
            foreach (var operation in selection.GetObjects().OfType<Operation>())
            {
                var target = operation;
                // ClearHoleSelection runs once for each operation in the selection. Records are
                // removed from SelectedRecords here, not from Records as in
                // OnItemSelectionRemoved.
                panel.ClearHoleSelection();
                Session.SelectedRecords().RemoveAll(record => record.Profil.GetOperation() == target);
            }

            RodConnections.RodConnectionBuilder.ApplyObjectMarks(base.GetDocument(), MarkedObjects, Marks, selection.GetObjects().ToList(), false);
            RefreshState();
        }

        private void CreatePanel()
        {
            panel = new RodConnections.RodConnectionPanel(Services, Logger, GetSectionModel());
            base.PropertiesWindow = panel;
        }

        private void RegisterFilters()
        {
            AddFilter(1, App.Strings.StringTable.GetString587(), App.Strings.StringTable.GetString588(), true);
            AddFilter(2, ObjectType.Dim3DRadius, App.Strings.StringTable.GetString86(), true);
        }

        protected override void RefreshState()
        {
            // The apply button stays Extended unless records exist and either no record is
            // selected or the first selected record has a face. For example, 2 records with 1
            // selected and no face keep Extended, while 2 records with none selected switch it to
            // Default.
            var applyStyle = DefaultButton.Style.Extended;
            var cancelStyle = DefaultButton.Style.Default;
            if (Session.Records().Count > 0 && Session.SelectedRecords().Count > 0 && Session.SelectedRecords()[0].ModelObjectFace != null ||
                    Session.Records().Count > 0 && Session.SelectedRecords().Count == 0)
            {
                applyStyle = DefaultButton.Style.Default;
            }

            DefaultButton item = new DefaultButton((DefaultButton.Kind)0, applyStyle);
            DefaultButton item2 = new DefaultButton((DefaultButton.Kind)2, cancelStyle);
            var list = new List<Button> { item, item2 };
            // A new Automenu is built and assigned to the command on every refresh, before the
            // base mode change runs.
            Automenu = new Automenu(list.ToArray());
            Command.Automenu = Automenu;
            base.OnModeChanged();
        }

        protected override void AttachProfile(J.ConnectionEnd end, ModelObject modelObject, ModelFace face)
        {
            // Attached profiles go to the panel as the primary rod record, while ReplaceProfile
            // sends them as the secondary one.
            panel.CollectPrimaryRodRecord(end, modelObject, face);
        }

        protected override void ReplaceProfile(J.ConnectionEnd end, ModelObject modelObject, ModelFace face)
        {
            panel.CollectSecondaryRodRecord(end, modelObject, face);
        }

        protected override void OnPicked(ModelObject modelObject, ModelFace face)
        {
            panel.SetHoleFace(modelObject, face);
        }

        public override void OnKeyPressed(KeyEventArgs e)
        {
            base.OnKeyPressed(e);
            // Base handling runs first. Key code 1014 then applies the connections with the member
            // code and commits the document changes before the session is reset, in that order.
            if ((int)e.Code == 1014)
            {
                base.GetCommandHelper().ApplyConnections(GetSectionModel(), GetSectionModel().memberData.Code);
                base.GetDocument().ApplyChanges();
                base.GetDocument().EndChanges(true, true, false);
                base.ResetSession();
            }
        }
    }
}
