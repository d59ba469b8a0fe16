using System;
using System.Collections.Generic;
using System.ComponentModel;
using a;
using c;
using D;
using e;
using E;
using f;
using F;
using g;
using H;
using h;
using i;
using I;
using j;
using J;
using l;
using M;
using Strings;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
// 042's command layer under this part's names: the command base (the running plug-in, the document's id, the
// container), the running plug-in, the container, a picked object and a key press.
using App.Commands;
using PluginHost = App.Commands.MainPlugin;
using ModelContext = Bootstrap.IResolver;
using CursorEvent = App.Selection.PickEventArgs;
using PropertiesWindowForm = TFlex.Dialogs.ControlsWindowForm;
using PlateSettingsResult = Configuration.ConfigurationResult;

namespace AnchorPlate
{
    /// <summary>
    /// Runs in one of three modes. Standalone owns the undo transaction, pick filters and form
    /// disposal, and keeps running after a commit for the next batch of plates. Nested and
    /// NestedEdit only build the form and automenu, then hand control back with GoToPrevState.
    /// </summary>
    public class AnchorPlateCommand : ModelCommandBase
    {
        /// <summary>
        /// Every highlight is added and removed with this one style. RemoveMark depends on it,
        /// because it matches entries by both the object and the style.
        /// </summary>
        private const MarkManager.Style MarkStyle = (MarkManager.Style)16;

        /// <summary>
        /// Created lazily by EnsureForm. Most handlers dereference it without a check, so they rely
        /// on OnInitialize having run first.
        /// </summary>
        private AnchorPlatePropertiesForm _form;

        /// <summary>
        /// Current plate parameters. OnFormPropertyChanged and CreateAtPoint refresh it from the
        /// form, and LoadExisting leaves it set to the data of the last plate it loads.
        /// </summary>
        private AnchorPlateData _plateData = null;

        /// <summary>
        /// Layout settings. While null, CreateAtPoint, CreateFromSource and UpdateLayout skip
        /// building layouts. ShowSettingsDialog creates an empty set on demand and replaces it with
        /// the dialog's result.
        /// </summary>
        private FragmentSet _settings = null;

        /// <summary>
        /// Follows the form's layout check box. When false, UpdateLayout builds no new layouts and
        /// RefreshLayout deletes existing layout operations.
        /// </summary>
        private bool _layoutEnabled;

        /// <summary>
        /// Read by the calling command after a nested run: set to true by the cancel keys and to
        /// false by the commit key.
        /// </summary>
        private bool _cancelled;

        /// <summary>
        /// A single transform tool covers every plate in both lists. It is created for the first
        /// item by LoadSelection or AttachManipulator, and other plates are added to it with Add.
        /// </summary>
        private TransformManipulator _manipulator;

        /// <summary>
        /// Set in OnInitialize. Until then, RebuildAll rebuilds the automenu itself.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Menu flags set on this builder accumulate across handlers. A standalone commit replaces
        /// it with a fresh builder so the flags start over.
        /// </summary>
        private ConnectorMenuBuilder _menu;

        /// <summary>
        /// Receives the id of each PointsLCS that CreateAtPoint creates for a node or vertex pick.
        /// </summary>
        private readonly List<uint> _createdLcsIds = new List<uint>();

        /// <summary>
        /// Guard for EnsureForm. RecreateForm clears it so that a new form is constructed.
        /// </summary>
        private bool _formCreated;

        /// <summary>
        /// Names the LCS of a source fragment that plates attach to. It is toggled between the two
        /// names in LcsNames and restored from a plate's attribute in LoadExisting.
        /// </summary>
        private string _lcsName = LcsNames.Primary;

        /// <summary>
        /// The view's semitransparent draw mode as it was at OnInitialize. Cleanup puts it back,
        /// because one key toggles it during the command.
        /// </summary>
        private bool _semitransparentMode;

        /// <summary>
        /// Base face chosen in the face-pick state or restored from a layout. UpdateState treats
        /// it, or _baseWorkplane, as the base reference being set.
        /// </summary>
        private ModelFace _baseFace;

        /// <summary>
        /// Bearing face, either picked directly, found automatically by AssignBearingFace or
        /// CollectParameters, or restored from a layout.
        /// </summary>
        private ModelFace _bearingFace;

        /// <summary>
        /// Set when a workplane is picked as the base. UpdateState accepts it in place of a base
        /// face.
        /// </summary>
        private Workplane _baseWorkplane = null;

        /// <summary>
        /// UpdateState accepts a non-null value here in place of a bearing face.
        /// </summary>
        private Workplane _bearingWorkplane = null;

        /// <summary>
        /// Object id of the operation that owns the bearing face. ClearBearingMarks uses it to
        /// remove that operation's highlight.
        /// </summary>
        private ObjectId? _bearingOperationId = null;

        /// <summary>
        /// Bearing operations chosen explicitly or loaded from layouts. Null until one of those
        /// happens.
        /// </summary>
        private List<ObjectId> _bearingOperationIds = null;

        /// <summary>
        /// Flip state pushed to every layout. One key toggles it.
        /// </summary>
        private bool _flipped;

        /// <summary>
        /// The ending shape type remembered while the layout is switched off, so that switching it
        /// back on restores the same shape instead of the straight one.
        /// </summary>
        private SavedValue _savedShapeType;

        /// <summary>
        /// The complete highlight list. After each change the whole list is passed to
        /// MarkManager.Add again.
        /// </summary>
        private List<KeyValuePair<Object3D, MarkManager.Style>> _marks;

        /// <summary>
        /// Resolved from the container in the constructor and used to build SourceFragments when
        /// LoadExisting restores source-based plates.
        /// </summary>
        private readonly PlateBuilder _builder;

        /// <summary>
        /// Plates created during this run of the command. Cancel reverts them with Revert(false).
        /// </summary>
        private List<FragmentItem> _newItems = new List<FragmentItem>();

        /// <summary>
        /// Plates loaded for editing by LoadExisting. Cancel reverts them with Revert(true), and
        /// their presence switches the undo name to the edit variant.
        /// </summary>
        private List<FragmentItem> _existingItems = new List<FragmentItem>();

        private MarkManager _markManager;

        /// <summary>
        /// Passed to the properties form when EnsureForm constructs it.
        /// </summary>
        private readonly PrimaryMode _primaryMode;

        private List<AnchorPlateData> _plates = new List<AnchorPlateData>();

        /// <summary>
        /// Fitting holes supplied through AddSources before OnInitialize. LoadSelection turns each
        /// one into a plate; commit, cancel and Cleanup empty the list.
        /// </summary>
        private List<SourceFragment> _sources = new List<SourceFragment>();

        /// <summary>
        /// Assigned by the constructor. Standalone versus the two nested modes decides transaction
        /// handling, commit and cancel behavior, and whether Cleanup disposes the form.
        /// </summary>
        private CommandMode _mode = (CommandMode)(-1);

        /// <summary>
        /// Accumulates Parameters, Structure and References bits during one edit. UpdateLayout
        /// reads them, with Structure taking priority over References, and each handler resets them
        /// to None when it finishes.
        /// </summary>
        private ChangeFlags _changeFlags;

        /// <summary>
        /// Plates picked from the context menu: the command edits them, read back as its existing plates with their
        /// settings, layouts, sources and faces (LoadExisting).
        /// </summary>
        public void SetParts(List<FragmentItem> parts)
        {
            // A null list is treated as empty. Every item contributes its plate fragment, which
            // LoadExisting unwraps to the original plate when the fragment is a mirror.
            LoadExisting((parts ?? new List<FragmentItem>()).ConvertAll(part => part.GetPlate()));
        }

        /// <summary>Fitting holes picked from the context menu: the command sets a plate on each (AddSources).</summary>
        public void SetFittingHoles(List<SourceFragment> fittingHoles)
        {
            // Only queues the holes. Plates are created for them when LoadSelection runs during
            // OnInitialize.
            AddSources(fittingHoles ?? new List<SourceFragment>());
        }

        public override string GetName()
        {
            return StringPool.LazyText6();
        }

        public AnchorPlateData GetPlacement()
        {
            return _plateData;
        }

        public void SetPlacement(AnchorPlateData plateData)
        {
            _plateData = plateData;
        }

        /// <summary>
        /// Only meaningful after a nested run: true after a cancel key, false after the commit key.
        /// </summary>
        public bool IsCancelled()
        {
            return _cancelled;
        }

        public void SetCancelled(bool cancelled)
        {
            _cancelled = cancelled;
        }

        public ChangeFlags GetChangeFlags()
        {
            return _changeFlags;
        }

        private void SetChangeFlags(ChangeFlags changeFlags)
        {
            _changeFlags = changeFlags;
        }

        /// <summary>
        /// Shortcut for a standalone command.
        /// </summary>
        internal AnchorPlateCommand(Guid id, PluginHost host, ModelContext context, PrimaryMode primaryMode)
            : this(id, host, context, primaryMode, CommandMode.Standalone)
        {
        }

        public AnchorPlateCommand(Guid id, PluginHost host, ModelContext context, PrimaryMode primaryMode, CommandMode mode)
            : base(host, id, context)
        {
            _primaryMode = primaryMode;
            _plateData = new AnchorPlateData();
            _menu = new ConnectorMenuBuilder();
            // Both nested modes get a compact automenu.
            if (mode == CommandMode.NestedEdit || mode == CommandMode.Nested)
            {
                _menu.SetIsCompact(true);
            }
            _mode = mode;
            _formCreated = false;
            SetChangeFlags(ChangeFlags.None);
            _savedShapeType = SavedValue.ENUM_ENDING_SHAPE_TYPE_STRAIGHT;
            _markManager = new MarkManager();
            _marks = new List<KeyValuePair<Object3D, MarkManager.Style>>();
            // Registers the shared list once. Later AddMark and RemoveMark calls change the same
            // list and register it again.
            _markManager.Add(_marks);
            // Multiple selection lets LoadSelection create one plate for each object that was
            // already selected when the command started.
            base.GetDocument().Selection.EnableMultipleSelection(value: true);
            _builder = context.Resolve<PlateBuilder>();
        }

        /// <summary>
        /// Opens an undo transaction only when none is open, so repeated calls from RebuildAll and
        /// the commit path do not nest. The undo name is the edit variant when existing plates are
        /// loaded and the create variant otherwise.
        /// </summary>
        private void StartChanges()
        {
            if (base.GetDocument().IsChanging())
            {
                return;
            }
            if (!HasExistingItems())
            {
                base.GetDocument().BeginChanges(Strings2.CreateUndoName());
            }
            else
            {
                base.GetDocument().BeginChanges(Strings2.EditUndoName());
            }
        }

        private bool HasExistingItems()
        {
            // A null list, which is what Cleanup leaves behind, counts as having no existing
            // items.
            if (_existingItems != null)
            {
                return _existingItems.Count > 0;
            }
            return false;
        }

        /// <summary>
        /// The nested modes skip the transaction, pick filters, selection loading and highlighting,
        /// and only build the form and automenu. Standalone mode opens the transaction before
        /// LoadSelection, so plates created from the selection are recorded in it.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs args)
        {
            base.OnInitialize(args);
            if (_mode == CommandMode.NestedEdit || _mode == CommandMode.Nested)
            {
                _initialized = true;
                EnsureForm();
                // IsUpdating stays true while the form is filled, so OnFormPropertyChanged does
                // not rebuild plates in response to its own loading.
                _form.IsUpdating = true;
                UpdateAutomenu();
                _form.IsUpdating = false;
                global::TFlex.Application.ActiveMainWindow.EndWaitCursor();
            }
            else
            {
                StartChanges();
                _initialized = true;
                EnsureForm();
                _form.IsUpdating = true;
                AddFilters();
                LoadSelection();
                HighlightReferences();
                UpdateAutomenu();
                _form.IsUpdating = false;
                global::TFlex.Application.ActiveMainWindow.EndWaitCursor();
            }
            // Captured after setup. Cleanup compares the view's mode to this value and restores it
            // if a key toggled it.
            _semitransparentMode = (base.GetDocument().ActiveView as View3D).GetParameters().DrawStyle.SemitransparentMode;
        }

