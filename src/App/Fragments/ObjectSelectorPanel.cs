/*
 * Builds a tool window whose grid holds a multi-object picker in the top cell and, below it, a
 * frame wrapping a viewer control. Notifications from both inner controls are re-raised through
 * the panel's own public events, so callers subscribe only here. The getters read the viewer's
 * choosers: the primary group's first chooser, and the secondary group's first and second
 * choosers. The constructor runs Initialize, which must happen before any other member because
 * every member reaches through the picker or the viewer.
 */
using ManipulatorEventArgs = App.Fragments.Railings.ManipulatorEventArgs;
namespace App.Fragments
{
    using Resources2 = global::Localization.Resources2;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Dialogs;
    using TFlex.Model;
    using A;
    using a;
    using e;
    using m;
    using I;
    using App.Text.Railings;
    using ParameterDialogs;

    public class ObjectSelectorPanel
    {
        public ObjectSelectorPanel()
        {
            Initialize();
        }

        public event EventHandler<ManipulatorEventArgs> Manipulated;

        public event EventHandler<ItemEventArgs> Changed;

        public event PanelEvents.ObjectsClearedHandler SelectionChanged;

        public event EventHandler<ItemEventArgs> Activated;

        public event EventHandler<ItemEventArgs> Deleted;

        public event EventHandler<ItemEventArgs> Cancelled;

        public event EventHandler ModelObjectWasSelected;

        public event EventHandler CleanMarks;

        public GridControl Grid { get; set; }

        public ControlsWindowForm Window { get; set; }

        private void Initialize()
        {
            Window = new ControlsWindowForm();
            Window.Caption = Localization.Resources2.DrawMarker();

            // The grid is created with the arguments 2 and 1, and it later receives controls only
            // at cells (0,0) and (1,0).
            Grid = new GridControl(StringTable.GetString324(), 2, 1);
            
            ModelObjectChooser = new MultiObjectPicker(ParameterDialogs.Railings.ResourceStrings.TextThirteen, null, true, 0d);
            ModelObjectChooser.ModelObjectChanged += OnModelObjectWasChanged;
            ModelObjectChooser.ModelObjectSelected += OnModelObjectWasSelected;
            // Both the change and removal notifications ignore their event args and raise
            // SelectionChanged with a new list built from ModelObjects() at that moment. Handlers
            // therefore get a copy, not the picker's live sequence.
            ModelObjectChooser.SelectedObjectsChanged += (sender, e) => OnListWasChanged(sender, ModelObjectChooser.ModelObjects().ToList());
            ModelObjectChooser.SelectedObjectsRemoved += (sender, e) => OnListWasChanged(sender, ModelObjectChooser.ModelObjects().ToList());
            
            NamedObjectViewer = new NameObjectViewer();
            // The viewer's events are renamed on the way out: TargetSelected becomes Activated,
            // SourceSelected becomes Deleted, and TargetDeselected becomes Cancelled.
            NamedObjectViewer.Manipulated += OnManipulated;
            NamedObjectViewer.TargetSelected += OnTargetSelected;
            NamedObjectViewer.SourceSelected += OnSourceSelected;
            NamedObjectViewer.TargetDeselected += OnTargetDeselected;
            
            FrameControl frame = new FrameControl(StringTable.GetString466());
            frame.AutoAddLabelColon = true;
            // The viewer's root control goes inside the frame, not straight into the grid, so it
            // appears under the frame's header.
            frame.Children.Add(NamedObjectViewer.RootControl);
            frame.HeaderText = Localization.Resources2.TextLabelText();
            
            Grid.SetControl(0, 0, ModelObjectChooser.RootControl);
            Grid.SetControl(1, 0, frame);
            // The grid is added to the window only after both of its cells have been filled.
            Window.Controls.Add(Grid);
        }
        
        /// <summary>
        /// Выбор модели
        /// </summary>
        private MultiObjectPicker ModelObjectChooser { get; set; }
        
        private NameObjectViewer NamedObjectViewer { get; set; }

        private void OnCleanMarks(object sender, EventArgs e)
        {
            CleanMarks?.Invoke(sender, e);
        }

        private void OnModelObjectWasSelected(object sender, EventArgs e)
        {
            ModelObjectWasSelected?.Invoke(sender, e);
        }

        private void OnListWasChanged(object sender, List<ModelObject> e)
        {
            SelectionChanged?.Invoke(sender, e);
        }
        
