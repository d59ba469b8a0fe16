/*
 * Interactive selection command that collects 3D nodes and vertices into a points list inside one
 * open document change. Initialization opens the change, adds the two object-type filters to slot
 * 1, builds an OK/Cancel automenu, and builds a properties window holding a multi-select points
 * control. Key handling ends the command: key code 1014 applies the changes and commits them
 * unless the path has no points, while 1021 or 10001 discard them. OnExit cancels any change that
 * is still open.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using App.Commands;
using App.Resources;
using Bootstrap;
using E;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;

namespace App.Selection
{
    [Obfuscation(Exclude = false)]
    public class PolylineSplineCommand : SelectionCommand
    {
        private ObjectSelectControl _pointsControl;
        private MarkManager _markManager;
        private List<KeyValuePair<Object3D, MarkManager.Style>> _markedObjects = new List<KeyValuePair<Object3D, MarkManager.Style>>();

        public PolylineSplineCommand(MainPlugin plugin, Guid commandId, IResolver settings)
            : base(plugin, commandId, settings)
        {
        }

        public override string GetName()
        {
            return StringTable.GetString160();
        }

        /// <summary>
        /// Set to null when the command is cancelled; while it is null, the 1014 branch treats the
        /// path as non-empty and commits.
        /// </summary>
        public PolylineSplinePath3D Path { get; private set; }

        public override void OnInitialize(InitializeEventArgs args)
        {
            base.OnInitialize(args);
            _markManager = new MarkManager();
            ClearOwnObjects();
            // Opens the document change that the key handler later ends or cancels, and that
            // OnExit cancels if it is still open.
            args.Document.BeginChanges(CommandTexts.CC());
            AddFilters();
            CreateAutomenu();
            CreatePropertiesWindow();
        }

        private void AddFilters()
        {
            // Both filters go to slot 1 and start active.
            AddObjectTypeFilter(1, ObjectType.Node3D, CommandTexts.hB(), true);
            AddObjectTypeFilter(1, ObjectType.Vertex, CommandTexts.QP(), true);
        }

        private void CreatePropertiesWindow()
        {
            ControlsWindowForm form = new ControlsWindowForm(StringTable.GetString161());
            form.Caption = CommandTexts.Cb();

            // The user cannot add, clear or remove entries directly, because those tools are
            // hidden below.
            _pointsControl = new ObjectSelectControl(StringTable.GetString162(), ObjectSelectControlMode.Multiple);
            _pointsControl.Label = CommandTexts.Hu();
            _pointsControl.LabelPosition = LabelPosition.Top;
            _pointsControl.AllowUserAdd = ToolVisibility.Hidden;
            _pointsControl.AllowUserClear = ToolVisibility.Hidden;
            _pointsControl.AllowUserRemove = ToolVisibility.Hidden;
            _pointsControl.Mode = ObjectSelectControlMode.Multiple;
            form.Controls.Add(_pointsControl);

            TFlex.Command.PropertiesWindow window = new TFlex.Command.PropertiesWindow();
            window.Caption = CommandTexts.Hg();
            window.AppendBaseForm(form);
            PropertiesWindow = window;
        }

        private void CreateAutomenu()
        {
            TFlex.Command.Button.Style okStyle = TFlex.Command.Button.Style.Normal;
            if (Path != null)
                okStyle = TFlex.Command.Button.Style.Normal;

            Automenu = new TFlex.Command.Automenu(new TFlex.Command.Button[]
            {
                new DefaultButton(DefaultButton.Kind.OK, okStyle),
                new DefaultButton(DefaultButton.Kind.Cancel)
            });
            // The same automenu is stored on this class and also on the underlying command object.
            Command.Automenu = Automenu;
            SetCurrentCommand(1);
        }

        protected override void OnKeyEvent(KeyPressArgs args)
        {
            base.OnKeyEvent(args);

            int keyCode = (int)args.GetKeyCode();
            if (keyCode == 1014)
            {
                // With no path, isEmpty stays false, so the change is committed rather than
                // cancelled.
                bool isEmpty = false;
                if (Path != null)
                    isEmpty = Path.Points.Length == 0;

                // Changes are applied before choosing between cancel and commit, so an empty path
                // is still rolled back after being applied.
                args.GetKeyArgs().Document.ApplyChanges(true);
                if (isEmpty)
                    args.GetKeyArgs().Document.CancelChanges();
                else
                    args.GetKeyArgs().Document.EndChanges(true, true);

                Command.GoToPrevState();
                return;
            }

            // Any other key code gets only the base handling.
            if (keyCode != 1021 && keyCode != 10001)
                return;

            // The path and the listed points are cleared together with the document change.
            Path = null;
            _pointsControl.Objects.Clear();
            args.GetKeyArgs().Document.CancelChanges();
            Command.GoToPrevState();
        }

        public override void OnExit(ExitEventArgs args)
        {
            // Cancels only when a change is still open, such as when the command exits without
            // either key branch having run.
            if (args.Document.IsChanging())
                args.Document.CancelChanges();

            base.OnExit(args);
        }
    }
}
