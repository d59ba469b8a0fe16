/*
 * Runs an interactive TFlex model command that collects 3D fragments and model objects, hands
 * every collected object to every collected fragment item, and calls Apply on each item when the
 * command ends. FragmentSelectionCommand keeps one SelectionSet of fragment items and picked
 * objects. OnObjectPicked fills that set, while the key handler and the properties-window events
 * switch between an idle fragment-picking mode and the object-picking modes. After each switch the
 * same refresh runs: automenu, status-bar prompt, document selection, item reset and decorations.
 * OnExit writes all items inside one document change, and the Cancel and Abort keys empty the set
 * before that. StringResources supplies the command's texts and icon GUID strings from a byte
 * table that is transformed once when the type loads.
 */
namespace FragmentSelection
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex;
    using TFlex.Command;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Visual;
    using Resources;

    /// <summary>
    /// mode decides which branch of OnSelect and OnObjectPicked runs. promptStage decides the
    /// prompt and which of the three group buttons is shown checked.
    /// </summary>
    internal class FragmentSelectionCommand : App.Commands.SelectionCommand
    {
        /// <summary>
        /// Button styles used by SetAutomenu. Normal marks enabled buttons, Disabled marks the
        /// unselect button when it does not apply, and Checked marks the button of the current mode
        /// or stage.
        /// </summary>
        private const Button.Style NormalStyle = (Button.Style)0;
        private const Button.Style DisabledStyle = (Button.Style)1;
        private const Button.Style CheckedStyle = (Button.Style)2;

        private const DefaultButton.Kind UnselectKind = (DefaultButton.Kind)0;
        private const DefaultButton.Kind CancelKind = (DefaultButton.Kind)2;

        /// <summary>
        /// Object types registered as filters in SetCommandParameters, under filter ids 2, 1 and 3.
        /// </summary>
        private const ObjectType PrimaryObjectType = (ObjectType)25;
        private const ObjectType SecondaryObjectType = (ObjectType)29;
        private const ObjectType TertiaryObjectType = (ObjectType)27;

        private const KeyEventArgs.KeyState KeyDownState = (KeyEventArgs.KeyState)2;
        private const DiagnosticsMessageType ErrorMessageType = (DiagnosticsMessageType)0;

        /// <summary>
        /// Key codes that OnKeyPressed switches on. The first four are also given to the automenu
        /// buttons in SetAutomenu. Apply, Cancel and Abort end the command.
        /// </summary>
        private const KeyCode ObjectKey = (KeyCode)65;
        private const KeyCode FragmentKey = (KeyCode)70;
        private const KeyCode GroupKey = (KeyCode)75;
        private const KeyCode SelectKey = (KeyCode)83;
        private const KeyCode HelpKey = (KeyCode)1009;
        private const KeyCode ApplyKey = (KeyCode)1014;
        private const KeyCode CancelKey = (KeyCode)1021;
        private const KeyCode AbortKey = (KeyCode)10001;

        /// <summary>
        /// Current picking mode. Its int value is passed to SetCurrentCommand, so the order of
        /// SelectionMode's members matters.
        /// </summary>
        private SelectionMode mode;

        /// <summary>
        /// Only the Object, Fragment and Group keys change this, so the Select key and the window
        /// events keep whatever stage was set last.
        /// </summary>
        private PromptStage promptStage;

        /// <summary>
        /// Keeps the fragments passed to the constructor, each of which is also wrapped in an item
        /// of selectionSet.
        /// </summary>
        private readonly List<Fragment3D> fragments = new List<Fragment3D>();

        /// <summary>
        /// Fetched on first use by SetDecorations and set back to null at the end of OnExit.
        /// </summary>
        private DecorationManager decorationManager;

        private readonly D.MaterialFormatGetter materialFormatGetter;

        /// <summary>
        /// Holds every item and every picked object. The properties window built in
        /// SetPropertiesWindow receives this instance, and Cancel or Abort replaces it with an
        /// empty set.
        /// </summary>
        private SelectionSet selectionSet;

        private ModelPropertiesWindow propertiesWindow;
        #region Metal Icons

        /// <summary>
        /// The icons are registered once, when the type loads. Each int returned by
        /// RegisterAutomenuIcon is what CustomButton receives in SetAutomenu. Guid.Parse throws
        /// FormatException on text that is not a GUID, which would fail the type's static
        /// initialization.
        /// </summary>
        private static readonly int selectIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringResources.GetResource11()), c.IconLoader.A(N.Icons.GetDeleteIcon()));
        private static readonly int fragmentIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringResources.GetResource12()), c.IconLoader.A(N.Icons.GetRewindIcon()));
        private static readonly int groupIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringResources.GetResource13()), c.IconLoader.A(N.Icons.GetRodIcon()));
        private static readonly int objectIcon = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringResources.GetResource14()), c.IconLoader.A(N.Icons.GetAddIcon()));

        #endregion
        /// <summary>
        /// When fragments are supplied, each becomes an item and the command starts in
        /// FragmentSelect, so the next picks add objects. When frags is null, it starts in Idle so
        /// that fragments are picked first. An empty but non-null sequence still starts in
        /// FragmentSelect, with no items. selectionSet and materialFormatGetter are assigned before
        /// AddFragment runs because AddFragment uses both.
        /// </summary>
        public FragmentSelectionCommand(App.Commands.MainPlugin root, Guid assemblyId, Bootstrap.IResolver context, IEnumerable<Fragment3D> frags) : base(root, assemblyId, context)
        {
            selectionSet = new SelectionSet();
            materialFormatGetter = context.Resolve<D.MaterialFormatGetter>();
            if (frags != null)
            {
                fragments.AddRange(frags);
                fragments.ForEach(AddFragment);
                mode = SelectionMode.FragmentSelect;
            }
            else
            {
                mode = SelectionMode.Idle;
            }
            promptStage = PromptStage.Initial;
        }
        public override string GetName()
        {
            return StringResources.GetResource5();
        }
        /// <summary>
        /// Registers the filters and builds the properties window over the shared selectionSet. It
        /// then draws the automenu and the prompt for the mode the constructor chose.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs args)
        {
            base.OnInitialize(args);
            SetCommandParameters();
            SetPropertiesWindow();
            SetAutomenu();
            UpdatePrompt();
        }
        private void SetPropertiesWindow()
        {
            propertiesWindow = new ModelPropertiesWindow(selectionSet);
            propertiesWindow.OnOperationSelectionChanged += OnObjectsChanged;
            propertiesWindow.Changed += OnChanged;
            propertiesWindow.Activated += OnActivated;
            propertiesWindow.OnPlaneSelectorChanged += OnObjectsActivated;
            PropertiesWindow = propertiesWindow;
        }
        /// <summary>
        /// Handles the window's plane-selector event with the same steps as OnObjectsChanged. Each
        /// non-null object in the event is deselected in the document, then the full refresh runs.
        /// A null object list skips the refresh entirely.
        /// </summary>
        private void OnObjectsActivated(object sender, App.Controls.SelectionChangedEventArgs e)
        {
            if ((App.Commands.ModelObjectsEventArgs)e == null)
            {
                return;
            }
            if (((App.Commands.ModelObjectsEventArgs)e).GetObjects() != null)
            {
                foreach (ModelObject modelObject in ((App.Commands.ModelObjectsEventArgs)e).GetObjects())
                {
                    if (modelObject != null)
                    {
                        base.GetDocument().Selection.Deselect(modelObject);
                    }
                }
                SetAutomenu();
                UpdatePrompt();
                SelectItems();
                ResetItems();
                SetDecorations();
            }
        }
        /// <summary>
        /// Handles the window's operation-selection event. SelectItems then clears the whole
        /// document selection anyway and reselects only the item fragments.
        /// </summary>
        private void OnObjectsChanged(object sender, App.Controls.SelectionChangedEventArgs e)
        {
            if ((App.Commands.ModelObjectsEventArgs)e == null)
            {
                return;
            }
            if (((App.Commands.ModelObjectsEventArgs)e).GetObjects() != null)
            {
                foreach (ModelObject modelObject in ((App.Commands.ModelObjectsEventArgs)e).GetObjects())
                {
                    if (modelObject != null)
                    {
                        base.GetDocument().Selection.Deselect(modelObject);
                    }
                }
                SetAutomenu();
                UpdatePrompt();
                SelectItems();
                ResetItems();
                SetDecorations();
            }
        }
        /// <summary>
        /// Unlocks the status bar, writes a prompt and locks the bar again. Idle always gets the
        /// idle prompt. The three picking modes share prompts chosen by promptStage alone, so
        /// GroupSelect entered through the Group key shows the grouped prompt.
        /// </summary>
        private void UpdatePrompt()
        {
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            if (mode == SelectionMode.Idle)
            {
                TFlex.Application.ActiveMainWindow.StatusBar.Prompt =
                  E.PromptTexts.GetIdlePrompt();
            }
            else if (mode == SelectionMode.FragmentSelect || mode == SelectionMode.GroupSelect || mode == SelectionMode.ObjectSelect)
            {
                switch (promptStage)
                {
                    case PromptStage.Initial:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt =
                          E.PromptTexts.GetInitialPrompt();
                        break;
                    case PromptStage.Grouped:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt =
                          E.PromptTexts.GetGroupedPrompt();
                        break;
                    case PromptStage.Single:
                        TFlex.Application.ActiveMainWindow.StatusBar.Prompt =
                          E.PromptTexts.GetSinglePrompt();
                        break;
                }
            }
            TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
        }
        /// <summary>
        /// Rebuilds the whole automenu on every call. Unselect is enabled only when the set has at
        /// least one item and at least one object, so two fragments with no objects leave it
        /// disabled. Select is checked in Idle. In the other modes, the checked group button
        /// follows promptStage rather than mode.
        /// </summary>
        private void SetAutomenu()
        {
            var unselectStyle = DisabledStyle;
            if (selectionSet.GetItems().Any() && selectionSet.GetObjects().Any())
            {
                unselectStyle = NormalStyle;
            }
            var unselectButton = new DefaultButton(UnselectKind, unselectStyle);
            var cancelButton = new DefaultButton(CancelKind);
            var selectStyle = NormalStyle;
            var fragmentStyle = NormalStyle;
            var objectStyle = NormalStyle;
            var groupStyle = NormalStyle;
            if (mode == SelectionMode.Idle)
            {
                selectStyle = CheckedStyle;
            }
            else if (promptStage == PromptStage.Grouped)
            {
                groupStyle = CheckedStyle;
            }
            else if (promptStage == PromptStage.Initial)
            {
                fragmentStyle = CheckedStyle;
            }
            else if (promptStage == PromptStage.Single)
            {
                objectStyle = CheckedStyle;
            }
            var selectButton = new CustomButton(selectIcon, SelectKey, E.PromptTexts.GetSelectButtonText(), selectStyle);
            var fragmentButton = new CustomButton(fragmentIcon, FragmentKey, E.PromptTexts.GetFragmentButtonText(), fragmentStyle);
            var groupModeButton = new CustomButton(groupIcon, GroupKey, E.PromptTexts.GetGroupButtonText(), groupStyle);
            var objectButton = new CustomButton(objectIcon, ObjectKey, E.PromptTexts.GetObjectButtonText(), objectStyle);
            // Selected position inside the group, in the button order used below: Initial is 0
            // (fragment), Grouped is 1 (group) and Single is 2 (object).
            var index = 0;
            if (promptStage == PromptStage.Grouped)
            {
                index = 1;
            }
            else if (promptStage == PromptStage.Single)
            {
                index = 2;
            }
            else if (promptStage == PromptStage.Initial)
            {
                index = 0;
            }
            var groupButton = new GroupButton(
              StringResources.GetResource6(),
              new Button[]
              {
                    fragmentButton,
                    groupModeButton,
                    objectButton
              }, index);
            // Button order on the menu is unselect, select, the three-button group, then cancel.
            base.Command.Automenu = new Automenu(new List<Button>
        {
          unselectButton,
          selectButton,
          groupButton,
          cancelButton
        }.ToArray());
            // Passes the mode's int value, from 0 for Idle to 3 for ObjectSelect. These are the
            // same numbers used as filter ids in SetCommandParameters.
            SetCurrentCommand((int)mode);
        }
        /// <summary>
        /// Registers two named filters and three object-type filters, each keyed by an int id in
        /// the range 0 to 3.
        /// </summary>
        private void SetCommandParameters()
        {
            AddNamedFilter(0, StringResources.GetResource7(), E.PromptTexts.GetParameterDescription(), true);
            AddNamedFilter(1, StringResources.GetResource7(), E.PromptTexts.GetParameterDescription(), true);
            AddObjectTypeFilter(2, PrimaryObjectType, StringResources.GetResource6(), true);
            AddObjectTypeFilter(1, SecondaryObjectType, StringResources.GetResource6(), true);
            AddObjectTypeFilter(3, TertiaryObjectType, StringResources.GetResource6(), true);
        }
        /// <summary>
        /// Decides whether the object under the cursor may be selected. In Idle, only an Operation
        /// whose status from G.OperationHelper.A is NestedFragment or Found passes, and anything
        /// else is refused. In the picking modes, the base class's IsObjectSelectable decides as
        /// soon as Object, SelectedObject or OwnerObject is set. When all three are null, the
        /// result stays false.
        /// </summary>
        public override void OnSelect(SelectEventArgs args)
        {
            var accepted = false;
            if (mode == SelectionMode.Idle)
            {
                var selected = args.Object;
                if (selected != null && selected is Operation)
                {
                    Operation operation = null;
                    var modelChangeType = G.OperationHelper.A(selected as Operation, ref operation, true);
                    if (modelChangeType == G.OperationStatus.NestedFragment ||
                      modelChangeType == G.OperationStatus.Found)
                    {
                        accepted = true;
                    }
                }
            }
            else if (args.Object != null)
            {
                accepted = IsObjectSelectable(args);
            }
            else if (args.SelectedObject != null)
            {
                accepted = IsObjectSelectable(args);
            }
            else if (args.OwnerObject != null)
            {
                accepted = IsObjectSelectable(args);
            }
            args.Result = accepted;
        }
        /// <summary>
        /// Adds the pick to the set; picks without a SelectedObject are ignored. In Idle a fragment
        /// becomes an item, and in the picking modes the object is recorded once and passed to
        /// every item. Pick order therefore does not matter: objects picked before a fragment are
        /// copied into its new item, and objects picked afterwards are pushed to every existing
        /// item.
        /// </summary>
        protected override void OnObjectPicked(App.Selection.PickEventArgs args)
        {
            Operation operation = default;
            base.OnObjectPicked(args);
            if (args.GetKeyArgs().SelectedObject == null)
            {
                return;
            }
            switch (mode)
            {
                case SelectionMode.Idle:
                    {
                        var modelChangeType = G.OperationHelper.A(args.GetKeyArgs().SelectedObject as
                            Operation, ref operation, true);
                        // Only a Fragment3D reached with status NestedFragment or Found is taken.
                        // Anything else falls through to the break and changes nothing.
                        if (operation is Fragment3D && (modelChangeType == G.OperationStatus.NestedFragment || modelChangeType == G.OperationStatus.Found))
                        {
                            var fragment3D = operation as Fragment3D;
                            // A fragment that already has an item is refreshed through SetFragment
                            // instead of being added a second time.
                            var existing = selectionSet.GetItems().ToList().Find(item => item.GetFragment() == fragment3D);
                            if (existing != null)
                            {
                                existing.SetFragment(fragment3D);
                            }
                            else if (fragment3D.TargetLCS != null)
                            {
                                // Reached only when the fragment has a TargetLCS. The new item is
                                // seeded with every object collected so far before it joins the
                                // set, and the window is asked to select the fragment.
                                var newItem = new i.FragmentItem(fragment3D, materialFormatGetter);
                                selectionSet.GetObjects().ToList().ForEach(modelObject => newItem.AddObject(modelObject));
                                selectionSet.AddItem(newItem);
                                propertiesWindow.SelectObject(fragment3D);
                            }
                            else
                            {
                                // A fragment without a TargetLCS is refused with an error message
                                // in the document's diagnostics.
                                base.GetDocument().Diagnostics.Add(new DiagnosticsMessage(ErrorMessageType,
                                  StringResources.GetResource8()));
                            }
                            // Every taken fragment returns here, so the break below is reached
                            // only by refused picks.
                            return;
                        }
                    }
                    break;
                case SelectionMode.GroupSelect:
                case SelectionMode.FragmentSelect:
                case SelectionMode.ObjectSelect:
                    {
                        var modelObject = args.GetKeyArgs().SelectedObject;
                        if (modelObject is TopolReference)
                        {
                            // A topology reference is replaced by what
                            // TopolReferenceResolver.FindObject returns for it in this document,
                            // and that result is what gets stored.
                            modelObject = global::a.TopolReferenceResolver.FindObject(modelObject, base.GetDocument());
                        }
                        // The set and the window receive the object only the first time it is
                        // seen. A repeated pick skips this block but still calls AddObject on
                        // every item.
                        if (selectionSet.GetObjects().ToList().Find(existing => existing == modelObject) == null)
                        {
                            selectionSet.AddObject(modelObject);
                            propertiesWindow.AddValueObject(modelObject);
                        }
                        var items = selectionSet.GetItems().ToList();
                        items.ForEach(item => item.AddObject(modelObject));
                    }
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Acts only on the key-down state. The Object, Fragment and Group keys set both mode and
        /// promptStage, while Select sets only mode. Apply, Cancel and Abort end the command
        /// through ExitCommand. Every other code, including Help and unlisted keys, runs the full
        /// refresh.
        /// </summary>
        public override void OnKeyPressed(KeyEventArgs args)
        {
            var exit = false;
            base.OnKeyPressed(args);
            if (args.State != KeyDownState)
            {
                return;
            }
            var code = args.Code;
            switch (code)
            {
                case ObjectKey:
                    promptStage = PromptStage.Single;
                    mode = SelectionMode.ObjectSelect;
                    break;
                case FragmentKey:
                    mode = SelectionMode.FragmentSelect;
                    promptStage = PromptStage.Initial;
                    break;
                case GroupKey:
                    promptStage = PromptStage.Grouped;
                    mode = SelectionMode.GroupSelect;
                    break;
                case SelectKey:
                    mode = SelectionMode.Idle;
                    break;
                case HelpKey:
                    TFlex.Application.ShowHelp();
                    break;
                case ApplyKey:
                    exit = true;
                    break;
                case CancelKey:
                case AbortKey:
                    exit = true;
                    // Replacing the set with an empty one means an OnExit that runs afterwards
                    // finds no items and opens no document change. Apply keeps the set, so its
                    // items are written.
                    selectionSet = new SelectionSet();
                    break;
            }
            // Refresh order: first the automenu and the prompt. Then SelectItems clears the
            // document selection and selects each item's fragment, ResetItems calls
            // ExternalSelect(false) on each item, and SetDecorations redraws.
            if (!exit)
            {
                SetAutomenu();
                UpdatePrompt();
                SelectItems();
                ResetItems();
                SetDecorations();
                return;
            }
            ExitCommand();
        }
        /// <summary>
        /// Restores the status bar and clears the selection and the decorations, then writes the
        /// collected items. With at least one item, it opens one change labelled by count: one text
        /// for a single item, another for two or more. It applies every item, commits, ends the
        /// change and refreshes non-actual file links. Any exception from an item or from the
        /// commit cancels the whole change, so no partial result remains, and the exception is not
        /// rethrown.
        /// </summary>
        public override void OnExit(ExitEventArgs args)
        {
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            base.GetDocument().Selection.DeselectAll();
            base.OnExit(args);
            if (decorationManager != null)
            {
                decorationManager.RemoveAllDecorations();
            }
            if (selectionSet?.GetItems() != null)
            {
                var selection = selectionSet;
                // The result is a nullable bool. GetValueOrDefault turns a missing set or a
                // missing item list into false.
                var hasItems = selection?.GetItems()?.Any();
                if (hasItems.GetValueOrDefault())
                {
                    if (selectionSet.GetItems().Count() == 1)
                    {
                        base.GetDocument().BeginChanges(StringResources.GetResource9());
                    }
                    else
                    {
                        base.GetDocument().BeginChanges(StringResources.GetResource10());
                    }
                    try
                    {
                        selectionSet.GetItems().ToList().ForEach(ApplyItem);
                        base.GetDocument().ApplyChanges();
                        base.GetDocument().EndChanges();
                        base.GetDocument().FileLinks.RefreshNonActual();
                    }
                    catch (Exception)
                    {
                        base.GetDocument().CancelChanges();
                    }
                }
            }
            // Cleared so that a later SetDecorations fetches the manager for the document again.
            decorationManager = null;
        }
        /// <summary>
        /// Wraps one fragment in a new item for the constructor's fragments.
        /// </summary>
        private void AddFragment(Fragment3D fragment)
        {
            selectionSet.AddItem(new i.FragmentItem(fragment, materialFormatGetter));
        }
        /// <summary>
        /// Any change in the properties window returns the command to Idle, so the next pick is
        /// read as a fragment. promptStage and the prompt text are left as they were.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            mode = SelectionMode.Idle;
            SetCurrentCommand((int)mode);
            SetAutomenu();
        }
        /// <summary>
        /// Activating the window switches to FragmentSelect, where picks add objects. promptStage
        /// is kept, so the checked group button follows whichever stage was set last.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            mode = SelectionMode.FragmentSelect;
            SetCurrentCommand((int)mode);
            SetAutomenu();
        }
        /// <summary>
        /// Mirrors the set in the document selection. Everything is deselected first, then each
        /// item's fragment is selected; picked objects are not reselected.
        /// </summary>
        private void SelectItems()
        {
            base.GetDocument().Selection.DeselectAll();
            if (selectionSet?.GetItems() == null)
            {
                return;
            }
            selectionSet.GetItems().ToList().ForEach(SelectItem);
        }
        private void ResetItems()
        {
            var items = selectionSet.GetItems().ToList();
            items.ForEach(item => item.ExternalSelect(false));
        }
        /// <summary>
        /// Rebuilds all decorations from scratch. Every item's decorations are gathered before the
        /// manager is cleared and refilled, so decorations of items no longer in the set disappear.
        /// The manager is fetched for the document only when none is held.
        /// </summary>
        private void SetDecorations()
        {
            if (decorationManager == null)
            {
                decorationManager = DecorationManager.GetManager(base.GetDocument());
            }
            var decorations = new List<Decoration>();
            selectionSet.GetItems().ToList().ForEach(item => decorations.AddRange(item.GetDecorations(null)));
            decorationManager.RemoveAllDecorations();
            decorations.ForEach(decoration => decorationManager.AddDecoration(decoration));
        }
        /// <summary>
        /// Used as the ForEach target in OnExit; it passes the command's document to the item's
        /// Apply.
        /// </summary>
        private void ApplyItem(i.FragmentItem item)
        {
            item.Apply(base.GetDocument());
        }
        private void SelectItem(i.FragmentItem item)
        {
            base.GetDocument().Selection.Select(item.GetFragment());
        }
        /// <summary>
        /// Ends the command without writing any items itself. While the document exists and is not
        /// disposed, an open change is cancelled and the selection is cleared. The properties
        /// window is disposed and set to null. Then the status bar is unlocked, its prompt is
        /// reset, and the command moves on through GoToNextState(null).
        /// </summary>
        private void ExitCommand()
        {
            if (base.GetDocument() != null && !base.GetDocument().IsDisposed)
            {
                if (base.GetDocument().IsChanging())
                {
                    base.GetDocument().CancelChanges();
                }
                base.GetDocument().Selection.DeselectAll();
            }
            if (propertiesWindow != null)
            {
                propertiesWindow.Dispose();
                propertiesWindow = null;
            }
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            TFlex.Application.ActiveMainWindow.StatusBar.Prompt = StringResources.GetResource6();
            base.Command.GoToNextState(null);
        }
    }
}
namespace FragmentSelection
{
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Model;

