/*
 * Runs an interactive pick step with a left and a right object slot, filled by cursor clicks, key
 * presses, a properties pane in Edit mode, or highlighted objects given to the constructor. A
 * dictionary from CommandKind to apply method routes each cursor pick to the slot chosen by
 * commandKind. Each successful apply stores the resolved object, marks the button state active and
 * switches to the other slot. Initialization pre-fills from the highlighted objects, opens a
 * document change block and re-applies any stored objects before building the automenu. Finish and
 * Cancel set the cancelled flag and then return to the previous state in Edit mode or advance
 * otherwise.
 */
using L;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using a;
using App.Bindings;
using k;
using NLog;
using Resources;
using TFlex.Command;
using TFlex.Model;
using StringTable = StairsFavorites.Resources.StringTable;

namespace StairsFavorites
{
    internal class ModePickCommand : PickCommandBase, IDisposable
    {
        private const TFlex.Command.KeyCode LeftKey = (TFlex.Command.KeyCode)80;
        private const TFlex.Command.KeyCode RightKey = (TFlex.Command.KeyCode)88;
        private const TFlex.Command.KeyCode FinishKey = (TFlex.Command.KeyCode)1014;
        private const TFlex.Command.KeyCode CancelKey = (TFlex.Command.KeyCode)1021;
        private const TFlex.Command.KeyCode CancelButtonKey = (TFlex.Command.KeyCode)10001;

        private const ObjectType MainObjectType = (ObjectType)107;
        private const ObjectType AdditionalObjectType = (ObjectType)108;
        private const ObjectType AlternativeObjectType = (ObjectType)23;
        private const ObjectType RightObjectType = (ObjectType)24;

        private const TFlex.Model.Model3D.Visual.MarkManager.Style HighlightStyle =
            (TFlex.Model.Model3D.Visual.MarkManager.Style)16;

        private ModelObject primaryObject;
        private ModelObject secondaryObject;
        private readonly ILogger logger;
        private bool returnsToPreviousState;
        private PropertiesPane propertiesPane;
        private readonly AutomenuMode automenuMode;
        private readonly StartMode startMode;
        private CommandKind commandKind;
        /// <summary>
        /// Only LeftObject and RightObject have entries. A cursor pick while commandKind holds any
        /// other kind is logged but fills nothing.
        /// </summary>
        private readonly IDictionary<CommandKind, Action<ModelObject>> pickActions;
        /// <summary>
        /// Set only by ApplyLeftObject and cleared by OnFirstSelectionChanged. It alone feeds the
        /// automenu flag and decides which slot OnSecondSelectionChanged returns to.
        /// </summary>
        private bool hasLeftObject;
        private readonly Document document;
        /// <summary>
        /// Passed to the automenu by SelectLeftObject and SelectRightObject. Each successful apply
        /// ORs in ButtonState.Active, which leaves the value unchanged when the flag is already
        /// set.
        /// </summary>
        private ButtonState buttonState;
        private bool cancelled;
        private EventHandler completed;
        private readonly List<ModelObject> highlightedObjects;
        private bool highlightPending = true;

        /// <summary>
        /// Starts on LeftObject, not cancelled, and copies the highlighted objects with ToList. The
        /// logger is resolved here, and OnCursorEvent uses it without a null check.
        /// </summary>
        public ModePickCommand(App.Commands.MainPlugin context, Document document,
            global::c.ServiceLocator serviceLocator,
            AutomenuMode automenuMode,
            StartMode startMode,
            ButtonState buttonState,
            IEnumerable<ModelObject> highlightedObjects) : base(context, DocumentGuids.a(document), serviceLocator)
        {
            this.document = document;
            this.buttonState = buttonState;
            this.automenuMode = automenuMode;
            this.startMode = startMode;
            this.commandKind = CommandKind.LeftObject;
            this.pickActions = new Dictionary<CommandKind, Action<ModelObject>>
            {
                {CommandKind.LeftObject, this.ApplyLeftObject},
                {CommandKind.RightObject, this.ApplyRightObject}
            };
            this.cancelled = false;
            this.highlightedObjects = highlightedObjects.ToList();
            logger = serviceLocator.A<ILogger>();
        }

        public override string GetTitle()
        {
            return StringTable.Text289();
        }

        public bool GetCancelled() => cancelled;

        public ModelObject GetPrimaryObject() => primaryObject;