        /// <summary>
        /// Prepares the starting state from one of three inputs, in priority order: existing plates
        /// loaded for editing, queued fitting-hole sources, or whatever is currently selected in
        /// the document.
        /// </summary>
        private void LoadSelection()
        {
            if (_existingItems != null && _existingItems.Count > 0)
            {
                // The first existing item decides for all of them: if it has a source, the command
                // starts in the source state 3 and the form flag is enabled; otherwise it starts
                // in the point state 1.
                if (_existingItems[0].GetSource() != null)
                {
                    _form.SetFlagEnabled(true);
                    SetState(3);
                }
                else
                {
                    SetState(1);
                }
                // UpdateState may move straight on to the base-face or bearing-face pick state if
                // LoadExisting restored no such reference.
                UpdateState();
                // One manipulator covers every existing plate. The first plate is the one it is
                // built on, and the rest are added before Initialize.
                if (_manipulator == null)
                {
                    _manipulator = new TransformManipulator(_existingItems[0].GetPlate());
                    _manipulator.SubscribeChanged(OnManipulatorChanged);
                    if (_existingItems.Count > 1)
                    {
                        for (int index = 1; index < _existingItems.Count; index++)
                        {
                            _manipulator.Add(_existingItems[index].GetPlate());
                        }
                    }
                    _manipulator.Initialize();
                    Object3dTransformationForm transformationForm = _manipulator.GetForm();
                    if (transformationForm != null)
                    {
                        _form.AppendForm((PropertiesWindowForm)transformationForm);
                    }
                    // Assigned again after the transform form is appended, so the properties
                    // window shows the combined form.
                    PropertiesWindow = _form;
                }
                _menu.SetIsSettingsEnabled(true);
                _menu.SetIsPairLinked(true);
                // A source-based plate without a base face gets a different set of menu flags from
                // every other case.
                if (_existingItems[0].GetSource() != null && _existingItems[0].GetBaseFace() == null)
                {
                    _menu.SetIsOperationEmpty(true);
                    _menu.SetIsReadOnly(true);
                    _menu.SetIsViewLocked(true);
                    _menu.SetIsConnectorSelected(true);
                }
                else
                {
                    _menu.SetIsFragmentMissing(true);
                    _menu.SetIsSelectionLocked(true);
                    _menu.SetIsConnectorSelected(true);
                }
                // When the first plate has a layout, its faces, bearing operations and settings
                // become the command's shared references, and the layout is treated as enabled.
                if (_existingItems[0].GetLayout() != null)
                {
                    _baseFace = _existingItems[0].GetLayout().GetBaseFace();
                    _bearingFace = _existingItems[0].GetLayout().GetBearingFace();
                    if (_existingItems[0].GetLayout().GetSupportOperation() != null)
                    {
                        _bearingOperationId = ((ModelObject)_existingItems[0].GetLayout().GetSupportOperation()).ObjectId;
                    }
                    List<Operation> list = _existingItems[0].GetLayout().GetSupportOperations();
                    if (list != null && list.Count > 0)
                    {
                        // Null operations are skipped, so the stored list holds only the ids of
                        // real operations.
                        List<ObjectId> list2 = new List<ObjectId>();
                        foreach (Operation item in list)
                        {
                            if (item != null)
                            {
                                list2.Add(((ModelObject)item).ObjectId);
                            }
                        }
                        _bearingOperationIds = list2;
                    }
                    _settings = _existingItems[0].GetLayout().GetSettings();
                    _form.LoadFrom(_plateData);
                    _form.SetSource(_settings);
                    // Marks the structure as changed, so that the next UpdateLayout refreshes the
                    // existing layouts instead of only updating them.
                    SetChangeFlags(GetChangeFlags() | ChangeFlags.Structure);
                    _layoutEnabled = true;
                    _form.SetCheckState(true);
                    _menu.SetIsReadOnly(false);
                    _menu.SetIsConnectorEnabled(true);
                }
                else
                {
                    _layoutEnabled = false;
                    _form.SetCheckState(false);
                }
                UpdateAutomenu();
            }
            else if (_sources.Count > 0)
            {
                SetState(3);
                foreach (SourceFragment source in _sources)
                {
                    CreateFromSource(source);
                }
            }
            else
            {
                SetState(1);
                foreach (ModelObject selected in base.GetDocument().Selection.GetAllObjects())
                {
                    CreateAtPoint(selected);
                }
            }
        }

        private void AddFilters()
        {
            // Pick filters are grouped by the same numbers 1 to 7 that SetState, UpdateState and
            // OnObjectPicked use. States 1 and 5 each accept more than one object type.
            AddFilter(1, (ObjectType)107, StringPool.LazyText7(), true);
            AddFilter(1, (ObjectType)23, StringPool.LazyText7(), true);
            AddFilter(1, (ObjectType)108, StringPool.LazyText7(), true);
            AddFilter(2, StringPool.LazyText8(), Strings2.AnchorPlatesTitle(), true);
            AddFilter(4, (ObjectType)24, StringPool.LazyText7(), true);
            AddFilter(5, (ObjectType)25, StringPool.LazyText7(), true);
            AddFilter(5, (ObjectType)27, StringPool.LazyText7(), true);
            AddFilter(6, (ObjectType)25, StringPool.LazyText7(), true);
            AddFilter(7, (ObjectType)29, Strings2.SelectOperationHint(), true);
            AddFilter(3, StringPool.LazyText9(), Strings2.SelectSourceHint(), true);
        }

        /// <summary>
        /// The menu kind follows the current state. Both automenu slots are cleared before the
        /// rebuilt menu is assigned to them, so the command and its owner end up sharing the same
        /// new instance.
        /// </summary>
        private void UpdateAutomenu()
        {
            _menu.ApplyKind((Level)GetState());
            base.Automenu = null;
            base.Command.Automenu = null;
            base.Automenu = _menu.BuildAutomenu(_mode);
            base.Command.Automenu = base.Automenu;
        }

        /// <summary>
        /// The first call builds the form from the current _plateData and _settings. Later calls
        /// only reattach it as the properties window, and in NestedEdit they reload the plate data
        /// the caller may have changed through SetPlacement.
        /// </summary>
        private void EnsureForm()
        {
            if (!_formCreated)
            {
                _form = new AnchorPlatePropertiesForm(Host, _plateData, _settings, _primaryMode, _mode);
                _form.PropertyChanged += OnFormPropertyChanged;
                _form.Caption = Strings2.AnchorPlatesTitle();
                // The settings tab is hidden only in NestedEdit.
                _form.IsSettingsTabVisible = _mode != CommandMode.NestedEdit;
                PropertiesWindow = _form;
                _formCreated = true;
            }
            else
            {
                if (_mode == CommandMode.NestedEdit && _plateData != null)
                {
                    _form.LoadFrom(_plateData);
                }
                PropertiesWindow = _form;
            }
        }

        /// <summary>
        /// Handles form changes by property name. Two names are parameter edits, and the second of
        /// them also counts as a structural edit. Three other names switch the state to 2 or 1 or
        /// open the settings dialog. The last name toggles the layout on or off.
        /// </summary>
        private void OnFormPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            string propertyName = args.PropertyName;
            if (propertyName == StringPool.LazyText10() || propertyName == StringPool.LazyText11())
            {
                SetChangeFlags(GetChangeFlags() | ChangeFlags.Parameters);
                if (args.PropertyName == StringPool.LazyText11())
                {
                    SetChangeFlags(GetChangeFlags() | ChangeFlags.Structure);
                }
                // The form is the source of truth after an edit: the plate data, settings and
                // layout switch are all read back from it before any plate is rebuilt.
                _plateData = _form.AnchorPlate;
                _settings = _form.SettingsPanel.GetSettings();
                _form.SetSource(_settings);
                _layoutEnabled = _form.GetCheckState();
                // While the form is loading, values are taken over but no plates are rebuilt.
                if (!_form.IsUpdating)
                {
                    RebuildAll();
                    if ((_newItems != null && _newItems.Count > 0) || (_existingItems != null && _existingItems.Count > 0))
                    {
                        _menu.SetIsSettingsEnabled(true);
                    }
                }
                // Every plate is added to the manipulator again after the rebuild, because
                // RebuildAll may have created fragments that did not exist before.
                if (_manipulator != null)
                {
                    if (_newItems != null && _newItems.Count > 0)
                    {
                        foreach (FragmentItem item in _newItems)
                        {
                            _manipulator.Add(item.GetPlate());
                        }
                    }
                    if (_existingItems != null && _existingItems.Count > 0)
                    {
                        foreach (FragmentItem item in _existingItems)
                        {
                            _manipulator.Add(item.GetPlate());
                        }
                    }
                }
                // Flags are cleared so the next edit starts from None and UpdateLayout does not
                // treat it as structural by mistake.
                SetChangeFlags(ChangeFlags.None);
                UpdateAutomenu();
            }
            else if (propertyName == StringPool.LazyText12())
            {
                SetState(2);
            }
            else if (propertyName == StringPool.LazyText13())
            {
                SetState(1);
            }
            else if (propertyName == StringPool.LazyText14())
            {
                ShowSettingsDialog();
            }
            else if (propertyName == StringPool.LazyText15())
            {
                // Toggling the layout is always a structural change. UpdateLayouts then goes
                // through RefreshLayout, which rebuilds existing layouts or deletes them depending
                // on _layoutEnabled.
                SetChangeFlags(GetChangeFlags() | ChangeFlags.Structure);
                _layoutEnabled = _form.GetCheckState();
                if (!_layoutEnabled)
                {
                    if (_settings != null)
                    {
                        // Only the first ending is considered, and the settings are expected to
                        // have at least one ending. For example, if that ending had shape X,
                        // switching the layout off saves X and forces straight on both the
                        // settings and the plate; switching it back on writes X to both.
                        _savedShapeType = _settings.GetEndings()[0].GetShapeType();
                        _settings.GetEndings()[0].SetShapeType(SavedValue.ENUM_ENDING_SHAPE_TYPE_STRAIGHT);
                    }
                    _plateData.GetGeometry().GetEnding().SetShapeType(SavedValue.ENUM_ENDING_SHAPE_TYPE_STRAIGHT);
                    UpdateFragments();
                    _form.SetSource(_settings);
                }
                else
                {
                    _plateData.GetGeometry().GetEnding().SetShapeType(_savedShapeType);
                    if (_settings != null)
                    {
                        _settings.GetEndings()[0].SetShapeType(_savedShapeType);
                    }
                    UpdateFragments();
                    _form.SetSource(_settings);
                }
                if (!_form.IsUpdating)
                {
                    UpdateLayouts(false, true);
                    if ((_newItems != null && _newItems.Count > 0) || (_existingItems != null && _existingItems.Count > 0))
                    {
                        _menu.SetIsSettingsEnabled(true);
                    }
                }
                SetChangeFlags(ChangeFlags.None);
                UpdateAutomenu();
            }
        }