    /// <summary>
    /// Two hash sets, one of fragment items and one of picked model objects; adding an entry that
    /// is already present leaves the set unchanged. The getters return the sets themselves, not
    /// copies, so callers that may add entries while iterating copy them with ToList first.
    /// </summary>
    public class SelectionSet
    {
        private readonly HashSet<i.FragmentItem> items;

        private readonly HashSet<ModelObject> objects;

        public IEnumerable<i.FragmentItem> GetItems()
        {
            return items;
        }

        public IEnumerable<ModelObject> GetObjects()
        {
            return objects;
        }

        public SelectionSet()
        {
            items = new HashSet<i.FragmentItem>();
            objects = new HashSet<ModelObject>();
        }
        public void AddItem(i.FragmentItem item)
        {
            items.Add(item);
        }
        public void AddObject(ModelObject modelObject)
        {
            objects.Add(modelObject);
        }
        /// <summary>
        /// Drops each item whose fragment's ObjectId matches one of the given objects, skipping
        /// null entries when collecting the ids. The objects set is not touched. For example,
        /// passing fragment F and a null removes only F's item.
        /// </summary>
        public void RemoveObjects(ModelObject[] removed)
        {
            var itemObjectIds = (from modelObject in removed
                                 where modelObject != null
                                 select modelObject.ObjectId).ToArray();
            items.RemoveWhere(item => itemObjectIds.Contains((item.GetFragment() as ModelObject).ObjectId));
        }
        /// <summary>
        /// Removes the given objects from the object set by ObjectId, with nulls skipped when
        /// collecting the ids. It then asks every item to remove each entry of the array as given,
        /// nulls included. The items themselves stay in the set.
        /// </summary>
        public void RemoveObjectsAndNotify(ModelObject[] removed)
        {
            var objectIds = (from modelObject in removed
                             where modelObject != null
                             select modelObject.ObjectId).ToArray();
            objects.RemoveWhere(modelObject => objectIds.Contains(modelObject.ObjectId));
            foreach (var item in items)
            {
                foreach (var modelObject in removed)
                {
                    item.RemoveObject(modelObject);
                }
            }
        }
    }
}
namespace FragmentSelection.Resources
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Holds the command's texts as one byte table that is transformed in place when the type
    /// loads. Each getter returns its cached string, or decodes its UTF-8 slice once and caches the
    /// result.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringResources
    {
        /// <summary>
        /// After the static constructor has run, this holds the UTF-8 bytes of all fifteen texts
        /// back to back.
        /// </summary>
        internal static byte[] EncodedBytes;

        /// <summary>
        /// One slot per getter, indices 0 to 14. A null slot means that text has not been decoded
        /// yet.
        /// </summary>
        internal static string[] CachedStrings = new string[15];

        /// <summary>
        /// Decodes length bytes starting at offset as UTF-8 and stores the result at index, so
        /// later calls for that slot return the stored string.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            var text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = text;
            return text;
        }
        /// <summary>
        /// The slices are contiguous, and each offset is the previous offset plus its length. For
        /// example, resource 1 starts at 47 = 0 + 47 and resource 2 at 80 = 47 + 33. Resource 14
        /// ends at 418 + 36 = 454, which is the table's length.
        /// </summary>
        public static string GetResource0()
        {
            return CachedStrings[0] ?? Decode(0, 0, 47);
        }
        public static string GetResource1()
        {
            return CachedStrings[1] ?? Decode(1, 47, 33);
        }
        public static string GetResource2()
        {
            return CachedStrings[2] ?? Decode(2, 80, 37);
        }
        public static string GetResource3()
        {
            return CachedStrings[3] ?? Decode(3, 117, 36);
        }
        public static string GetResource4()
        {
            return CachedStrings[4] ?? Decode(4, 153, 29);
        }
        public static string GetResource5()
        {
            return CachedStrings[5] ?? Decode(5, 182, 26);
        }
        public static string GetResource6()
        {
            return CachedStrings[6] ?? Decode(6, 208, 0);
        }
        public static string GetResource7()
        {
            return CachedStrings[7] ?? Decode(7, 208, 10);
        }
        public static string GetResource8()
        {
            return CachedStrings[8] ?? Decode(8, 218, 64);
        }
        public static string GetResource9()
        {
            return CachedStrings[9] ?? Decode(9, 282, 13);
        }
        public static string GetResource10()
        {
            return CachedStrings[10] ?? Decode(10, 295, 15);
        }
        public static string GetResource11()
        {
            return CachedStrings[11] ?? Decode(11, 310, 36);
        }
        public static string GetResource12()
        {
            return CachedStrings[12] ?? Decode(12, 346, 36);
        }
        public static string GetResource13()
        {
            return CachedStrings[13] ?? Decode(13, 382, 36);
        }
        public static string GetResource14()
        {
            return CachedStrings[14] ?? Decode(14, 418, 36);
        }
        /// <summary>
        /// XORs every byte in place with its own index and with 170 before any getter can read the
        /// table. The cast back to byte keeps only the low eight bits, so from index 256 on only
        /// the index's low byte has an effect; index 300 acts like 44.
        /// </summary>
        static StringResources()
        {
            EncodedBytes = new byte[]
            {
        227, 229, 235, 232, 234, 129, 225, 200, 214, 194, 204, 241, 212, 200, 138, 245,
        214, 206, 223, 208, 208, 204, 146, 238, 194, 223, 217, 197, 251, 210, 192, 212,
        230, 217, 231, 237, 253, 161, 222, 232, 241, 236, 245, 243, 229, 226, 247, 199,
        255, 250, 245, 234, 205, 250, 240, 248, 241, 231, 255, 227, 213, 248, 250, 225,
        152, 132, 132, 190, 135, 129, 136, 130, 149, 160, 129, 145, 146, 142, 139, 139,
        169, 139, 148, 144, 138, 178, 153, 137, 147, 159, 162, 158, 146, 132, 164, 135,
        165, 187, 173, 187, 186, 166, 169, 190, 149, 170, 174, 165, 169, 176, 135, 164,
        170, 175, 177, 182, 176, 140, 172, 177, 187, 167, 164, 184, 184, 176, 155, 183,
        64, 78, 75, 93, 93, 108, 67, 67, 86, 81, 79, 77, 113, 78, 74, 65,
        85, 76, 123, 88, 78, 75, 85, 82, 92, 96, 64, 93, 95, 67, 64, 92,
        100, 108, 71, 107, 100, 106, 111, 121, 113, 80, 101, 109, 99, 100, 112, 106,
        104, 87, 121, 123, 123, 115, 79, 109, 126, 122, 100, 92, 115, 99, 117, 121,
        56, 4, 12, 26, 45, 0, 1, 0, 3, 13, 4, 50, 18, 6, 16, 0,
        41, 47, 57, 59, 46, 45, 51, 59, 59, 63, 52, 16, 5, 87, 39, 1,
        43, 41, 46, 59, 47, 40, 33, 40, 44, 55, 96, 44, 51, 52, 55, 101,
        32, 44, 49, 55, 57, 58, 50, 57, 55, 33, 61, 48, 149, 200, 49, 59,
        138, 202, 198, 137, 203, 198, 194, 200, 207, 131, 236, 234, 245, 135, 194, 204,
        194, 210, 221, 203, 202, 159, 207, 216, 219, 221, 227, 197, 215, 213, 148, 198,
        250, 231, 225, 253, 250, 234, 226, 222, 246, 64, 36, 227, 227, 167, 247, 245,
        246, 242, 236, 237, 251, 241, 165, 165, 160, 166, 245, 162, 244, 243, 185, 246,
        221, 220, 219, 196, 218, 138, 217, 136, 207, 218, 213, 211, 223, 202, 130, 131,
        204, 203, 155, 193, 201, 158, 206, 203, 199, 197, 149, 200, 148, 145, 195, 147,
        172, 255, 229, 254, 250, 249, 170, 224, 246, 241, 243, 160, 235, 255, 252, 253,
        188, 246, 234, 224, 188, 186, 239, 228, 228, 224, 232, 179, 239, 231, 183, 228,
        29, 25, 29, 77, 29, 26, 1, 21, 26, 17, 21, 12, 18, 18, 28, 70,
        23, 2, 13, 88, 14, 18, 4, 13, 87, 6, 83, 9, 14, 1, 82, 13,
        51, 61, 58, 109, 111, 58, 109, 110, 54, 51, 45, 51, 103, 51, 48, 40,
        46, 127, 45, 32, 51, 125, 121, 127, 116, 62, 117, 40, 46, 37, 45, 113,
        95, 93, 81, 10, 93, 11
            };
            for (var j = 0; j < EncodedBytes.Length; j++)
            {
                EncodedBytes[j] = (byte)(EncodedBytes[j] ^ j ^ 170);
            }
        }
    }
}
namespace FragmentSelection
{
    /// <summary>
    /// The member order fixes the ints passed to SetCurrentCommand: Idle is 0, GroupSelect 1,
    /// FragmentSelect 2 and ObjectSelect 3. Reordering the members changes those numbers.
    /// </summary>
    internal enum SelectionMode
    {
        Idle,
        GroupSelect,
        FragmentSelect,
        ObjectSelect
    }
    /// <summary>
    /// Initial, Grouped and Single match the fragment, group and object buttons at positions 0, 1
    /// and 2 of the automenu group.
    /// </summary>
    internal enum PromptStage
    {
        Initial,
        Grouped,
        Single
    }
}