        private void SetPrimaryObject(ModelObject value) => primaryObject = value;

        public ModelObject GetSecondaryObject() => secondaryObject;

        private void SetSecondaryObject(ModelObject value) => secondaryObject = value;

        /// <summary>
        /// Falls back to 1 when there is no pane, which is the case outside Edit mode because only
        /// InitializePropertiesPane creates it.
        /// </summary>
        public int GetPropertyPage() => this.propertiesPane?.B() ?? 1;
        public override void OnInitialize(InitializeEventArgs e)
        {
            returnsToPreviousState = false;

            base.OnInitialize(e);
            InitializePropertiesPane();

            this.AddFilters();

            // Pre-fill runs before the change block is opened, unlike in the two-object pick
            // command.
            ApplyHighlightedObjects();

            this.BeginDocumentChanges();

            // Re-applies objects that are already stored, for example by the pre-fill, so the pane
            // and highlighting match them. When both are set, ApplyRightObject runs last and
            // commandKind ends on LeftObject.
            if (this.GetPrimaryObject() != null)
                this.ApplyLeftObject(this.GetPrimaryObject());
            if (this.GetSecondaryObject() != null)
                this.ApplyRightObject(this.GetSecondaryObject());

            this.UpdateCommandState(automenuMode, commandKind, default, false, hasLeftObject);
        }

        /// <summary>
        /// The two debug messages bracket the pick with the selected object's id, logged as null
        /// when nothing was picked.
        /// </summary>
        protected override void OnCursorEvent(M.CursorCommandArgs code)
        {
            base.OnCursorEvent(code);

            logger.Debug(StringTable.Text290(),
                ((CursorEventArgs)code.GetKeyArgs()).SelectedObject?.ObjectId);

            if (this.pickActions.TryGetValue(commandKind, out Action<ModelObject> action))
            {
                action(((CursorEventArgs)code.GetKeyArgs()).SelectedObject);
            }

            // hasLeftObject is passed for both flags, so after the & in the base class the
            // automenu flag simply equals hasLeftObject.
            this.UpdateCommandStateChecked(automenuMode, commandKind, default, false, this.hasLeftObject, this.hasLeftObject);
            code.GetKeyArgs().Handled = true;

            logger.Debug(StringTable.Text291(),
                ((CursorEventArgs)code.GetKeyArgs()).SelectedObject?.ObjectId);
        }


        /// <summary>
        /// The map is rebuilt on every key press. CancelKey and CancelButtonKey both lead to
        /// Cancel, and codes not in the map are ignored after the base handling.
        /// </summary>
        protected override void OnKeyDown(TFlex.Command.KeyEventArgs code)
        {
            base.OnKeyDown(code);

            Dictionary<TFlex.Command.KeyCode, Action> actions = new Dictionary<TFlex.Command.KeyCode, Action>();
            actions.Add(LeftKey, new Action(SelectLeftObject));
            actions.Add(RightKey, new Action(this.SelectRightObject));
            actions.Add(FinishKey, new Action(this.Finish));
            actions.Add(CancelKey, new Action(Cancel));
            actions.Add(CancelButtonKey, new Action(Cancel));

            TFlex.Command.KeyCode e = code.a();

            if (actions.TryGetValue(e, out Action action))
            {
                action();
            }
        }

        /// <summary>
        /// cancelled is set before the state change, so it is already in place when OnExit runs. In
        /// Edit mode returnsToPreviousState is set before GoToPrevState so OnExit sees it.
        /// </summary>
        private void Cancel()
        {
            this.cancelled = true;

            this.ResetStatusBar();

            if (startMode == StartMode.Edit)
            {
                this.returnsToPreviousState = true;
                this.Command.GoToPrevState();
                return;
            }

            this.Command.GoToNextState(null);
        }

        /// <summary>
        /// Identical to Cancel except that cancelled is false, which is how callers tell a
        /// confirmed pick from a cancelled one.
        /// </summary>
        private void Finish()
        {
            this.cancelled = false;

            this.ResetStatusBar();

            if (startMode == StartMode.Edit)
            {
                this.returnsToPreviousState = true;
                this.Command.GoToPrevState();
                return;
            }

            this.Command.GoToNextState(null);
        }