        /// <summary>
        /// Disposes the form's contents and the properties window only when a window is attached,
        /// then lets EnsureForm build a new form from the current plate data and settings.
        /// </summary>
        private void RecreateForm()
        {
            if (base.PropertiesWindow != null)
            {
                _form.DisposeForm();
                base.PropertiesWindow.Dispose();
                base.PropertiesWindow = null;
                _formCreated = false;
            }
            EnsureForm();
        }

        protected override void OnKeyEvent(KeyPressArgs args)
        {
            // Key codes map to actions: three keys rotate the manipulator 90 degrees about
            // coordinates 0, 1 and 2; several keys switch the pick state; others flip layouts,
            // toggle the LCS, toggle semitransparency or show help; 1014 commits; and 1021 and
            // 10001 cancel.
            switch ((int)args.GetKeyCode())
            {
            case 65:
                if (_manipulator != null)
                {
                    _manipulator.Rotate((TransformationCoordinate)0, (Parameter)90.0);
                    if ((_newItems != null && _newItems.Count > 0) || (_existingItems != null && _existingItems.Count > 0))
                    {
                        _menu.SetIsSettingsEnabled(true);
                    }
                    UpdateAutomenu();
                }
                break;
            case 66:
                SetState(3);
                break;
            case 68:
                SetState(6);
                break;
            case 70:
                SetState(5);
                break;
            case 74:
                SetState(7);
                break;
            case 75:
                // Flips every layout in both lists. The layouts are rebuilt only when settings
                // exist, because UpdateLayouts builds nothing without them.
                _flipped = !_flipped;
                SetChangeFlags(ChangeFlags.Structure);
                foreach (FragmentItem item in _newItems)
                {
                    if (item.GetLayout() != null)
                    {
                        item.GetLayout().SetFlipped(_flipped);
                    }
                }
                foreach (FragmentItem item in _existingItems)
                {
                    if (item.GetLayout() != null)
                    {
                        item.GetLayout().SetFlipped(_flipped);
                    }
                }
                if (_settings != null)
                {
                    UpdateLayouts(false, true);
                }
                break;
            case 76:
                // Each list toggles _lcsName on its own, as the ToggleLcs summary describes.
                ToggleLcs(_newItems);
                ToggleLcs(_existingItems);
                break;
            case 79:
                if (_manipulator != null)
                {
                    _manipulator.Rotate((TransformationCoordinate)1, (Parameter)90.0);
                    if ((_newItems != null && _newItems.Count > 0) || (_existingItems != null && _existingItems.Count > 0))
                    {
                        _menu.SetIsSettingsEnabled(true);
                    }
                    UpdateAutomenu();
                }
                break;
            case 80:
                SetState(1);
                break;
            case 84:
            {
                // Only the active view's draw style is toggled. Cleanup later restores the mode
                // saved at initialization.
                View3D.Parameters parameters = (global::TFlex.Application.ActiveDocument.ActiveView as View3D).GetParameters();
                parameters.DrawStyle.SemitransparentMode = !parameters.DrawStyle.SemitransparentMode;
                (global::TFlex.Application.ActiveDocument.ActiveView as View3D).SetParameters(parameters);
                break;
            }
            case 88:
                SetState(4);
                break;
            case 90:
                if (_manipulator != null)
                {
                    _manipulator.Rotate((TransformationCoordinate)2, (Parameter)90.0);
                    if ((_newItems != null && _newItems.Count > 0) || (_existingItems != null && _existingItems.Count > 0))
                    {
                        _menu.SetIsSettingsEnabled(true);
                    }
                    UpdateAutomenu();
                }
                break;
            case 1009:
                global::TFlex.Application.ShowHelp();
                break;
            case 1014:
                // Standalone commit. The final layout pass runs without recreating anything,
                // layouts are committed, and the transaction ends with its changes kept.
                // Everything is then reset and a new transaction is opened at once, so the command
                // keeps running for the next plates in point state 1.
                if (_mode == CommandMode.Standalone)
                {
                    UpdateLayouts(false, false);
                    CommitLayouts();
                    base.GetDocument().EndChanges(true);
                    base.GetDocument().Selection.DeselectAll();
                    ClearSelectionState();
                    _manipulator?.Dispose();
                    _manipulator = null;
                    _form.ResetForm();
                    RecreateForm();
                    // New empty lists are assigned so that the committed plates are no longer
                    // touched by later edits or by a cancel.
                    _newItems = new List<FragmentItem>();
                    _existingItems = new List<FragmentItem>();
                    _form.IsUpdating = true;
                    StartChanges();
                    if (_sources != null && _sources.Count > 0)
                    {
                        _sources.Clear();
                    }
                    _form.IsUpdating = false;
                    _menu = new ConnectorMenuBuilder();
                    SetState(1);
                }
                else if (_mode == CommandMode.NestedEdit || _mode == CommandMode.Nested)
                {
                    // Nested commit: the caller reads the plate data from GetPlacement. No
                    // transaction is ended here.
                    _plateData = _form.AnchorPlate;
                    _cancelled = false;
                    base.Command.GoToPrevState();
                }
                break;
            case 1021:
            case 10001:
                if (_mode == CommandMode.Standalone)
                {
                    // Standalone cancel. New plates are reverted with false and existing plates
                    // with true, then CancelChanges discards everything done since the last
                    // StartChanges.
                    _manipulator?.Dispose();
                    if (_newItems != null && _newItems.Count > 0)
                    {
                        foreach (FragmentItem item in _newItems)
                        {
                            item.Revert(false);
                        }
                    }
                    if (_existingItems != null && _existingItems.Count > 0)
                    {
                        foreach (FragmentItem item in _existingItems)
                        {
                            item.Revert(true);
                        }
                    }
                    if (_existingItems != null && _existingItems.Count > 0)
                    {
                        _existingItems.Clear();
                    }
                    if (_sources != null && _sources.Count > 0)
                    {
                        _sources.Clear();
                    }
                    _form.DisposeForm();
                    base.GetDocument().CancelChanges();
                    base.Command.GoToNextState(null);
                }
                else if (_mode == CommandMode.NestedEdit || _mode == CommandMode.Nested)
                {
                    // Nested cancel only sets the flag and returns to the caller's state. The
                    // caller decides what to undo.
                    _cancelled = true;
                    base.Command.GoToPrevState();
                }
                break;
            }
            // In standalone mode the automenu is rebuilt after every key, including keys that
            // match no case.
            if (_mode == CommandMode.Standalone)
            {
                UpdateAutomenu();
            }
        }

        /// <summary>
        /// Switches every item between the primary and secondary LCS of its source and re-places
        /// it. The name switches only when the list is non-empty. Items without a source are
        /// skipped, and a manipulator is expected to exist.
        /// </summary>
        private void ToggleLcs(List<FragmentItem> items)
        {
            if (items == null || items.Count <= 0)
            {
                return;
            }
            _lcsName = ((_lcsName == LcsNames.Primary) ? LcsNames.Secondary : LcsNames.Primary);
            foreach (FragmentItem item in items)
            {
                if (item.GetSource() == null)
                {
                    continue;
                }
                LCS lcs = LcsLocator.Find(item.GetSource().GetOperation() as Fragment3D, _lcsName);
                item.GetPlate().SetLcs(LcsFactory.CreateCopy(lcs));
                ((ModelObject)item.GetPlate().GetObject()).GetAttributes().SetTextAttribute(AnchorPlateKeys.LcsNameAttribute, _lcsName);
                // Marking the item as not oriented makes UpdateItem place it again at the newly
                // chosen LCS.
                item.SetOriented(false);
                _manipulator.Add(item.GetPlate());
                UpdateItem(item);
            }
            UpdateAutomenu();
            _manipulator.Refresh();
            base.GetDocument().ApplyChanges();
        }

