/*
 * Provides the shared base for interactive selection commands that run against one document: the
 * command disables autosave and pushes itself onto the plugin's state stack on initialize, and it
 * undoes both on exit. Picks pass through OnSelect, which rejects the command's own objects and
 * then defers to the filter manager for the current step index. Key releases become either
 * OnObjectPicked calls, via the filter manager, or OnKeyEvent calls. Highlighted objects live in a
 * marks list that is redrawn in full on every change. ToolCommand, KeyPressArgs, PickEventArgs and
 * the small holder classes support these commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;

using NLog;

using App.Commands;
using App.Resources;
using App.Selection;

namespace App.Commands
{
    /// <summary>
    /// Derived commands must call SetCurrentCommand only after OnInitialize has run, because that
    /// is where filterManager is assigned. OnSelect, OnKeyPressed and SetCurrentCommand use
    /// filterManager without a null check.
    /// </summary>
    public abstract class SelectionCommand : CommandState
    {
        /// <summary>
        /// Only the document's identifier is kept, so GetDocument looks the document up again on
        /// every call and may return null, which OnExit checks for.
        /// </summary>
        private readonly Guid documentGuid;
        protected readonly Bootstrap.IResolver services;
        protected readonly MainPlugin registry;
        private readonly CommandIconRegistry iconRegistry;

        private readonly List<SelectionItem> selectionItems = new List<SelectionItem>();
        private readonly List<FilterEntry> filterEntries = new List<FilterEntry>();

        private readonly NameLookupCache nameLookupCache;

        /// <summary>
        /// Stays at -1 until SetCurrentCommand is called; it is passed to every filter manager call
        /// as the active step.
        /// </summary>
        private int currentIndex = -1;
        private int pendingIndex = -1;
        private bool selectionEnabled = true;
        protected bool IsSelectionEnabled() => selectionEnabled;
        protected void SetSelectionEnabled(bool value) => selectionEnabled = value;
        protected bool IsHighlightEnabled() => highlightEnabled;
        protected void SetHighlightEnabled(bool value) => highlightEnabled = value;
        public int GetCurrentIndex() => currentIndex;

        private SelectionFilterManager filterManager;
        private readonly NLog.ILogger logger;

        /// <summary>
        /// Holds the user's autosave setting from OnInitialize until OnExit restores it.
        /// </summary>
        private bool savedAutoSave;

        private Dictionary<Guid, SelectionFilterButton> filterButtons = new Dictionary<Guid, SelectionFilterButton>();

        private bool highlightEnabled = true;

        /// <summary>
        /// Entries are ordered pairs of an object and its highlight style; RefreshMarks redraws the
        /// whole list each time.
        /// </summary>
        private readonly List<KeyValuePair<ModelObject, MarkManager.Style>> marks = new List<KeyValuePair<ModelObject, MarkManager.Style>>();
        private MarkManager markManager = new MarkManager();

        private List<ObjectType> objectTypes = new List<ObjectType>();

        /// <summary>
        /// Identifiers of objects the command created itself; OnSelect refuses to pick them or
        /// topology they own.
        /// </summary>
        private readonly List<uint> ownObjectIds = new List<uint>();

        protected SelectionCommand(MainPlugin plugin, Guid documentId, Bootstrap.IResolver settings) : base()
        {
            registry = plugin;
            services = settings;
            documentGuid = documentId;

            iconRegistry = settings.Resolve<CommandIconRegistry>();
            nameLookupCache = settings.Resolve<NameLookupCache>();

            logger = settings.Resolve<NLog.ILogger>();
        }

        public abstract string GetName();

        /// <summary>
        /// Builds a fresh read-only snapshot, so later changes to selectionItems are not reflected
        /// in a list already returned.
        /// </summary>
        protected IReadOnlyList<ObjectType> GetObjectTypes()
        {
            List<ObjectType> lst = new List<ObjectType>();
            selectionItems.ForEach(item => lst.Add(item.GetObjectType()));

            return lst.AsReadOnly();
        }

        protected IReadOnlyList<FilterEntry> GetPickHandlers() => filterEntries.AsReadOnly();

        /// <summary>
        /// ToArray returns a new array, so callers cannot alter the stored identifiers through it;
        /// overrides may widen the exclusion set used by OnSelect.
        /// </summary>
        protected virtual uint[] GetOwnObjectIds() => ownObjectIds.ToArray();

        protected Document GetDocument() => a.DocumentLookup.FindDocument(TFlex.Application.Documents, this.documentGuid);

        /// <summary>
        /// Возвращает используемый в команде формат чисел.
        /// </summary>
        /// <value>Формат чисел, используемый в команде.</value>
        public CultureInfo GetCulture() => CultureInfo.CurrentCulture;

        /// <summary>
        /// Order matters: autosave is saved before being switched off, and the filter manager is
        /// fetched by command name before any named mappings are applied to it.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs args)
        {
            savedAutoSave = TFlex.Application.Settings.Save.AutoSave;
            TFlex.Application.Settings.Save.AutoSave = false;

            registry.PushState(this);
            iconRegistry.RegisterAllIcons();

            filterManager = nameLookupCache.GetItem(this.GetName());

            FilterMapping[] mappings = FilterMapping.FindByName(this.GetName());

            // When no mappings are found under this command's name, the filter manager keeps
            // whatever filters it already holds.
            if (mappings != null && mappings.Length > 0)
            {
                filterManager.SetFilters(mappings);
            }

            // OnExit nulls markManager, so this recreates it when the same instance is initialized
            // again.
            if (markManager == null)
            {
                markManager = new MarkManager();
            }

            base.OnInitialize(args);
        }

        /// <summary>
        /// Restores autosave first, then syncs filters and pops state, so the plugin's stack
        /// unwinds even when the document is gone.
        /// </summary>
        public override void OnExit(ExitEventArgs args)
        {
            TFlex.Application.Settings.Save.AutoSave = savedAutoSave;
            if (filterManager != null)
            {
                filterManager.SyncFilters();
            }

            registry.PopState();

            if (GetDocument() != null)
            {
                // An open transaction is rolled back rather than committed when the command exits.
                if (GetDocument().IsChanging())
                {
                    GetDocument().CancelChanges();
                }

                GetDocument().Selection.DeselectAll();
            }

            if (TFlex.Application.ActiveDocument != null)
            {
                TFlex.Application.ActiveDocument.Selection.DeselectAll();
            }

            // The marks are removed from the view, and the manager is dropped until the next
            // OnInitialize.
            if (markManager != null)
            {
                markManager.Remove();
                markManager = null;
            }
        }

        /// <summary>
        /// The outcome comes only from filterManager.HandleSelect for the current step; with no
        /// object or no filter manager the answer is false.
        /// </summary>
        protected bool IsObjectSelectable(SelectEventArgs args)
        {
            bool isChecked = false;
            bool isEnabled = false;
            this.GetSelectionFilterButtonState(args.GroupType, ref isChecked, ref isEnabled);

            bool result = false;
            if (args.Object != null)
            {
                if (filterManager != null)
                {
                    result = filterManager.HandleSelect(this.currentIndex, args);
                }
            }

            return result;
        }

        /// <summary>
        /// Exclusion runs before the filter: if ownObjectIds holds 42 and the user points at a face
        /// whose owner has ObjectId 42, the result is false and the filter manager is never asked.
        /// </summary>
        public override void OnSelect(SelectEventArgs args)
        {
            bool result = true;

            uint[] excludedIds = this.GetOwnObjectIds();

            if (args.Object != null)
            {
                uint objectId = (uint)args.Object.ObjectId;

                if (excludedIds.Contains(objectId))
                {
                    result = false;
                }
                else if (args.Object is TopolReference)
                {
                    TopolReference reference = args.Object as TopolReference;

                    // The reference's own Owner is preferred; the underlying Topol's owner is only
                    // checked when Owner is null.
                    if (reference.Owner != null)
                    {
                        uint ownerId = (uint)((ModelObject)reference.Owner).ObjectId;

                        if (excludedIds.Contains(ownerId))
                        {
                            result = false;
                        }
                    }
                    else if (reference.Topol.Owner != null)
                    {
                        uint topolOwnerId = (uint)((ModelObject)reference.Topol.Owner).ObjectId;

                        if (excludedIds.Contains(topolOwnerId))
                        {
                            result = false;
                        }
                    }
                }
            }

            if (result)
            {
                result = this.IsObjectSelectable(args);
            }

            args.Result = result;
        }

        /// <summary>
        /// Every key event is marked handled, so nothing reaches the default handling after this
        /// method.
        /// </summary>
        public override void OnKeyPressed(KeyEventArgs args)
        {
            logger.Debug(StringTable.GetString151(), args.Code.ToString(), args.State.ToString());
            // On release, the base handler runs first, then the event is routed: with an object
            // under the cursor the filter manager may turn it into a pick; without one it goes to
            // OnKeyEvent.
            if (args.State == KeyEventArgs.KeyState.KeyUp)
            {
                base.OnKeyPressed(args);
                if (args.SelectedObject != null)
                {
                    logger.Debug(StringTable.GetString152());
                    PickEventArgs pickArgs = filterManager.HandleKey(this.currentIndex, args);
                    // HandleKey returning null means the key produced no pick for the current
                    // step, so OnObjectPicked is not called.
                    if (pickArgs != null)
                    {
                        this.OnObjectPicked(pickArgs);
                    }
                }
                else
                {
                    logger.Debug(StringTable.GetString153());
                    this.OnKeyEvent(new KeyPressArgs(args));
                }
                // Cleared after every key release, whichever branch ran.
                this.pendingIndex = -1;
            }
            else if (args.State == KeyEventArgs.KeyState.KeyDown)
            {
                // Key-down events reach OnKeyEvent unless their code equals 10000.
                if ((int)args.Code != 10000)
                {
                    this.OnKeyEvent(new KeyPressArgs(args));
                }
            }
            args.Handled = true;
            logger.Debug(StringTable.GetString154(), args.Code.ToString(), args.State.ToString());
        }

        /// <summary>
        /// Does nothing before OnInitialize, since filterManager is still null then.
        /// </summary>
        protected void AddObjectTypeFilter(int index, ObjectType objectType, string caption = "", bool enabled = true)
        {
            if (filterManager == null)
            {
                return;
            }
            filterManager.ApplyFilter(index, objectType, caption, enabled);
        }

        public void AddNamedFilter(int index, string filterName, string caption = "", bool enabled = true)
        {
            if (filterManager == null)
            {
                return;
            }
            filterManager.ApplyNamedFilter(index, filterName, caption, enabled);
        }

        /// <summary>
        /// Stores the step before notifying the filter manager, so HandleCommand already sees the
        /// new index.
        /// </summary>
        protected void SetCurrentCommand(int index)
        {
            currentIndex = index;
            this.filterManager.HandleCommand(this.currentIndex, this);
        }

        protected virtual void OnObjectPicked(PickEventArgs args)
        {
        }

        protected virtual void OnKeyEvent(KeyPressArgs args)
        {
        }

        /// <summary>
        /// Clears every drawn mark and re-adds the full list, converting each key with as Object3D;
        /// the cost grows with the number of marks on each change.
        /// </summary>
        private void RefreshMarks()
        {
            this.markManager.Remove();
            this.markManager.Add(marks.Select(mark => new KeyValuePair<Object3D, MarkManager.Style>(mark.Key as Object3D, mark.Value)).ToList());
        }

        protected void ClearMarks()
        {
            this.marks.Clear();
            this.RefreshMarks();
        }

        /// <summary>
        /// Matches by ObjectId and removes only the first match, also deselecting it in the
        /// document; the view is refreshed even when nothing matched.
        /// </summary>
        protected void UnmarkObject(ModelObject modelObject)
        {
            if (modelObject != null)
            {
                for (int i = 0; i < this.marks.Count; i++)
                {
                    if (this.marks[i].Key.ObjectId == modelObject.ObjectId)
                    {
                        this.GetDocument().Selection.Deselect(modelObject);
                        this.marks.RemoveAt(i);
                        break;
                    }
                }
                this.RefreshMarks();
            }
        }

        /// <summary>
        /// Document selection is cleared, but the marks list is kept and simply redrawn.
        /// </summary>
        protected void DeselectAllObjects()
        {
            this.GetDocument().Selection.DeselectAll();
            this.RefreshMarks();
        }

        /// <summary>
        /// An object already in the list keeps its position and only has its style replaced, so
        /// marking twice never duplicates an entry.
        /// </summary>
        protected void MarkObject(ModelObject modelObject, MarkManager.Style style)
        {
            if (modelObject != null)
            {
                bool found = false;
                for (int k = 0; k < this.marks.Count; k++)
                {
                    if (this.marks[k].Key == modelObject)
                    {
                        this.marks[k] = new KeyValuePair<ModelObject, MarkManager.Style>(modelObject, style);
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    this.marks.Add(new KeyValuePair<ModelObject, MarkManager.Style>(modelObject, style));
                }

                this.RefreshMarks();
            }
        }

        /// <summary>
        /// Срабатывает при нажатии на кнопку в Панели фильтров выбора.
        /// </summary>
        /// <param name="args">Данные события нажатия на кнопку в Панели фильтров выбора.</param>
        /// <remarks>Этот метод вызывается, если кнопка Панели фильтров была нажата пользователем или была нажата программно.</remarks>
        protected override void OnSelectionFilterButtonClick(SelectionFilterButtonClickEventArgs args)
        {
            // Clicks before OnInitialize are ignored; afterwards the filter manager handles them
            // for the current step.
            if (filterManager == null)
            {
                return;
            }
            filterManager.HandleButtonClick(this.currentIndex, args, this);
        }

        public override bool OnSelectionFilterButtonClick(int buttonIndex)
        {
            return base.OnSelectionFilterButtonClick(buttonIndex);
        }

        /// <summary>
        /// Duplicate identifiers are skipped, so each ObjectId appears at most once and
        /// RemoveOwnObject's single Remove clears it completely.
        /// </summary>
        protected virtual void AddOwnObject(ModelObject modelObject)
        {
            if (modelObject != null)
            {
                uint objectId = (uint)modelObject.ObjectId;
                if(this.ownObjectIds.Contains(objectId))
                {
                    return;
                }
                ownObjectIds.Add(objectId);
            }
        }

        protected virtual void RemoveOwnObject(ModelObject modelObject)
        {
            if (modelObject != null)
            {
                ownObjectIds.Remove((uint)modelObject.ObjectId);
            }
        }

        protected virtual void RemoveOwnObjectId(uint objectId)
        {
            ownObjectIds.Remove(objectId);
        }

        protected virtual void ClearOwnObjects()
        {
            ownObjectIds.Clear();
        }

        /// <summary>
        /// Завершает транзакцию для указанного документа.
        /// </summary>
        /// <param name="document">Документ, транзакция которого завершается.</param>
        protected void EndDocumentChanges(Document document)
        {
            document.EndChanges();
        }

        /// <summary>
        /// The target found by G.OperationHelper.A selects the branch: Beam and Plane statuses each
        /// build a result in their own way, and any other status produces none.
        /// </summary>
        protected void ProcessOperation(Operation operation)
        {
            var geometryService = services.Resolve<Profiles.IRecordRepository>();

            Operation target = null;
            G.OperationStatus status = G.OperationHelper.A(operation, ref target, true);
            D.OperationResult mark = null;

            if (status == G.OperationStatus.Beam)
            {
                mark = G.OperationHelper.CreatePickResult(target, geometryService, null)?.r()?.T();
            }
            else if (status == G.OperationStatus.Plane)
            {
                mark = G.OperationHelper.GetInstance().GetDescriptor(target)?.z()?.T();
            }

            // The target is highlighted only while OnOperationResult runs and is unmarked right
            // after; when no result is built, nothing is marked and the callback is skipped.
            if (mark != null)
            {
                this.MarkObject(target, MarkManager.Style.Bright2);
                this.OnOperationResult(operation, mark);
                this.UnmarkObject(target);
            }
        }

        /// <summary>
        /// Receives the original operation, not the resolved target, together with the result.
        /// </summary>
        protected virtual void OnOperationResult(ModelObject modelObject, D.OperationResult result)
        {
        }

        /// <summary>
        /// Exposes the protected base methods so the filter manager's code in this assembly can add
        /// and remove panel buttons for this command.
        /// </summary>
        internal SelectionFilterButton CreateFilterButton(Guid buttonGuid, string caption)
        {
            return base.CreateSelectionFilterButton(buttonGuid, caption);
        }

        internal void RemoveFilterButtons()
        {
            base.RemoveOwnSelectionFilterButtons();
        }
    }

    /// <summary>
    /// Pushes itself onto the plugin's state stack for its lifetime, like SelectionCommand, but has
    /// no filtering or marking.
    /// </summary>
    public abstract class ToolCommand : CustomCommand
    {
        private Guid commandGuid;
        private bool persistent;

        private MainPlugin plugin;

        public Guid GetCommandGuid() => commandGuid;
        protected void SetCommandGuid(Guid value) => commandGuid = value;

        public bool IsPersistent() => persistent;
        public void SetPersistent(bool value) => persistent = value;

        /// <summary>
        /// A persistent command is both Selectable and Playback; otherwise it is Playback only,
        /// which is the default set by the constructor.
        /// </summary>
        public override CommandBehavior SupportedBehavior => this.IsPersistent() ? CommandBehavior.Selectable | CommandBehavior.Playback : CommandBehavior.Playback;

        protected ToolCommand(MainPlugin mainPlugin, Document document, CommandState state) : base(state)
        {
            this.plugin = mainPlugin;
            this.SetCommandGuid(a.DocumentHelper.a(document));
            this.SetPersistent(false);
        }

        public override void OnInitialize(InitializeEventArgs args)
        {
            this.plugin.PushState(this);
            base.OnInitialize(args);
        }

        /// <summary>
        /// Deselects in the active document before popping state, and calls the base exit last.
        /// </summary>
        public override void OnExit(ExitEventArgs args)
        {
            if (TFlex.Application.ActiveDocument != null)
            {
                TFlex.Application.ActiveDocument.Selection.DeselectAll();
            }

            this.plugin.PopState();
            base.OnExit(args);
        }
    }

    /// <summary>
    /// Copies the key code at construction, so GetKeyCode keeps the value the event had when it was
    /// wrapped.
    /// </summary>
    public class KeyPressArgs : System.EventArgs
    {
        private readonly TFlex.Command.KeyEventArgs keyArgs;
        private readonly KeyCode keyCode;

        public TFlex.Command.KeyEventArgs GetKeyArgs() => keyArgs;
        public KeyCode GetKeyCode() => keyCode;

        internal KeyPressArgs(TFlex.Command.KeyEventArgs args)
        {
            keyArgs = args;
            keyCode = args.Code;
        }
    }

    /// <summary>
    /// Fixed numeric codes 3001 and 3002 kept as static readonly fields.
    /// </summary>
    public static class MessageCodes
    {
        public static readonly int Code3001 = 3001;
        public static readonly int Code3002 = 3002;
    }
}

namespace App.Selection
{
    /// <summary>
    /// Built by the filter manager from a key release: it captures the object under the cursor and
    /// the descriptor of the filter that matched, if any.
    /// </summary>
    public class PickEventArgs : System.EventArgs
    {
        private readonly TFlex.Command.KeyEventArgs keyArgs;
        private readonly ModelObject selectedObject;
        private readonly FilterDescriptor descriptor;

        public TFlex.Command.KeyEventArgs GetKeyArgs() => keyArgs;

        internal PickEventArgs(TFlex.Command.KeyEventArgs args, FilterDescriptor filterDescriptor)
        {
            keyArgs = args;
            selectedObject = args.SelectedObject;
            descriptor = filterDescriptor;
        }

        /// <summary>
        /// With a descriptor, the descriptor decides the presentation; without one, the selected
        /// object is returned only when it already is a T, otherwise null.
        /// </summary>
        public T ResolveObject<T>() where T : class
        {
            T result = default(T);
            if (descriptor != null)
            {
                result = descriptor.GetPresentation<T>(selectedObject);
            }
            else
            {
                if (selectedObject is T)
                {
                    result = selectedObject as T;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the key event's screen X and Y to pick a presentation at that point; without a
        /// descriptor this always returns null.
        /// </summary>
        public T ResolveObjectAt<T>() where T : class
        {
            T result;
            result = default;
            if (descriptor != null)
            {
                result = descriptor.GetPresentationAt<T>(selectedObject, this.keyArgs.X.ToInt32(), this.keyArgs.Y.ToInt32());
            }

            return result;
        }
    }

    /// <summary>
    /// Every item starts as required; the two-argument constructor also makes it enabled.
    /// </summary>
    internal class SelectionItem
    {
        private ObjectType objectType;
        private string itemName;
        private bool enabled;
        private bool required;

        public string GetItemName() => itemName;
        public void SetItemName(string value) => itemName = value;

        public ObjectType GetObjectType() => objectType;
        public void SetObjectType(ObjectType value) => objectType = value;

        public bool IsEnabled() => enabled;
        public void SetEnabled(bool value) => enabled = value;

        public bool IsRequired() => required;
        public void SetRequired(bool value) => required = value;

        public SelectionItem(ObjectType type, string name) : this(type, name, true)
        {
        }

        public SelectionItem(ObjectType type, string name, bool isEnabled)
        {
            this.SetObjectType(type);
            this.SetItemName(name);
            this.SetEnabled(isEnabled);
            this.SetRequired(true);
        }
    }

    /// <summary>
    /// A new entry is active and takes its label from the string table until SetLabel changes it.
    /// </summary>
    internal class ObjectTypeEntry
    {
        private readonly ObjectType objectType;
        private bool active = true;
        private string label = StringTable.GetString31();

        public ObjectType GetObjectType() => objectType;

        public bool IsActive() => active;
        public void SetActive(bool value) => active = value;

        public string GetLabel() => label;
        public void SetLabel(string value) => label = value;

        public ObjectTypeEntry(ObjectType type)
        {
            this.objectType = type;
            this.active = true;
            this.label = StringTable.GetString31();
        }
    }

}