        /// <summary>
        /// Only switches from None or RightObject. When commandKind holds another kind, such as
        /// Steps, it is kept and only the automenu and prompt are rebuilt. Unlike the other state
        /// updates, this one passes the current buttonState.
        /// </summary>
        private void SelectLeftObject()
        {
            if (this.commandKind == CommandKind.None || this.commandKind == CommandKind.RightObject)
            {
                this.commandKind = CommandKind.LeftObject;
            }

            this.UpdateCommandState(automenuMode, commandKind, buttonState, false, this.hasLeftObject);
        }

        /// <summary>
        /// Mirror of SelectLeftObject, switching from None or LeftObject to RightObject.
        /// </summary>
        private void SelectRightObject()
        {
            if (this.commandKind == CommandKind.None || this.commandKind == CommandKind.LeftObject)
            {
                this.commandKind = CommandKind.RightObject;
            }

            this.UpdateCommandState(automenuMode, commandKind, buttonState, false, this.hasLeftObject);
        }

        /// <summary>
        /// The pane comes from the service locator, and only in Edit mode. Handlers are attached
        /// once, when the field is first filled.
        /// </summary>
        private void InitializePropertiesPane()
        {
            if (startMode != StartMode.Edit)
                return;

            if (propertiesPane == null)
            {
                this.propertiesPane = this.ServiceLocator.A<PropertiesPane>();
                propertiesPane.A(new EventHandler<A.WindowEventArgs>(OnFirstButtonClicked));
                propertiesPane.A(new EventHandler<a.SelectionEventArgs>(OnFirstSelectionChanged));
                propertiesPane.B(new EventHandler<A.WindowEventArgs>(OnSecondButtonClicked));
                propertiesPane.B(new EventHandler<a.SelectionEventArgs>(OnSecondSelectionChanged));
            }

            PropertiesWindow = propertiesPane;
        }


        /// <summary>
        /// Clears the stored right object and passes the first selected object to A and B. Picking
        /// resumes on the right slot when a left object exists and on the left slot otherwise;
        /// hasLeftObject itself is unchanged. The selection must hold at least one object.
        /// </summary>
        private void OnSecondSelectionChanged(object sender, a.SelectionEventArgs e)
        {
            this.SetSecondaryObject(null);
            A(((A.ObjectSelection)e).GetObjects().First());
            this.B(((A.ObjectSelection)e).GetObjects().First());

            this.commandKind = this.hasLeftObject ? CommandKind.RightObject : CommandKind.LeftObject;
            this.UpdateCommandState(automenuMode, commandKind, default, false, this.hasLeftObject);
        }

        /// <summary>
        /// Clears the stored left object and hasLeftObject, so the automenu flag becomes false, and
        /// resumes on the left slot.
        /// </summary>
        private void OnFirstSelectionChanged(object sender, a.SelectionEventArgs e)
        {
            this.SetPrimaryObject(null);
            A(((A.ObjectSelection)e).GetObjects().First());
            this.B(((A.ObjectSelection)e).GetObjects().First());

            this.hasLeftObject = false;
            this.commandKind = CommandKind.LeftObject;
            this.UpdateCommandState(automenuMode, commandKind, default, false, this.hasLeftObject);
        }

        private void OnSecondButtonClicked(object sender, A.WindowEventArgs e)
        {
            this.SelectRightObject();
        }

        private void OnFirstButtonClicked(object sender, A.WindowEventArgs e)
        {
            this.SelectLeftObject();
        }


        private void AddFilters()
        {
            A(4, MainObjectType, Labels.aO(), true);
            A(4, AdditionalObjectType, Labels.aG(), true);
            A(4, AlternativeObjectType, Labels.bO(), true);
            A(3, RightObjectType, Labels.n(), true);
        }

        public void Dispose()
        {
            propertiesPane?.Dispose();
            propertiesPane = null;
        }

        /// <summary>
        /// Compare-and-swap loop: the new delegate is written only if completed still holds the
        /// value that was read. Otherwise it retries with the current value, so concurrent
        /// subscribers are not lost.
        /// </summary>
        public void AddCompleted(EventHandler handler)
        {
            EventHandler current = completed;
            EventHandler original;
            do
            {
                original = current;
                EventHandler value = (EventHandler)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref completed, value, original);
            } while (current != original);
        }