        /// <summary>
        /// Rejects a picked topology element whose owner is the top operation of a new plate's
        /// source, so geometry belonging to a hole that already has a plate cannot be picked again.
        /// Existing items are not checked.
        /// </summary>
        public override void OnSelect(SelectEventArgs args)
        {
            try
            {
                bool result = base.CanSelect(args);
                if (result && args.Object is TopolReference)
                {
                    TopolReference reference = args.Object as TopolReference;
                    bool isOwnSource = false;
                    Object3D owner = reference.Topol.CreateReference().Owner as Object3D;
                    if (owner != null)
                    {
                        foreach (FragmentItem item in _newItems)
                        {
                            if (item.GetSource() != null && ((ModelObject)item.GetSource().GetOperation().TopOperation).ObjectId == ((ModelObject)owner).ObjectId)
                            {
                                isOwnSource = true;
                                break;
                            }
                        }
                    }
                    if (isOwnSource)
                    {
                        result = false;
                    }
                }
                args.Result = result;
            }
            catch (Exception ex)
            {
                global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)6, StringPool.LazyText16() + ex.Message);
                args.Result = false;
            }
        }

        /// <summary>
        /// Creates the list and manager on demand. Adding the same object twice stores two entries,
        /// and RemoveMark then removes only one of them.
        /// </summary>
        private void AddMark(Object3D obj)
        {
            if (obj != null)
            {
                if (_marks == null)
                {
                    _marks = new List<KeyValuePair<Object3D, MarkManager.Style>>();
                }
                if (_markManager == null)
                {
                    _markManager = new MarkManager();
                }
                _marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(obj, MarkStyle));
                _markManager.Add(_marks);
            }
        }

        /// <summary>
        /// Null operations are skipped, and the whole list is registered once after all entries
        /// have been added.
        /// </summary>
        private void AddMarks(List<Operation> operations)
        {
            if (operations == null || operations.Count == 0)
            {
                return;
            }
            if (_marks == null)
            {
                _marks = new List<KeyValuePair<Object3D, MarkManager.Style>>();
            }
            if (_markManager == null)
            {
                _markManager = new MarkManager();
            }
            foreach (Operation item in operations)
            {
                if (item != null)
                {
                    _marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(item, MarkStyle));
                }
            }
            _markManager.Add(_marks);
        }

        private void RemoveMark(Object3D obj)
        {
            if (obj != null && _marks != null && _markManager != null)
            {
                // List.Remove compares both the object and MarkStyle, and removes only the first
                // matching entry.
                _marks.Remove(new KeyValuePair<Object3D, MarkManager.Style>(obj, MarkStyle));
                _markManager.Add(_marks);
            }
        }

        /// <summary>
        /// Sends the pick to the handler for the current state. State 2 ignores picks. State 4
        /// takes an edge's direction for the manipulator. States 3, 5, 6 and 7 pick the source,
        /// base, bearing face and bearing operation.
        /// </summary>
        protected override void OnObjectPicked(CursorEvent cursorEvent)
        {
            base.OnObjectPicked(cursorEvent);
            ModelObject selectedObject = cursorEvent.GetArgs().SelectedObject;
            switch (GetState())
            {
            case 1:
                CreateAtPoint(selectedObject);
                break;
            case 2:
                break;
            case 3:
                OnSourceSelected(cursorEvent);
                break;
            case 4:
            {
                TopolReference reference = selectedObject as TopolReference;
                if (reference == null)
                {
                    break;
                }
                ModelTopol topol = reference.Topol.CreateReference().Topol;
                // Only an edge with a defined direction changes the manipulator. Any other pick
                // still applies changes and recomputes the state.
                if (topol != null && topol is ModelEdge && _manipulator != null && ((ModelEdge)topol).Geometry.Direction != null)
                {
                    _manipulator.SetDirection(((ModelEdge)topol).Geometry.Direction);
                    AddMark(reference);
                }
                base.GetDocument().ApplyChanges();
                UpdateState();
                UpdateAutomenu();
                break;
            }
            case 5:
                OnBaseSelected(cursorEvent);
                break;
            case 6:
                OnBearingFaceSelected(cursorEvent);
                break;
            case 7:
                OnBearingOperationSelected(cursorEvent);
                break;
            }
        }

        /// <summary>
        /// Works out the next pick state from the references still missing. If both lists have
        /// items, the existing items decide. For example, in state 1 with one new point plate and
        /// no base face or workplane, the next level is Fifth. After a base is picked in state 5
        /// with no bearing yet, it is Sixth. After a bearing is picked in state 6, it is First, or
        /// Third for source-based plates.
        /// </summary>
        private void UpdateState()
        {
            bool hasSource = false;
            bool isExisting = false;
            int count = 0;
            if (_newItems != null && _newItems.Count > 0)
            {
                hasSource = _newItems[0].GetSource() != null;
                count = _newItems.Count;
                isExisting = false;
            }
            if (_existingItems != null && _existingItems.Count > 0)
            {
                hasSource = _existingItems[0].GetSource() != null;
                count = _existingItems.Count;
                isExisting = true;
            }
            Level level = (Level)GetState();
            if (GetState() == 1)
            {
                // With two or more new point plates, state 1 stays put, so further points can be
                // picked before any face is asked for.
                if (count <= 1 || isExisting)
                {
                    if (_baseFace == null && _baseWorkplane == null)
                    {
                        level = Level.Fifth;
                    }
                    else if (_bearingFace == null && _bearingWorkplane == null)
                    {
                        level = Level.Sixth;
                    }
                }
            }
            else if (GetState() == 3)
            {
                if (_baseFace == null && _baseWorkplane == null)
                {
                    level = Level.Fifth;
                }
                else if (_bearingFace == null && _bearingWorkplane == null)
                {
                    level = Level.Sixth;
                }
            }
            else if (GetState() == 4)
            {
                if (_bearingFace == null && _bearingWorkplane == null)
                {
                    level = Level.Sixth;
                }
            }
            else if (GetState() == 5)
            {
                if (_baseFace != null || _baseWorkplane != null)
                {
                    level = ((_bearingFace != null || _bearingWorkplane != null) ? (hasSource ? Level.Third : Level.First) : Level.Sixth);
                }
            }
            else if (GetState() == 6)
            {
                if (_bearingFace != null || _bearingWorkplane != null)
                {
                    level = ((!hasSource) ? Level.First : Level.Third);
                }
            }
            else if (GetState() == 7)
            {
                // State 7 always returns to the creation state, whether or not an operation was
                // picked.
                level = ((!hasSource) ? Level.First : Level.Third);
            }
            SetState((int)level);
        }

        /// <summary>
        /// Creates one plate at a picked LCS, node or vertex. An LCS is copied as it is. A node or
        /// vertex only gives a point, and a new PointsLCS is built with its origin at that point.
        /// Any other object is ignored.
        /// </summary>
        private void CreateAtPoint(ModelObject selected)
        {
            if (!(selected is LCS) && !(selected is Node3D) && !(selected is TopolReference && ((TopolReference)selected).Topol is ModelVertex))
            {
                return;
            }
            global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)1, StringPool.LazyText17());
            // The plate is built from the form's current values, not from earlier data.
            _plateData = _form.AnchorPlate;
            LinkedFragment fragment = new LinkedFragment(_plateData, base.GetDocument());
            PointsLCS lcs = null;
            if (selected is LCS)
            {
                lcs = LcsFactory.CreateCopy(selected as LCS);
                AddMark(selected as LCS);
            }
            else
            {
                ModelPoint3D point = null;
                if (selected is Node3D)
                {
                    point = (ModelPoint3D)(selected as Node3D).Geometry.Point;
                    AddMark(selected as Node3D);
                }
                else
                {
                    TopolReference reference = selected as TopolReference;
                    if (reference != null && reference.Topol is ModelVertex)
                    {
                        // A vertex from another document is referenced again inside this document,
                        // so the mark and the point belong to the model being edited.
                        TopolReference vertexReference = (reference.Document == base.GetDocument()) ? reference.Topol.CreateReference() : reference.Topol.CreateReference(base.GetDocument());
                        ModelVertex vertex = vertexReference.Topol as ModelVertex;
                        if (vertex != null)
                        {
                            point = vertex.Point as ModelPoint3D;
                        }
                        AddMark(vertexReference);
                    }
                }
                if (point != null)
                {
                    lcs = new PointsLCS(base.GetDocument());
                    lcs.PointToOrigin = point;
                    ((ModelObject)lcs).Regenerate(false);
                    _createdLcsIds.Add((uint)((ModelObject)lcs).ObjectId);
                }
            }
            if (lcs != null)
            {
                fragment.SetLcs(lcs);
            }
            // The transformation setup is written before Create, so the fragment is created with
            // the base transformation group already in place.
            SetChangeFlags(GetChangeFlags() | ChangeFlags.Structure);
            ((Object3D)fragment.GetTransformedObject()).Transformations.SourceCSType = (TransformationLCSType)3;
            ((Object3D)fragment.GetTransformedObject()).Transformations.AddBaseTransfGroup();
            fragment.SetAttachMode(AnchorPlateKeys.AttachMode.ToPoint);
            fragment.Create();
            ((ModelObject)fragment.GetObject()).GetAttributes().SetIntAttribute(AnchorPlateKeys.PlateTypeAttribute, (int)_plateData.GetPlateType());
            // A point plate has no source, so later logic treats it as a point plate: it is
            // oriented through the manipulator rather than re-placed by UpdateItem.
            FragmentItem item = new FragmentItem(fragment, _plateData, null, null, null);
            _newItems.Add(item);
            UpdateMirror(item, base.GetDocument(), false);
            UpdateAnchor(item, base.GetDocument());
            base.GetDocument().ApplyChanges();
            // Layouts and bearing highlights are built right away only if settings already exist.
            if (_settings != null)
            {
                UpdateLayouts(true, true);
                HighlightBearingFace();
                HighlightBearingOperations();
            }
            SetChangeFlags(ChangeFlags.None);
            UpdateState();
            AttachManipulator(item);
            _manipulator.Refresh();
            _menu.SetIsSettingsEnabled(true);
            _menu.SetIsPairLinked(true);
            _menu.SetIsSelectionLocked(true);
            _menu.SetIsConnectorSelected(true);
            UpdateAutomenu();
            global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)1, StringPool.LazyText18());
        }

        [Obsolete("This method was moved to the anchor plate builder")]
        private void UpdateMirror(FragmentItem item, Document document, bool fromSource = false)
        {
            if (item == null)
            {
                global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)6, StringPool.LazyText19());
                return;
            }
            Fragment3D fragment = null;
            if (item.GetPlate() is LinkedFragment)
            {
                fragment = (item.GetPlate() as LinkedFragment).GetFragment();
            }
            try
            {
                if (fragment == null)
                {
                    return;
                }
                ulong mirrorId = (ulong)((ModelObject)fragment).GetAttributes().GetRealAttribute(AnchorPlateKeys.MirrorFragmentAttribute);
                Fragment3D mirror = null;
                if (mirrorId != 0)
                {
                    mirror = document.GetObjectById((ObjectId)mirrorId) as Fragment3D;
                }
                // With the mirror checked and no mirror yet, a new plate is created at the
                // fragment's mirror LCS. The LCS name and attach mode depend on whether the plate
                // follows a source. The mirror's data is a clone with anchor and mirror both
                // unchecked, so the mirror never gets its own anchor or mirror.
                if (item.GetPlate().GetData().GetMirrorState() == SecondaryCheckState.Checked)
                {
                    if (mirror == null)
                    {
                        string name = AnchorPlateKeys.MirrorLcsName;
                        AnchorPlateKeys.AttachMode attachMode = AnchorPlateKeys.AttachMode.ToPoint;
                        if (fromSource)
                        {
                            name = AnchorPlateKeys.SourceMirrorLcsName;
                            attachMode = AnchorPlateKeys.AttachMode.ToSource;
                        }
                        LCS lcs = LcsFactory.CreateCopy(LcsLocator.Find(fragment, name));
                        AnchorPlateData mirrorData = item.GetPlate().GetData().Clone();
                        mirrorData.SetAnchorState(PrimaryCheckState.Unchecked);
                        mirrorData.SetMirrorState(SecondaryCheckState.Unchecked);
                        LinkedFragment mirrorFragment = new LinkedFragment(mirrorData, document);
                        mirrorFragment.SetLcs(lcs);
                        mirrorFragment.SetAttachMode(attachMode);
                        mirrorFragment.Create();
                        ((ModelObject)mirrorFragment.GetFragment()).GetAttributes().SetRealAttribute(AnchorPlateKeys.OriginalFragmentAttribute, (double)(ulong)((ModelObject)fragment).ObjectId);
                        ((ModelObject)fragment).GetAttributes().SetRealAttribute(AnchorPlateKeys.MirrorFragmentAttribute, (double)(ulong)((ModelObject)mirrorFragment.GetFragment()).ObjectId);
                        base.GetDocument().ApplyChanges();
                        item.SetMirrorPlate(mirrorFragment);
                        if (_settings != null)
                        {
                            UpdateLayouts(true, true);
                        }
                    }
                    else
                    {
                        // An existing mirror only receives fresh cloned data and is updated. Its
                        // placement is left unchanged.
                        LinkedFragment existingMirror = new LinkedFragment(mirror, LoadMode.Existing);
                        AnchorPlateData mirrorData = item.GetPlate().GetData().Clone();
                        mirrorData.SetAnchorState(PrimaryCheckState.Unchecked);
                        mirrorData.SetMirrorState(SecondaryCheckState.Unchecked);
                        existingMirror.SetData(mirrorData);
                        existingMirror.Update();
                    }
                }
                else
                {
                    // Only an unchecked state deletes anything. The mirror's anchor is deleted
                    // first, then the mirror, and then the link attribute is removed from the
                    // plate. Any other state leaves the mirror as it is.
                    if (item.GetPlate().GetData().GetMirrorState() != SecondaryCheckState.Unchecked || mirror == null)
                    {
                        return;
                    }
                    Fragment3D anchor = GetAnchorFragment(mirror, document);
                    if (anchor != null)
                    {
                        document.DeleteObjects(new ObjectArray((ModelObject)anchor), new DeleteOptions(deleteChildren: true));
                    }
                    document.DeleteObjects(new ObjectArray((ModelObject)mirror), new DeleteOptions(deleteChildren: true));
                    ((ModelObject)fragment).GetAttributes().DeleteAttribute(AnchorPlateKeys.MirrorFragmentAttribute);
                    if (_settings != null)
                    {
                        UpdateLayouts(true, true);
                    }
                }
            }
            catch (Exception ex)
            {
                global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)6, StringPool.LazyText20() + ex.Message);
            }
        }

        [Obsolete("This method moved to the anchor plate builder")]
        private void UpdateAnchor(FragmentItem item, Document document)
        {
            global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)1, StringPool.LazyText21());
            if (item == null || item.GetPlate() == null)
            {
                global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)6, StringPool.LazyText22());
                return;
            }
            Fragment3D fragment = null;
            Fragment3D anchor = null;
            try
            {
                if (item.GetPlate() is LinkedFragment)
                {
                    fragment = (item.GetPlate() as LinkedFragment).GetFragment();
                }
                if (fragment != null && anchor == null)
                {
                    anchor = GetAnchorFragment(fragment, document);
                }
                if (item.GetPlate().GetData() != null && item.GetPlate().GetData().GetAnchorState() == PrimaryCheckState.Checked && anchor == null)
                {
                    string name = FragmentPaths.AnchorFolder() + FragmentPaths.AnchorFileName();
                    string lcsName = AnchorPlateKeys.AnchorLcsName;
                    string anchorID = ParameterKind.AnchorConnector;
                    LCS lcs = null;
                    if (fragment != null)
                    {
                        lcs = LcsLocator.Find(fragment, lcsName);
                    }
                    global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)1, StringPool.LazyText23() + name);
                    // If the plate has no anchor LCS, a checked anchor state creates nothing. The
                    // log messages around this step show how far it got.
                    if (lcs != null)
                    {
                        global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)1, StringPool.LazyText24() + lcsName);
                        Fragment3D anchorFragment = new Fragment3D(name, document);
                        if (anchorFragment != null)
                        {
                            global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)1, StringPool.LazyText25() + ((ModelObject)anchorFragment).Name);
                            anchorFragment.FixByFragmentLCSToConnector(anchorID, lcs);
                            ((ModelObject)anchorFragment).Regenerate(true);
                            anchorFragment.IncludeInNewBom = (IncludeInBom)0;
                            ((ModelObject)fragment).GetAttributes().SetRealAttribute(AnchorPlateKeys.AnchorFragmentAttribute, (double)(ulong)((ModelObject)anchorFragment).ObjectId);
                            ((ModelObject)anchorFragment).GetAttributes().SetRealAttribute(AnchorPlateKeys.AnchorOwnerAttribute, (double)(ulong)((ModelObject)fragment).ObjectId);
                        }
                    }
                }
                else if (item.GetPlate().GetData() != null && item.GetPlate().GetData().GetAnchorState() == PrimaryCheckState.Unchecked && anchor != null)
                {
                    global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)1, StringPool.LazyText26() + ((ModelObject)anchor).Name);
                    document.DeleteObjects(new ObjectArray((ModelObject)anchor), new DeleteOptions(deleteChildren: true));
                    ((ModelObject)fragment).GetAttributes().DeleteAttribute(AnchorPlateKeys.AnchorFragmentAttribute);
                }
            }
            catch (Exception ex)
            {
                global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)6, StringPool.LazyText27() + ex.Message);
            }
            global::TFlex.Log.ForceWrite((global::TFlex.Log.Severity)1, StringPool.LazyText28());
        }

        [Obsolete("This method was moved to the anchor plate builder")]
        private Fragment3D GetAnchorFragment(Fragment3D fragment, Document document)
        {
            ulong realAttribute = (ulong)((ModelObject)fragment).GetAttributes().GetRealAttribute(AnchorPlateKeys.AnchorFragmentAttribute);
            return document.GetObjectById((ObjectId)realAttribute) as Fragment3D;
        }

        private void OnSourceSelected(CursorEvent cursorEvent)
        {
            // The picked object is listed on the form before the plate is built from the typed
            // source selection.
            _form.AddModelObject(cursorEvent.GetArgs().SelectedObject);
            CreateFromSource(cursorEvent.GetSelected<SourceFragment>());
        }

        /// <summary>
        /// Builds a plate attached to a fitting-hole source at the source's LCS named by _lcsName.
        /// A null source, or a source without that LCS, produces nothing.
        /// </summary>
        private void CreateFromSource(SourceFragment source)
        {
            if (source == null)
            {
                return;
            }
            LCS lcs = LcsLocator.Find(source.GetOperation() as Fragment3D, _lcsName);
            if (lcs == null)
            {
                return;
            }
            LinkedFragment fragment = new LinkedFragment(_plateData, base.GetDocument());
            fragment.SetLcs(LcsFactory.CreateCopy(lcs));
            fragment.SetAttachMode(AnchorPlateKeys.AttachMode.ToSource);
            fragment.Create();
            ((Object3D)fragment.GetTransformedObject()).Transformations.SourceCSType = (TransformationLCSType)3;
            ((Object3D)fragment.GetTransformedObject()).Transformations.AddBaseTransfGroup();
            ((ModelObject)fragment.GetObject()).GetAttributes().SetTextAttribute(AnchorPlateKeys.LcsNameAttribute, _lcsName);
            ((ModelObject)fragment.GetObject()).GetAttributes().SetRealAttribute(AnchorPlateKeys.SourceFragmentAttribute, (double)(ulong)((ModelObject)source.GetOperation()).ObjectId);
            FragmentItem item = new FragmentItem(fragment, null, source, null, null);
            // A base face chosen earlier applies to every new source plate.
            if (_baseFace != null)
            {
                item.SetBaseFace(_baseFace);
            }
            _form.SetFlagEnabled(true);
            SetChangeFlags(GetChangeFlags() | ChangeFlags.Structure);
            UpdateMirror(item, base.GetDocument(), true);
            UpdateAnchor(item, base.GetDocument());
            // The item is placed and given to the manipulator before it joins _newItems, so
            // UpdateLayouts below sees it with its final position.
            UpdateItem(item);
            AttachManipulator(item);
            _newItems.Add(item);
            if (_settings != null)
            {
                UpdateLayouts(true, true);
                HighlightBearingFace();
                HighlightBearingOperations();
            }
            SetChangeFlags(ChangeFlags.None);
            // Keeps this source from being picked again while the command runs.
            ExcludeFromSelection(source.GetOperation());
            base.GetDocument().ApplyChanges();
            UpdateState();
            _menu.SetIsOperationEmpty(true);
            _menu.SetIsReadOnly(true);
            _menu.SetIsSettingsEnabled(true);
            _menu.SetIsPairLinked(true);
            _menu.SetIsViewLocked(true);
            _menu.SetIsConnectorSelected(true);
            UpdateAutomenu();
        }

        /// <summary>
        /// Takes a face or a workplane as the base for every new plate; existing plates are not
        /// changed here. A face also triggers the bearing search in AssignBearingFace. Source
        /// plates store the reference's id and are placed again, while point plates pass the face
        /// or workplane to the manipulator.
        /// </summary>
        private void OnBaseSelected(CursorEvent cursorEvent)
        {
            ModelObject selectedObject = cursorEvent.GetArgs().SelectedObject;
            TopolReference reference = selectedObject as TopolReference;
            if (reference != null)
            {
                ModelTopol topol = reference.Topol;
                if (topol != null && topol is ModelFace)
                {
                    // The old base highlight is removed before the new face replaces it, so only
                    // one base face is marked at a time.
                    ClearBaseFaceMark();
                    TopolReference faceReference = topol.CreateReference();
                    _baseFace = faceReference.Topol as ModelFace;
                    MarkBaseFace();
                    foreach (FragmentItem item in _newItems)
                    {
                        SetChangeFlags(GetChangeFlags() | ChangeFlags.References);
                        item.SetBaseFace(_baseFace);
                        bool operationChanged = AssignBearingFace(item, _baseFace);
                        if (item.GetSource() != null)
                        {
                            ((ModelObject)item.GetPlate().GetObject()).GetAttributes().SetRealAttribute(AnchorPlateKeys.BaseFaceAttribute, (double)(ulong)((ModelObject)faceReference).ObjectId);
                            UpdateItem(item);
                            base.GetDocument().ApplyChanges();
                        }
                        else if (_manipulator != null)
                        {
                            _manipulator.SetFace(_baseFace);
                        }
                        if (_settings != null)
                        {
                            UpdateLayouts(true, true);
                            // A bearing operation that changed shows the operation highlights;
                            // otherwise the bearing face is highlighted.
                            if (operationChanged)
                            {
                                HighlightBearingOperations();
                            }
                            else
                            {
                                HighlightBearingFace();
                            }
                        }
                        _manipulator?.Add(item.GetPlate());
                    }
                    _manipulator?.Refresh();
                }
            }
            else if (selectedObject is Workplane)
            {
                _baseWorkplane = selectedObject as Workplane;
                foreach (FragmentItem item in _newItems)
                {
                    if (item.GetSource() != null)
                    {
                        item.SetWorkplane(_baseWorkplane);
                        ((ModelObject)item.GetPlate().GetObject()).GetAttributes().SetRealAttribute(AnchorPlateKeys.WorkplaneAttribute, (double)(ulong)selectedObject.ObjectId);
                        UpdateItem(item);
                        item.SetOriented(true);
                        _manipulator.Add(item.GetPlate());
                    }
                    else if (_manipulator != null)
                    {
                        _manipulator.SetWorkplane(_baseWorkplane);
                        item.SetOriented(true);
                    }
                }
                _manipulator?.Refresh();
            }
            UpdateState();
            _menu.SetIsReadOnly(false);
            UpdateAutomenu();
            base.GetDocument().ApplyChanges();
        }

        /// <summary>
        /// Returns true only when a bearing face already exists and the picked face belongs to a
        /// different operation; that operation then replaces the bearing operation list. With no
        /// bearing face yet, it searches for one from the first plate's origin LCS along its X
        /// direction and returns false. For example, the first base pick searches and returns
        /// false, another pick on the same owner returns false, and a pick on a different owner
        /// returns true.
        /// </summary>
        private bool AssignBearingFace(FragmentItem item, ModelFace face)
        {
            bool result;
            if (_bearingFace == null)
            {
                _bearingOperationId = ((ModelObject)face.Owner).ObjectId;
                FragmentItem first = null;
                if (_newItems != null && _newItems.Count > 0)
                {
                    first = _newItems[0];
                }
                if (first == null && _existingItems != null && _existingItems.Count > 0)
                {
                    first = _existingItems[0];
                }
                if (first != null)
                {
                    LCS lcs = GeometryTools.GetLcs(first.GetPlate().GetObject() as Fragment3D, FragmentItem.OriginLcsName);
                    if (lcs != null)
                    {
                        // FindBearingFace writes the face it finds into _bearingFace through the
                        // ref argument.
                        PlacementHelper.FindBearingFace(base.GetDocument(), lcs.Geometry.Origin, _baseFace, ref _bearingFace, _bearingOperationId, _bearingOperationIds, (BaseDirection)lcs.Geometry.DirectionX);
                        if (item != null)
                        {
                            item.SetBearingFace(_bearingFace);
                            if (item.GetLayout() != null && face.Owner != null && face.Owner is Operation)
                            {
                                item.GetLayout().SetBearingOperation(face.Owner as Operation);
                            }
                        }
                    }
                }
                result = false;
            }
            else if (_bearingOperationId != ((ModelObject)face.Owner).ObjectId)
            {
                result = true;
                _bearingOperationIds = new List<ObjectId> { ((ModelObject)face.Owner).ObjectId };
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Replaces the bearing operations with the single picked operation and applies it to the
        /// layouts of both new and existing plates. Picking anything other than an operation only
        /// updates the menu and state.
        /// </summary>
        private void OnBearingOperationSelected(CursorEvent cursorEvent)
        {
            if (cursorEvent.GetArgs().SelectedObject is Operation)
            {
                ClearBearingOperationMarks();
                Operation operation = cursorEvent.GetArgs().SelectedObject as Operation;
                _bearingOperationIds = new List<ObjectId> { ((ModelObject)operation).ObjectId };
                List<Operation> operations = new List<Operation> { operation };
                AddMarks(operations);
                SetChangeFlags(GetChangeFlags() | ChangeFlags.References);
                foreach (FragmentItem item in _newItems)
                {
                    if (item.GetLayout() != null)
                    {
                        item.GetLayout().SetBearingOperations(operations);
                    }
                }
                foreach (FragmentItem item in _existingItems)
                {
                    if (item.GetLayout() != null)
                    {
                        item.GetLayout().SetBearingOperations(operations);
                    }
                }
                if (_settings != null)
                {
                    UpdateLayouts(false, true);
                    HighlightBearingOperations();
                }
                SetChangeFlags(ChangeFlags.None);
                _manipulator?.Refresh();
            }
            _menu.SetIsReadOnly(false);
            UpdateState();
            UpdateAutomenu();
            base.GetDocument().ApplyChanges();
        }

        /// <summary>
        /// Highlights the bearing operations of the last new plate's layout, or of the last
        /// existing plate's layout if there are no new ones. The old operation highlights are
        /// removed first.
        /// </summary>
        private void HighlightBearingOperations()
        {
            if (_newItems != null && _newItems.Count > 0)
            {
                ClearBearingOperationMarks();
                if (_newItems[_newItems.Count - 1].GetLayout() != null)
                {
                    AddMarks(_newItems[_newItems.Count - 1].GetLayout().GetBearingOperations());
                }
            }
            else
            {
                if (_existingItems == null || _existingItems.Count <= 0)
                {
                    return;
                }
                ClearBearingOperationMarks();
                if (_existingItems[_existingItems.Count - 1].GetLayout() != null)
                {
                    AddMarks(_existingItems[_existingItems.Count - 1].GetLayout().GetBearingOperations());
                }
            }
        }

        /// <summary>
        /// Accepts only planar faces, checked with a tolerance of 1E-05. A non-planar face is
        /// ignored without a message. An accepted face becomes the bearing face of every plate in
        /// both lists, together with its owning operation.
        /// </summary>
        private void OnBearingFaceSelected(CursorEvent cursorEvent)
        {
            TopolReference reference = cursorEvent.GetArgs().SelectedObject as TopolReference;
            if (reference != null)
            {
                ModelTopol topol = reference.Topol;
                if (topol != null && topol is ModelFace)
                {
                    TopolReference faceReference = topol.CreateReference();
                    if (faceReference != null && faceReference.ObjectId != null && GeometryTools.IsPlanar(reference, 1E-05))
                    {
                        // The previous face and operation highlights are removed before the new
                        // face and its owner are marked.
                        ClearBearingMarks();
                        _bearingFace = faceReference.Topol as ModelFace;
                        _bearingOperationId = ((ModelObject)faceReference.Topol.Owner).ObjectId;
                        AddMark(faceReference);
                        AddMark(faceReference.Topol.Owner as Object3D);
                        SetChangeFlags(GetChangeFlags() | ChangeFlags.References);
                        foreach (FragmentItem item in _newItems)
                        {
                            item.SetBearingFace(_bearingFace);
                            if (item.GetLayout() != null && faceReference.Topol.Owner != null && faceReference.Topol.Owner is Operation)
                            {
                                item.GetLayout().SetBearingOperation(faceReference.Topol.Owner as Operation);
                            }
                        }
                        foreach (FragmentItem item in _existingItems)
                        {
                            item.SetBearingFace(_bearingFace);
                            if (item.GetLayout() != null && faceReference.Topol.Owner != null && faceReference.Topol.Owner is Operation)
                            {
                                item.GetLayout().SetBearingOperation(faceReference.Topol.Owner as Operation);
                            }
                        }
                        if (_settings != null)
                        {
                            UpdateLayouts(true, true);
                            _form.SetSource(_settings);
                            HighlightBearingFace();
                        }
                        SetChangeFlags(ChangeFlags.None);
                        _manipulator?.Refresh();
                    }
                }
            }
            _menu.SetIsReadOnly(false);
            UpdateState();
            UpdateAutomenu();
            base.GetDocument().ApplyChanges();
        }

        /// <summary>
        /// Shows the bearing operation and face stored in the last plate's layout, choosing a new
        /// plate first and an existing one otherwise.
        /// </summary>
        private void HighlightBearingFace()
        {
            if (_newItems != null && _newItems.Count > 0)
            {
                ClearBearingMarks();
                if (_newItems[_newItems.Count - 1].GetLayout() != null)
                {
                    AddMark((Object3D)_newItems[_newItems.Count - 1].GetLayout().GetBearingOperation());
                    ModelFace face = _newItems[_newItems.Count - 1].GetLayout().GetBearingFace();
                    if (face != null)
                    {
                        AddMark((Object3D)(face.ExistentReference ?? face.CreateReference()));
                    }
                }
            }
            else
            {
                if (_existingItems == null || _existingItems.Count <= 0)
                {
                    return;
                }
                ClearBearingMarks();
                if (_existingItems[_existingItems.Count - 1].GetLayout() != null)
                {
                    AddMark((Object3D)_existingItems[_existingItems.Count - 1].GetLayout().GetBearingOperation());
                    ModelFace face = _existingItems[_existingItems.Count - 1].GetLayout().GetBearingFace();
                    if (face != null)
                    {
                        AddMark((Object3D)(face.ExistentReference ?? face.CreateReference()));
                    }
                }
            }
        }

        /// <summary>
        /// Removes the highlights of the current bearing face and of the operation stored in
        /// _bearingOperationId. Operations in _bearingOperationIds are cleared by
        /// ClearBearingOperationMarks instead.
        /// </summary>
        private void ClearBearingMarks()
        {
            if (_bearingFace != null)
            {
                RemoveMark((Object3D)(_bearingFace.ExistentReference ?? _bearingFace.CreateReference()));
            }
            if (_bearingOperationId != null)
            {
                RemoveMark(base.GetDocument().GetObjectById(_bearingOperationId) as Object3D);
            }
        }

        private void ClearBaseFaceMark()
        {
            if (_baseFace != null)
            {
                RemoveMark((Object3D)(_baseFace.ExistentReference ?? _baseFace.CreateReference()));
            }
        }

        private void MarkBaseFace()
        {
            if (_baseFace != null)
            {
                AddMark((Object3D)(_baseFace.ExistentReference ?? _baseFace.CreateReference()));
            }
        }

        private void ClearBearingOperationMarks()
        {
            if (_bearingOperationIds == null || _bearingOperationIds.Count <= 0)
            {
                return;
            }
            foreach (ObjectId id in _bearingOperationIds)
            {
                RemoveMark(base.GetDocument().GetObjectById(id) as Object3D);
            }
        }

        /// <summary>
        /// Marks every reference restored by LoadExisting. It runs once during standalone
        /// initialization.
        /// </summary>
        private void HighlightReferences()
        {
            MarkBaseFace();
            if (_bearingFace != null)
            {
                AddMark((Object3D)(_bearingFace.ExistentReference ?? _bearingFace.CreateReference()));
            }
            if (_bearingOperationId != null)
            {
                AddMark(base.GetDocument().GetObjectById(_bearingOperationId) as Object3D);
            }
            if (_bearingOperationIds != null)
            {
                foreach (ObjectId id in _bearingOperationIds)
                {
                    if (id != null)
                    {
                        AddMark(base.GetDocument().GetObjectById(id) as Object3D);
                    }
                }
            }
        }

        [Obsolete("This method was moved to the anchor plate builder")]
        private void UpdateItem(FragmentItem item)
        {
            bool attachManipulator = false;
            bool refreshManipulator = false;
            item?.Place(base.GetDocument(), _lcsName, ref attachManipulator, ref refreshManipulator);
            if (attachManipulator)
            {
                AttachManipulator(item);
            }
            if (refreshManipulator && _manipulator != null)
            {
                _manipulator.Refresh();
            }
        }

        /// <summary>
        /// The first item creates the manipulator, and a source-based plate gets an initial
        /// 270-degree turn about coordinate 1. Later items only become its target. Either way the
        /// manipulator's form stays attached to the properties form.
        /// </summary>
        private void AttachManipulator(FragmentItem item)
        {
            if (_manipulator == null)
            {
                _manipulator = new TransformManipulator(item.GetPlate());
                _manipulator.SubscribeChanged(OnManipulatorChanged);
                _manipulator.Initialize();
                if (item.GetSource() != null)
                {
                    _manipulator.Rotate((TransformationCoordinate)1, (Parameter)270.0);
                }
                _form.AppendForm((PropertiesWindowForm)_manipulator.GetForm());
                base.PropertiesWindow = _form;
            }
            else
            {
                _manipulator.SetTarget(item.GetPlate());
                _manipulator.Refresh();
            }
        }

        /// <summary>
        /// The first manipulator change enables the settings flag and rebuilds the menu. Later
        /// moves do nothing here.
        /// </summary>
        private void OnManipulatorChanged(object sender, EventArgs args)
        {
            if (!_menu.IsSettingsEnabled2())
            {
                _menu.SetIsSettingsEnabled(true);
                UpdateAutomenu();
            }
        }

        /// <summary>
        /// Cleanup always runs. Only standalone mode passes the exit on to the base command.
        /// </summary>
        public override void OnExit(ExitEventArgs args)
        {
            Cleanup();
            if (_mode == CommandMode.Standalone)
            {
                base.OnExit(args);
            }
        }

        /// <summary>
        /// Releases everything the command built up. Lists are set to null, the selection is
        /// cleared, and in standalone mode the form is disposed and any open transaction is
        /// cancelled. After a commit that open transaction is the empty one started for the next
        /// batch, so the committed plates stay.
        /// </summary>
        private void Cleanup()
        {
            _manipulator?.Dispose();
            base.GetDocument().Diagnostics.RemoveAll();
            _newItems = null;
            _existingItems = null;
            _plates = null;
            if (_sources != null && _sources.Count > 0)
            {
                _sources.Clear();
            }
            base.GetDocument().Selection.DeselectAll();
            if (_mode == CommandMode.Standalone)
            {
                _form.DisposeForm();
                ((PropertiesWindow)_form).Dispose();
            }
            if (base.GetDocument().IsChanging() && _mode == CommandMode.Standalone)
            {
                base.GetDocument().CancelChanges();
            }
            // The view's draw style is written back only if it differs from the value saved at
            // initialization.
            View3D.Parameters parameters = (base.GetDocument().ActiveView as View3D).GetParameters();
            View3D.DrawStyle drawStyle = parameters.DrawStyle;
            if (drawStyle.SemitransparentMode != _semitransparentMode)
            {
                parameters.DrawStyle.SemitransparentMode = _semitransparentMode;
                (global::TFlex.Application.ActiveDocument.ActiveView as View3D).SetParameters(parameters);
            }
        }

        /// <summary>
        /// Disposes the form's contents without running the rest of Cleanup.
        /// </summary>
        public void ResetHandlers()
        {
            _form.DisposeForm();
        }

        /// <summary>
        /// Pushes the form's plate data into every plate, then updates mirrors and anchors and
        /// places source plates again. New fragments that no longer exist are created; existing
        /// plates are always updated. Layouts are then refreshed without recreating, and changes
        /// are applied only if at least one list had items.
        /// </summary>
        private void RebuildAll()
        {
            StartChanges();
            if (!_initialized)
            {
                UpdateAutomenu();
            }
            bool changed = false;
            if (_newItems != null && _newItems.Count > 0)
            {
                changed = true;
                foreach (FragmentItem item in _newItems)
                {
                    item.GetPlate().SetData(_form.AnchorPlate);
                    if (item.GetPlate().Exists())
                    {
                        item.GetPlate().Update();
                    }
                    else
                    {
                        item.GetPlate().Create();
                    }
                    UpdateMirror(item, base.GetDocument(), item.GetSource() != null);
                    UpdateAnchor(item, base.GetDocument());
                    if (item.GetSource() != null)
                    {
                        UpdateItem(item);
                    }
                }
            }
            if (_existingItems != null && _existingItems.Count > 0)
            {
                changed = true;
                foreach (FragmentItem item in _existingItems)
                {
                    item.GetPlate().SetData(_form.AnchorPlate);
                    item.GetPlate().Update();
                    UpdateMirror(item, base.GetDocument(), item.GetSource() != null);
                    UpdateAnchor(item, base.GetDocument());
                    if (item.GetSource() != null)
                    {
                        UpdateItem(item);
                    }
                }
            }
            UpdateLayouts(false, true);
            if (changed)
            {
                base.GetDocument().ApplyChanges();
            }
        }

        /// <summary>
        /// Only pushes the form's data into each plate and updates it. Mirrors, anchors, placement
        /// and layouts are left as they are.
        /// </summary>
        private void UpdateFragments()
        {
            if (_newItems != null)
            {
                foreach (FragmentItem item in _newItems)
                {
                    item.GetPlate().SetData(_form.AnchorPlate);
                    item.GetPlate().Update();
                }
            }
            if (_existingItems != null)
            {
                foreach (FragmentItem item in _existingItems)
                {
                    item.GetPlate().SetData(_form.AnchorPlate);
                    item.GetPlate().Update();
                }
            }
        }

        private void SetItemsLinked(bool linked)
        {
            if (_newItems != null)
            {
                foreach (FragmentItem item in _newItems)
                {
                    item.SetLinked(linked);
                }
            }
            if (_existingItems != null)
            {
                foreach (FragmentItem item in _existingItems)
                {
                    item.SetLinked(linked);
                }
            }
        }

        /// <summary>
        /// Rebuilds a FragmentItem for each plate being edited. A mirror is replaced by its
        /// original plate, found through the id attribute, so edits always go through the original.
        /// Layout, source, base face and workplane are restored from attributes on the plate.
        /// </summary>
        public void LoadExisting(List<PlateFragment> fragments)
        {
            foreach (PlateFragment fragment in fragments)
            {
                PlateFragment plate = fragment;
                AnchorLayout layout = null;
                ulong originalId = (ulong)((ModelObject)plate.GetObject()).GetAttributes().GetRealAttribute(AnchorPlateKeys.OriginalFragmentAttribute);
                if (originalId != 0)
                {
                    plate = new LinkedFragment(base.GetDocument().GetObjectById((ObjectId)originalId) as Fragment3D, LoadMode.Existing);
                }
                // Each plate overwrites the shared data, so the last one in the list decides
                // _plateData.
                _plateData = plate.GetData();
                string layoutId = ((ModelObject)plate.GetObject()).GetAttributes().GetTextAttribute(AnchorLayout.LayoutIdAttribute);
                if (!string.IsNullOrEmpty(layoutId))
                {
                    ObjectId objectId = ObjectId.TryParse(layoutId);
                    if (objectId != null)
                    {
                        Operation layoutOperation = base.GetDocument().GetObjectById(objectId) as Operation;
                        if (layoutOperation != null)
                        {
                            Operation owner = null;
                            // Only layout operations of the anchor-plate kind are read. Any other
                            // operation named by the attribute leaves the item without a layout.
                            if (OperationReader.GetKind(layoutOperation, ref owner) == ObjectKind.LAYOUT_ANCHOR_PLATE)
                            {
                                layout = new AnchorLayout(OperationReader.Read(layoutOperation, (BasePoint3D)null));
                                _settings = layout.GetSettings();
                                Operation bearingOperation = layout.GetBearingOperation();
                                if (bearingOperation != null)
                                {
                                    _bearingOperationId = ((ModelObject)bearingOperation).ObjectId;
                                }
                                // Bearing operation ids are appended across all loaded plates
                                // rather than replaced, so an operation shared by two plates
                                // appears twice.
                                if (_bearingOperationIds == null)
                                {
                                    _bearingOperationIds = new List<ObjectId>();
                                }
                                List<Operation> operations = layout.GetBearingOperations();
                                if (operations != null && operations.Count > 0)
                                {
                                    foreach (Operation item in operations)
                                    {
                                        if (item != null)
                                        {
                                            _bearingOperationIds.Add(((ModelObject)item).ObjectId);
                                        }
                                    }
                                }
                                _baseFace = layout.GetBaseFace();
                                _bearingFace = layout.GetBearingFace();
                            }
                        }
                    }
                }
                FragmentItem fragmentItem = new FragmentItem(plate, plate.GetData(), null, null, null);
                // Attach mode defaults to ToPoint and is switched to ToSource below only when the
                // stored source id resolves to a fragment.
                fragmentItem.GetPlate().SetAttachMode(AnchorPlateKeys.AttachMode.ToPoint);
                fragmentItem.SetLayout(layout);
                ulong sourceId = (ulong)((ModelObject)plate.GetObject()).GetAttributes().GetRealAttribute(AnchorPlateKeys.SourceFragmentAttribute);
                if (sourceId != 0)
                {
                    Fragment3D sourceFragment = base.GetDocument().GetObjectById((ObjectId)sourceId) as Fragment3D;
                    if (sourceFragment != null)
                    {
                        _lcsName = ((ModelObject)plate.GetObject()).GetAttributes().GetTextAttribute(AnchorPlateKeys.LcsNameAttribute);
                        SourceFragment source = SourceFragmentFactory.Create((Operation)sourceFragment, _builder, (BasePoint3D)null);
                        fragmentItem.SetSource(source);
                        fragmentItem.SetLcsName(_lcsName);
                        fragmentItem.GetPlate().SetAttachMode(AnchorPlateKeys.AttachMode.ToSource);
                    }
                }
                ulong faceId = (ulong)((ModelObject)plate.GetObject()).GetAttributes().GetRealAttribute(AnchorPlateKeys.BaseFaceAttribute);
                if (faceId != 0)
                {
                    TopolReference faceReference = base.GetDocument().GetObjectById((ObjectId)faceId) as TopolReference;
                    if (faceReference != null)
                    {
                        ModelFace modelFace = faceReference.Topol as ModelFace;
                        fragmentItem.SetBaseFace(modelFace);
                    }
                }
                ulong workplaneId = (ulong)((ModelObject)plate.GetObject()).GetAttributes().GetRealAttribute(AnchorPlateKeys.WorkplaneAttribute);
                if (workplaneId != 0)
                {
                    Workplane workplane = base.GetDocument().GetObjectById((ObjectId)workplaneId) as Workplane;
                    if (workplane != null)
                    {
                        fragmentItem.SetWorkplane(workplane);
                    }
                }
                _existingItems.Add(fragmentItem);
            }
        }

        /// <summary>
        /// Appends without creating plates. Plates are created when LoadSelection runs during
        /// OnInitialize.
        /// </summary>
        public void AddSources(List<SourceFragment> sources)
        {
            _sources.AddRange(sources);
        }

        private void ShowSettingsDialog()
        {
            using (DialogScope<PlateSettingsResult> dialog = DialogFactory.SettingsDialog().Invoke())
            {
                // The count passed to the dialog is at least 1. For example, with plates present,
                // a bearing operation id and no id list, CountReferences gives 2; with nothing set
                // it gives 0, which becomes 1.
                int count = ((CountReferences() == 0) ? 1 : CountReferences());
                dialog.SetParameter(StringPool.LazyText29(), count);
                if (_settings == null)
                {
                    _settings = new FragmentSet();
                }
                // The first ending of the settings is synchronized with the plate's ending before
                // the dialog opens. After OK, the same pair is copied in the reverse argument
                // order.
                if (_settings.GetEndings().Length != 0)
                {
                    PlacementHelper.CopyEnding(_settings.GetEndings()[0], _plateData.GetGeometry().GetEnding());
                }
                dialog.SetParameter(StringPool.LazyText30(), _settings);
                List<ConnectionParameter> parameters = CollectParameters();
                dialog.SetParameter(StringPool.LazyText31(), parameters);
                // The linking default is true when editing existing plates; otherwise it follows
                // the first new plate, or stays false when there is none.
                bool isLinked = false;
                if (HasExistingItems())
                {
                    isLinked = true;
                }
                else if (_newItems != null && _newItems.Count > 0)
                {
                    isLinked = _newItems[0].IsLinked();
                }
                dialog.SetParameter(StringPool.LazyText32(), isLinked);
                bool? result = dialog.ShowDialog();
                // Cancelling the dialog changes nothing. After OK, the dialog's change flags,
                // settings, shape type and hole diameter are applied to the plate data and
                // fragments, and layouts are refreshed only if plates exist.
                if (result == true)
                {
                    SetChangeFlags(GetChangeFlags() | dialog.GetResult().GetChanges());
                    _form.SetSource(dialog.GetResult().GetSettings());
                    _settings = dialog.GetResult().GetSettings();
                    PlacementHelper.CopyEnding(_plateData.GetGeometry().GetEnding(), _settings.GetEndings()[0]);
                    AnchorPlateKeys.ApplySettings(_settings, _plateData);
                    _savedShapeType = _settings.GetEndings()[0].GetShapeType();
                    _form.SetHoleDiameter(_settings.GetEndings()[0].GetLength());
                    UpdateFragments();
                    SetItemsLinked(dialog.GetResult().IsLinked());
                    if ((_newItems != null && _newItems.Count > 0) || (_existingItems != null && _existingItems.Count > 0))
                    {
                        UpdateLayouts(false, true);
                        _menu.SetIsEditable(true);
                    }
                    SetChangeFlags(ChangeFlags.None);
                    UpdateAutomenu();
                }
            }
        }

        /// <summary>
        /// Counts up to three kinds of reference: any plate, a bearing operation id, and a
        /// non-empty bearing operation list.
        /// </summary>
        private int CountReferences()
        {
            int num = 0;
            if ((_newItems != null && _newItems.Count > 0) || (_existingItems != null && _existingItems.Count > 0))
            {
                num++;
            }
            if (_bearingOperationId != null)
            {
                num++;
            }
            if (_bearingOperationIds != null && _bearingOperationIds.Count > 0)
            {
                num++;
            }
            return num;
        }

        [Obsolete("This method was moved to the anchor plate builder")]
        private void UpdateLayouts(bool recreate, bool build)
        {
            if (_newItems != null)
            {
                for (int index = 0; index < _newItems.Count; index++)
                {
                    FragmentItem item = _newItems[index];
                    item.SetRecreate(recreate);
                    if (index > 0 && _newItems[index - 1].GetLayout() != null)
                    {
                        item.SetLinked(_newItems[index - 1].IsLinked());
                        item.SetBaseFace(_newItems[index - 1].GetLayout().GetBaseFace());
                        item.SetBearingFace(_newItems[index - 1].GetLayout().GetBearingFace());
                        item.SetBearingOperation(_newItems[index - 1].GetLayout().GetBearingOperation());
                        item.SetBearingOperations(_newItems[index - 1].GetLayout().GetBearingOperations());
                    }
                    UpdateLayout(item, build);
                }
            }
            if (_existingItems != null)
            {
                for (int index = 0; index < _existingItems.Count; index++)
                {
                    FragmentItem item = _existingItems[index];
                    item.SetRecreate(recreate);
                    if (index > 0 && _existingItems[index - 1].GetLayout() != null)
                    {
                        item.SetLinked(_existingItems[index - 1].IsLinked());
                        item.SetBaseFace(_existingItems[index - 1].GetLayout().GetBaseFace());
                        item.SetBearingFace(_existingItems[index - 1].GetLayout().GetBearingFace());
                        item.SetBearingOperation(_existingItems[index - 1].GetLayout().GetBearingOperation());
                        item.SetBearingOperations(_existingItems[index - 1].GetLayout().GetBearingOperations());
                    }
                    UpdateLayout(item, build);
                }
            }
            _menu.SetIsEditable(_layoutEnabled);
            _menu.SetIsConnectorEnabled(_layoutEnabled);
        }

        [Obsolete("This method was moved to the anchor plate builder")]
        private void UpdateLayout(FragmentItem item, bool build)
        {
            if (GetChangeFlags().HasFlag(ChangeFlags.Structure))
            {
                if (item.GetLayout() != null && item.GetLayout().Exists())
                {
                    RefreshLayout(item);
                }
                else if (_layoutEnabled && _settings != null)
                {
                    item.SetLayout(new AnchorLayout(base.GetDocument()));
                    LCS lcs = LcsLocator.Find(item.GetPlate().GetObject() as Fragment3D, FragmentItem.OriginLcsName);
                    ReferenceNode3D node = GeometryTools.GetNode(item.GetPlate().GetObject() as Fragment3D, FragmentItem.InsertNodeName) as ReferenceNode3D;
                    // The plate is placed back at its origin LCS before the layout is built. A
                    // point plate with a checked mirror uses the mirror's origin LCS and insert
                    // node instead.
                    GeometryTools.ResetPlacement((Operation)(item.GetPlate().GetObject() as Fragment3D), lcs.Geometry.Origin, (BaseDirection)null);
                    if (item.GetMirrorPlate() != null && item.GetPlate().GetData().GetMirrorState() == SecondaryCheckState.Checked && item.GetSource() == null)
                    {
                        lcs = LcsLocator.Find(item.GetMirrorPlate().GetObject() as Fragment3D, FragmentItem.OriginLcsName);
                        node = GeometryTools.GetNode(item.GetMirrorPlate().GetObject() as Fragment3D, FragmentItem.InsertNodeName) as ReferenceNode3D;
                        GeometryTools.ResetPlacement((Operation)(item.GetMirrorPlate().GetObject() as Fragment3D), lcs.Geometry.Origin, (BaseDirection)null);
                    }
                    item.GetLayout().SetPrimary(item.IsPrimary());
                    item.GetLayout().SetLinked(item.IsLinked());
                    // Without both an origin LCS and an insert node, the new layout object stays
                    // on the item but is never configured or built.
                    if (lcs != null && node != null)
                    {
                        item.GetLayout().SetInsertPoint(((Node3D)node).Geometry.Point);
                        item.GetLayout().SetOriginLcs(lcs);
                        if (_baseFace != null)
                        {
                            item.GetLayout().SetBaseFace(_baseFace);
                        }
                        // The shared bearing face sets the bearing operation first, and the item's
                        // own bearing operation overrides it when one is present.
                        if (_bearingFace != null)
                        {
                            item.GetLayout().SetBearingFace(_bearingFace);
                            item.GetLayout().SetBearingOperation((Operation)_bearingFace.Owner);
                        }
                        if (item.GetBearingOperation() != null)
                        {
                            item.GetLayout().SetBearingOperation(item.GetBearingOperation());
                        }
                        if (item.GetBearingOperations() != null && item.GetBearingOperations().Count > 0)
                        {
                            item.GetLayout().SetBearingOperations(item.GetBearingOperations());
                        }
                        item.GetLayout().SetPlateOperation((Operation)(item.GetPlate().GetObject() as Fragment3D));
                        item.GetLayout().SetPlateGeometry(item.GetPlate().GetData().GetGeometry());
                        item.GetLayout().SetSettings(_settings);
                        item.GetLayout().SetThickness(item.GetPlate().GetData().GetThickness().Value);
                        item.GetLayout().SetFlipped(_flipped);
                        item.GetLayout().Build(build);
                        if (item.IsPrimary())
                        {
                            _form.SetSource(_settings);
                        }
                        item.SetRecreate(item.GetLayout().NeedsRecreate());
                        item.SetLinked(item.GetLayout().IsLinked());
                    }
                }
            }
            else if (GetChangeFlags().HasFlag(ChangeFlags.References) && _layoutEnabled)
            {
                item.GetLayout().SetSettings(_settings);
                item.GetLayout().SetPrimary(item.IsPrimary());
                item.GetLayout().SetLinked(item.IsLinked());
                item.GetLayout().Update(build);
                if (item.IsPrimary())
                {
                    _form.SetSource(_settings);
                }
                item.SetRecreate(item.GetLayout().NeedsRecreate());
                item.SetLinked(item.GetLayout().IsLinked());
            }
        }

        private void RefreshLayouts()
        {
            for (int index = 0; index < _newItems.Count; index++)
            {
                FragmentItem item = _newItems[index];
                if (index > 0 && _newItems[index - 1].GetLayout() != null)
                {
                    item.SetLinked(_newItems[index - 1].IsLinked());
                    item.SetBaseFace(_newItems[index - 1].GetLayout().GetBaseFace());
                    item.SetBearingFace(_newItems[index - 1].GetLayout().GetBearingFace());
                    item.SetBearingOperation(_newItems[index - 1].GetLayout().GetBearingOperation());
                    item.SetBearingOperations(_newItems[index - 1].GetLayout().GetBearingOperations());
                }
                RefreshLayout(item);
            }
            for (int index = 0; index < _existingItems.Count; index++)
            {
                FragmentItem item = _existingItems[index];
                if (index > 0 && _existingItems[index - 1].GetLayout() != null)
                {
                    item.SetLinked(_existingItems[index - 1].IsLinked());
                    item.SetBaseFace(_existingItems[index - 1].GetLayout().GetBaseFace());
                    item.SetBearingFace(_existingItems[index - 1].GetLayout().GetBearingFace());
                    item.SetBearingOperation(_existingItems[index - 1].GetLayout().GetBearingOperation());
                    item.SetBearingOperations(_existingItems[index - 1].GetLayout().GetBearingOperations());
                }
                RefreshLayout(item);
            }
        }

        [Obsolete("This method was moved to the anchor plate builder")]
        private void RefreshLayout(FragmentItem item)
        {
            if (item.GetLayout() == null)
            {
                return;
            }
            item.GetLayout().SetRemoved(!_layoutEnabled);
            if (_layoutEnabled)
            {
                item.GetLayout().SetPlateGeometry(item.GetPlate().GetData().GetGeometry());
                item.GetLayout().SetSettings(_settings);
                item.GetLayout().SetPrimary(item.IsPrimary());
                item.GetLayout().SetLinked(item.IsLinked());
                if (_baseFace != null)
                {
                    item.GetLayout().SetBaseFace(_baseFace);
                }
                if (_bearingFace != null)
                {
                    item.GetLayout().SetBearingFace(_bearingFace);
                    item.GetLayout().SetBearingOperation((Operation)_bearingFace.Owner);
                }
                if (item.GetBearingOperation() != null)
                {
                    item.GetLayout().SetBearingOperation(item.GetBearingOperation());
                }
                if (item.GetBearingOperations() != null && item.GetBearingOperations().Count > 0)
                {
                    item.GetLayout().SetBearingOperations(item.GetBearingOperations());
                }
                item.GetLayout().SetPlateOperation((Operation)(item.GetPlate().GetObject() as Fragment3D));
                item.GetLayout().SetPlateGeometry(item.GetPlate().GetData().GetGeometry());
                item.GetLayout().SetSettings(_settings);
                item.GetLayout().SetThickness(item.GetPlate().GetData().GetThickness().Value);
                item.GetLayout().SetFlipped(_flipped);
                item.GetLayout().Build(true);
                if (item.IsPrimary())
                {
                    _form.SetSource(_settings);
                }
                item.SetRecreate(item.GetLayout().NeedsRecreate());
                item.SetLinked(item.GetLayout().IsLinked());
                return;
            }
            List<ModelObject> list = new List<ModelObject>();
            list.Add(base.GetDocument().GetObjectById(item.GetLayout().GetOperationId()));
            if (list.Count > 0)
            {
                base.GetDocument().DeleteObjects(new ObjectArray(list), new DeleteOptions
                {
                    Silent = true,
                    DisableMacrosSmartFragments = true
                });
            }
            list.Clear();
            if (_newItems != null && _newItems.Count > 0)
            {
                foreach (FragmentItem current in _newItems)
                {
                    if (current != null && current.GetPlate() != null && current.GetPlate().GetObject() != null)
                    {
                        ((ModelObject)current.GetPlate().GetObject()).GetAttributes().DeleteAttribute(AnchorLayout.LayoutIdAttribute);
                    }
                }
            }
            if (_existingItems != null && _existingItems.Count > 0)
            {
                foreach (FragmentItem current in _existingItems)
                {
                    if (current != null && current.GetPlate() != null && current.GetPlate().GetObject() != null)
                    {
                        ((ModelObject)current.GetPlate().GetObject()).GetAttributes().DeleteAttribute(AnchorLayout.LayoutIdAttribute);
                    }
                }
            }
            item.GetLayout().Dispose();
            item.SetLayout(null);
            base.GetDocument().ApplyChanges();
        }

        /// <summary>
        /// Layouts that exist are committed into the document. Layout objects that were never built
        /// are disposed instead, so nothing unbuilt remains after a commit.
        /// </summary>
        private void CommitLayouts()
        {
            if (_newItems != null)
            {
                for (int index = 0; index < _newItems.Count; index++)
                {
                    FragmentItem item = _newItems[index];
                    if (item != null && item.GetLayout() != null && item.GetLayout().Exists())
                    {
                        item.GetLayout().Commit(base.GetDocument());
                    }
                    else if (item.GetLayout() != null)
                    {
                        item.GetLayout().Dispose();
                    }
                }
            }
            if (_existingItems == null)
            {
                return;
            }
            for (int index = 0; index < _existingItems.Count; index++)
            {
                FragmentItem item = _existingItems[index];
                if (item.GetLayout() != null && item.GetLayout().Exists())
                {
                    item.GetLayout().Commit(base.GetDocument());
                }
                else if (item.GetLayout() != null)
                {
                    item.GetLayout().Dispose();
                }
            }
        }

        /// <summary>
        /// The plate's dimensions always come first. Bearing-face parameters follow when a plate
        /// with an origin LCS exists, and that search can also set _bearingFace through the ref
        /// argument while the settings dialog is being prepared.
        /// </summary>
        private List<ConnectionParameter> CollectParameters()
        {
            List<ConnectionParameter> list = new List<ConnectionParameter>();
            list.Add(new ConnectionParameter
            {
                Kind = ConnectionKind.Plate,
                Value = ParameterBinder.ToParameter(_plateData.GetDimensions())
            });
            FragmentItem first = null;
            if (_newItems != null && _newItems.Count > 0)
            {
                first = _newItems[0];
            }
            if (first == null && _existingItems != null && _existingItems.Count > 0)
            {
                first = _existingItems[0];
            }
            if (first != null)
            {
                LCS lcs = GeometryTools.GetLcs(first.GetPlate().GetObject() as Fragment3D, FragmentItem.OriginLcsName);
                if (lcs != null)
                {
                    List<ConnectionParameter> collection = PlacementHelper.FindBearingFace(base.GetDocument(), lcs.Geometry.Origin, _baseFace, ref _bearingFace, _bearingOperationId, _bearingOperationIds, (BaseDirection)lcs.Geometry.DirectionX);
                    list.AddRange(collection);
                }
            }
            return list;
        }
    }
}