        private void OnModelObjectWasChanged(object sender, ItemEventArgs e)
        {
            Changed?.Invoke(sender, e);
        }
        
        public void SetSelectAll(bool visible)
        {
            ModelObjectChooser.Show(visible);
        }

        public void AddObject(ModelObject o)
        {
            // Assigning SelectedModelObject hands the object to the picker; AddItem below adds to
            // the viewer instead.
            ModelObjectChooser.SelectedModelObject = o;
        }

        public ModelObject GetFirstSelected()
        {
            // Returns null when the picker holds no objects. With objects A and B, it returns A.
            // ModelObjects() is evaluated twice, once for Any and once for First.
            return ModelObjectChooser.ModelObjects().Any() ? ModelObjectChooser.ModelObjects().First() : null;
        }

        private void OnManipulated(object sender, ManipulatorEventArgs e)
        {
            Manipulated?.Invoke(sender, e);
        }

        private void OnTargetSelected(object sender, ItemEventArgs e)
        {
            Activated?.Invoke(sender, e);
        }

        private void OnSourceSelected(object sender, ItemEventArgs e)
        {
            Deleted?.Invoke(sender, e);
        }

        private void OnTargetDeselected(object sender, ItemEventArgs e)
        {
            Cancelled?.Invoke(sender, e);
        }

        /// <summary>
        /// RemoveItem, AddItem and SelectItem act only on the viewer and leave the picker's list
        /// untouched.
        /// </summary>
        public void RemoveItem(ModelObject o)
        {
            NamedObjectViewer.RemoveItem(o);
        }

        public void AddItem(ModelObject o)
        {
            NamedObjectViewer.AddItem(o);
        }

        public void SelectItem(ModelObject o)
        {
            NamedObjectViewer.SelectItem(o);
        }

        public ModelObject GetPrimaryObject()
        {
            // Unlike the Id variant below, the selected object is returned as is, so the result is
            // null when the chooser has no selection.
            return NamedObjectViewer.PrimaryGroup().FirstChooser().SelectedModelObject;
        }
        
        public ObjectId GetPrimaryObjectId()
        {
            // When nothing is selected, the null-conditional yields null and the default ObjectId
            // is returned in its place.
            return NamedObjectViewer.PrimaryGroup().FirstChooser().SelectedModelObject?.ObjectId ?? default(ObjectId);
        }

        public ModelObject GetSecondaryObject()
        {
            return NamedObjectViewer.SecondaryGroup().FirstChooser().SelectedModelObject;
        }
        
        public ObjectId GetSecondaryObjectId()
        {
            return NamedObjectViewer.SecondaryGroup().FirstChooser().SelectedModelObject?.ObjectId ?? default(ObjectId);
        }

        public string GetSecondaryName()
        {
            return NamedObjectViewer.SecondaryGroup().FirstChooser().SelectedModelObject?.Name;
        }

        public ModelObject GetTertiaryObject()
        {
            // The tertiary values come from the secondary group's second chooser; there is no
            // third group.
            return NamedObjectViewer.SecondaryGroup().SecondChooser().SelectedModelObject;
        }
        
        public ObjectId GetTertiaryObjectId()
        {
            return NamedObjectViewer.SecondaryGroup().SecondChooser().SelectedModelObject?.ObjectId ?? default(ObjectId);
        }
        
        public string GetTertiaryName()
        {
            return NamedObjectViewer.SecondaryGroup().SecondChooser().SelectedModelObject?.Name;
        }

        public InputKind.InputKindValue GetSettings()
        {
            // The getter overload of DrawMarkerSettings reads the viewer's current settings, and
            // ApplySettings pushes a value back through the setter overload.
            return NamedObjectViewer.DrawMarkerSettings();
        }

        public void ApplySettings(InputKind.InputKindValue settings)
        {
            NamedObjectViewer.DrawMarkerSettings(settings);
        }
        
        /// <summary>
        /// Очистить список.
        /// </summary>
        public void ClearSelection()
        {
            // Only the picker's list is cleared; the viewer's marks stay until ResetState runs.
            ModelObjectChooser.Clear();
        }
        
        public void ResetState()
        {
            // ResetState clears the viewer's marks but leaves the picker's selection in place.
            NamedObjectViewer.ClearMarks();
        }
    }
}