        public void RemoveCompleted(EventHandler handler)
        {
            EventHandler current = completed;
            EventHandler original;
            do
            {
                original = current;
                EventHandler value = (EventHandler) Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref completed, value, original);
            } while (current != original);
        }

        public override void OnExit(ExitEventArgs e)
        {
            this.ResetStatusBar();
            // Returning here skips both base.OnExit and completed. This happens after Finish or
            // Cancel in Edit mode when startMode is not its default value.
            if (this.startMode != default(StartMode) && this.returnsToPreviousState) return;

            base.OnExit(e);

            this.completed?.Invoke(this, EventArgs.Empty);
        }

        private void ResetStatusBar()
        {
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            TFlex.Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
        }


        private void BeginDocumentChanges()
        {
            // Skips when the document is already changing, so no second change block is opened
            // inside one in progress.
            if (this.document.IsChanging())
                return;

            // добавил описание для отмены комады
            this.document.BeginChanges(Labels.ba());
        }

        /// <summary>
        /// A null pick is checked before resolving; the pane is updated only when present, as it
        /// exists only in Edit mode.
        /// </summary>
        private void ApplyLeftObject(ModelObject selectedObject)
        {
            var modelObject = selectedObject != null ? ObjectResolver.FindInDocument(selectedObject, this.document) : null;

            if (modelObject != null)
            {
                // The previous object comes from the pane in Edit mode and from the stored left
                // slot otherwise. ApplyObjects skips it when null, as on the first pick.
                var old = this.propertiesPane != null ? this.propertiesPane.A() : this.GetPrimaryObject();

                if (this.propertiesPane != null)
                {
                    this.propertiesPane.B(old);
                    this.propertiesPane.A(modelObject);
                }

                // OR-ing Active keeps any other flags already held in buttonState.
                this.buttonState |= ButtonState.Active;
                this.hasLeftObject = true;

                this.SetPrimaryObject(modelObject);
                A(old);
                A(modelObject, HighlightStyle);
                ApplyObjects(modelObject, old);

                // After a successful left pick the next cursor pick fills the right slot. When
                // resolving fails, commandKind stays on LeftObject.
                this.commandKind = CommandKind.RightObject;
            }
        }

        /// <summary>
        /// Same steps as ApplyLeftObject for the right slot, using the pane's lowercase members.
        /// hasLeftObject is not touched, so filling only the right slot leaves the automenu flag
        /// false.
        /// </summary>
        private void ApplyRightObject(ModelObject modelObject)
        {
            var product = modelObject != null ? ObjectResolver.FindInDocument(modelObject, this.document) : null;

            if (product != null)
            {
                var old = this.propertiesPane != null ? this.propertiesPane.a() : this.GetSecondaryObject();

                if (this.propertiesPane != null)
                {
                    this.propertiesPane.b(old);
                    this.propertiesPane.a(product);
                }

                this.buttonState |= ButtonState.Active;
                this.SetSecondaryObject(product);

                A(old);
                A(product, HighlightStyle);
                ApplyObjects(product, old);

                this.commandKind = CommandKind.LeftObject;
            }
        }

        /// <summary>
        /// Each highlighted object is resolved in the document. The first one CanFill accepts with
        /// the left arguments fills the left slot, and the first one accepted with the right
        /// arguments fills the right slot. Each slot is filled at most once, and only while it is
        /// empty. The left check runs first, so one object accepted for both fills both.
        /// </summary>
        private void ApplyHighlightedObjects()
        {
            if (!this.highlightPending)
                return;

            highlightPending = false;

            if (highlightedObjects.Count <= 0)
                return;

            bool left = false;
            bool right = false;

            foreach (var item in highlightedObjects)
            {
                var docObject = ObjectResolver.FindInDocument(item, this.document);

                if (docObject != null)
                {
                    if (!left && ObjectResolver.CanFill(docObject, true, true, true) && this.GetPrimaryObject() == null)
                    {
                        this.ApplyLeftObject(docObject);
                        left = true;
                    }

                    if (!right && ObjectResolver.CanFill(docObject, false, true) && this.GetSecondaryObject() == null)
                    {
                        this.ApplyRightObject(docObject);
                        right = true;
                    }
                }
            }

            // The automenu is rebuilt even when neither slot was filled. Clearing the list
            // afterwards leaves nothing for a later call, which highlightPending also prevents.
            this.UpdateCommandStateChecked(automenuMode, commandKind, default, false, hasLeftObject, hasLeftObject);

            highlightedObjects.Clear();
        }
    }
}
