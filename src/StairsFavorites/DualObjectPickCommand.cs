/*
 * Runs an interactive pick step that fills two object slots from cursor clicks, key presses or, in
 * Edit mode, a selection properties window. Initialization opens a document change block,
 * registers the pickable object types, pre-fills slots from the highlighted objects given to the
 * constructor and builds the automenu. Each successful pick stores the resolved document object,
 * hands the previous object to ApplyObjects and switches commandKind to the other slot. Finish and
 * Cancel record whether the pick was cancelled, then either return to the previous state (Edit
 * mode) or advance the command. OnExit raises the completed event unless the command is returning
 * to its previous state in a non-default start mode.
 */
using L;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using a;
using App.Bindings;
using k;
using Resources;
using TFlex.Command;
using TFlex.Model;
using StringTable = StairsFavorites.Resources.StringTable;

namespace StairsFavorites
{
    /// <summary>
    /// Callers read GetCancelled, GetPrimaryObject and GetSecondaryObject after the completed
    /// event. The fields below are shared between the cursor, key and window handlers, and
    /// commandKind decides which slot the next cursor pick fills.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    internal class DualObjectPickCommand : PickCommandBase, IDisposable
    {
        private const TFlex.Command.KeyCode FirstObjectKey = (TFlex.Command.KeyCode)83;
        private const TFlex.Command.KeyCode SecondObjectKey = (TFlex.Command.KeyCode)69;
        private const TFlex.Command.KeyCode FinishKey = (TFlex.Command.KeyCode)1014;
        private const TFlex.Command.KeyCode CancelKey = (TFlex.Command.KeyCode)1021;
        private const TFlex.Command.KeyCode CancelButtonKey = (TFlex.Command.KeyCode)10001;

        private const ObjectType MainObjectType = (ObjectType)107;
        private const ObjectType AlternativeObjectType = (ObjectType)23;

        private const TFlex.Model.Model3D.Visual.MarkManager.Style HighlightStyle =
            (TFlex.Model.Model3D.Visual.MarkManager.Style)16;

        private readonly TFlex.Model.Document document;
        private readonly AutomenuMode automenuMode;
        private CommandKind commandKind;
        private bool hasFirstObject;
        private bool hasSecondObject;
        private bool cancelled;
        private readonly StartMode startMode;
        private SelectionPropertiesWindow propertiesWindow;
        private ModelObject primaryObject;
        private ModelObject secondaryObject;
        /// <summary>
        /// Set by Finish and Cancel in Edit mode and read by OnExit, which then skips the base exit
        /// and the completed event.
        /// </summary>
        private bool returnsToPreviousState;
        private EventHandler completed;
        /// <summary>
        /// True until ApplyHighlightedObjects has run once, so the constructor's objects pre-fill
        /// the slots only on the first initialization.
        /// </summary>
        private bool highlightPending = true;
        private readonly List<ModelObject> highlightedObjects = new List<ModelObject>();

        public override string GetTitle()
        {
            return StringTable.Text288();
        }

        public bool GetCancelled()
        {
            return cancelled;
        }

        public void SetCancelled(bool value) => cancelled = value;

        public ModelObject GetPrimaryObject() => primaryObject;

        private void SetPrimaryObject(ModelObject value) => primaryObject = value;

        public ModelObject GetSecondaryObject() => secondaryObject;

        private void SetSecondaryObject(ModelObject value) => secondaryObject = value;

        /// <summary>
        /// Starts in the FirstObject kind with both slots empty and not cancelled. ToList copies
        /// the highlighted objects into a list held by this command, so later changes to the
        /// caller's sequence don't affect the pre-fill.
        /// </summary>
        public DualObjectPickCommand(
            App.Commands.MainPlugin context,
            Document document,
            AutomenuMode automenuMode,
            StartMode startMode,
            global::c.ServiceLocator serviceLocator,
            IEnumerable<ModelObject> highlightedObjects)
            : base(context, DocumentGuids.a(document), serviceLocator) =>
            (this.document, this.automenuMode, this.commandKind, this.startMode, this.hasFirstObject, this.hasSecondObject, this.cancelled, this.highlightedObjects) =
            (document, automenuMode, CommandKind.FirstObject, startMode, false, false, false, highlightedObjects.ToList());

        public override void OnInitialize(InitializeEventArgs e)
        {
            // Cleared before anything else so a flag left from an earlier run can't make OnExit
            // skip the completed event.
            returnsToPreviousState = false;

            base.OnInitialize(e);

            InitializePropertiesWindow();

            this.BeginDocumentChanges();

            AddFilters();

            // Runs after the filters are registered and the change block is open. On a second
            // initialization it does nothing because highlightPending is already false.
            ApplyHighlightedObjects();

            // hasFirstObject and hasSecondObject are combined with & in the base class, so the
            // automenu flag is true only once both slots are filled.
            UpdateCommandStateChecked(automenuMode, commandKind, default, false, hasFirstObject, hasSecondObject);

            TFlex.Application.ActiveMainWindow.EndWaitCursor();
        }

        private void AddFilters()
        {
            A(1, MainObjectType, Labels.aO(), true);
            A(1, AlternativeObjectType, Labels.bO(), true);
            A(2, MainObjectType, Labels.aO(), true);
            A(2, AlternativeObjectType, Labels.bO(), true);
        }

        /// <summary>
        /// The window exists only in Edit mode. In other modes PropertiesWindow stays unset and
        /// every propertiesWindow?. call in the apply methods is skipped. Handlers are attached
        /// only when the window is first created, so repeated initialization doesn't subscribe them
        /// twice.
        /// </summary>
        private void InitializePropertiesWindow()
        {
            if (startMode != StartMode.Edit)
                return;

            if (propertiesWindow == null)
            {
                propertiesWindow = new SelectionPropertiesWindow();
                propertiesWindow.A(new EventHandler<A.WindowEventArgs>(OnFirstButtonClicked));
                propertiesWindow.A(new EventHandler<a.SelectionEventArgs>(OnFirstSelectionChanged));
                propertiesWindow.B(new EventHandler<A.WindowEventArgs>(OnSecondButtonClicked));
                propertiesWindow.B(new EventHandler<a.SelectionEventArgs>(OnSecondSelectionChanged));
            }

            PropertiesWindow = propertiesWindow;
        }

        /// <summary>
        /// Clears the second slot's flag and stored object, passes the window's first selected
        /// object to A and B, and goes back to picking the first object. The selection must hold at
        /// least one object for First to succeed.
        /// </summary>
        private void OnSecondSelectionChanged(object sender, a.SelectionEventArgs e)
        {
            SetSecondaryObject(null);

            hasSecondObject = false;
            A(((A.ObjectSelection)e).GetObjects().First());
            B(((A.ObjectSelection)e).GetObjects().First());

            commandKind = CommandKind.FirstObject;

            UpdateCommandStateChecked(automenuMode, commandKind, default, false, hasFirstObject, hasSecondObject);
        }

        /// <summary>
        /// Mirror of OnSecondSelectionChanged: clears the first slot's flag and stored object, then
        /// waits for the second object.
        /// </summary>
        private void OnFirstSelectionChanged(object sender, a.SelectionEventArgs e)
        {
            SetPrimaryObject(null);

            hasFirstObject = false;
            A(((A.ObjectSelection)e).GetObjects().First());
            B(((A.ObjectSelection)e).GetObjects().First());
            
            commandKind = CommandKind.SecondObject;

            UpdateCommandStateChecked(automenuMode, commandKind, default, false, hasFirstObject, hasSecondObject);
        }

        private void OnSecondButtonClicked(object sender, A.WindowEventArgs e)
        {
            this.SelectSecondObject();
        }

        private void OnFirstButtonClicked(object sender, A.WindowEventArgs e)
        {
            this.SelectFirstObject();
        }

        /// <summary>
        /// Base handling runs first; key codes that match none of the constants are ignored.
        /// </summary>
        protected override void OnKeyDown(TFlex.Command.KeyEventArgs e)
        {
            base.OnKeyDown(e);

            var code = e.a();

            switch (code)
            {
                case FirstObjectKey:
                    this.SelectFirstObject();
                    break;

                case SecondObjectKey:
                    this.SelectSecondObject();
                    break;

                case CancelButtonKey:
                    this.CancelFromAutomenu();
                    break;

                case CancelKey:
                    this.Cancel();
                    break;

                case FinishKey:
                    this.Finish();
                    break;
            }
        }

        /// <summary>
        /// Both branches clear cancelled and the status bar. Edit mode sets returnsToPreviousState
        /// before GoToPrevState so OnExit sees it, while other modes advance with
        /// GoToNextState(null).
        /// </summary>
        private void Finish()
        {
            if (startMode == StartMode.Edit)
            {
                cancelled = false;
                this.ResetStatusBar();
                returnsToPreviousState = true;
                this.Command.GoToPrevState();
                return;
            }

            cancelled = false;
            this.ResetStatusBar();
            this.Command.GoToNextState(null);
        }

        private void CancelFromAutomenu()
        {
            this.Cancel();
        }
        
        /// <summary>
        /// Same flow as Finish but with cancelled set to true, so callers tell the two outcomes
        /// apart only through GetCancelled.
        /// </summary>
        private void Cancel()
        {
            if (startMode == StartMode.Edit)
            {
                cancelled = true;
                this.ResetStatusBar();
                returnsToPreviousState = true;
                this.Command.GoToPrevState();
                return;
            }

            cancelled = true;
            this.ResetStatusBar();
            this.Command.GoToNextState(null);
        }

        /// <summary>
        /// Only changes which slot the next cursor pick fills; the stored objects and flags stay as
        /// they are.
        /// </summary>
        private void SelectFirstObject()
        {
            commandKind = CommandKind.FirstObject;
            this.UpdateCommandStateChecked(automenuMode, commandKind, default, false, hasFirstObject, hasSecondObject);
        }

        private void SelectSecondObject()
        {
            commandKind = CommandKind.SecondObject;
            this.UpdateCommandStateChecked(automenuMode, commandKind, default, false, hasFirstObject, hasSecondObject);
        }

        private void ResetStatusBar()
        {
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            TFlex.Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
        }

        /// <summary>
        /// Lock-free subscription: the combined delegate is written only if completed still holds
        /// the value that was read. Otherwise the loop retries with the newer value, so concurrent
        /// add and remove calls don't lose handlers.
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
            }
            while (current != original);
        }

        public void RemoveCompleted(EventHandler handler)
        {
            EventHandler current = completed;
            EventHandler original;
            do
            {
                original = current;
                EventHandler value = (EventHandler)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref completed, value, original);
            }
            while (current != original);
        }

        public override void OnExit(ExitEventArgs e)
        {
            this.ResetStatusBar();

            // After Finish or Cancel in Edit mode returnsToPreviousState is true. When the start
            // mode is also not the default value, the base exit and completed are skipped.
            if (startMode != default(StartMode) && returnsToPreviousState)
            {
                return;
            }

            base.OnExit(e);

            completed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Picks alternate between slots. A click in FirstObject fills through ApplyFirstObject and
        /// moves to SecondObject, and the next click fills through ApplySecondObject and moves
        /// back. If the clicked object can't be found in the document, commandKind is unchanged and
        /// the same slot is tried again.
        /// </summary>
        protected override void OnCursorEvent(M.CursorCommandArgs code)
        {
            base.OnCursorEvent(code);

            if (commandKind == CommandKind.SecondObject)
            {
                ApplySecondObject(((CursorEventArgs)code.GetKeyArgs()).SelectedObject);
            }
            else if (commandKind == CommandKind.FirstObject)
            {
                ApplyFirstObject(((CursorEventArgs)code.GetKeyArgs()).SelectedObject);
            }

            UpdateCommandStateChecked(automenuMode, commandKind, default, false, hasFirstObject, hasSecondObject);

            // Marks the cursor event as handled only after the command state has been rebuilt.
            code.GetKeyArgs().Handled = true;
        }

        private void BeginDocumentChanges()
        {
            // A change block is opened only when none is active, so none is nested inside a change
            // already in progress.
            if (document.IsChanging() == true)
                return;

            // добавил описание для отмены комады
            document.BeginChanges(Labels.ba());
        }

        /// <summary>
        /// Returns with no change when the picked object has no counterpart in the document.
        /// Otherwise the previous object comes from the window when it exists (Edit mode) and from
        /// the stored slot otherwise. It is handed to ApplyObjects as the object to clean, which
        /// skips it when null, as on the first pick.
        /// </summary>
        private void ApplyFirstObject(ModelObject selectedObject)
        {
            var modelObject = ObjectResolver.FindInDocument(selectedObject, document);

            if (modelObject != null)
            {
                var old = propertiesWindow != null ? propertiesWindow.A() : GetSecondaryObject();

                propertiesWindow?.B(old);
                propertiesWindow?.A(modelObject);

                hasFirstObject = true;

                SetSecondaryObject(modelObject);
                A(old);
                A(modelObject, HighlightStyle);
                ApplyObjects(modelObject, old);

                commandKind = CommandKind.SecondObject;
            }
        }

        /// <summary>
        /// Same steps as ApplyFirstObject, using the window's lowercase members and the other
        /// stored slot, and it switches back to FirstObject.
        /// </summary>
        private void ApplySecondObject(ModelObject modelObject)
        {
            var docObject = ObjectResolver.FindInDocument(modelObject, document);

            if (docObject != null)
            {
                ModelObject old = propertiesWindow != null ? propertiesWindow.a() : GetPrimaryObject();

                this.propertiesWindow?.b(old);
                this.propertiesWindow?.a(docObject);

                this.hasSecondObject = true;

                SetPrimaryObject(docObject);
                A(old);
                A(docObject, HighlightStyle);
                ApplyObjects(docObject, old);

                commandKind = CommandKind.FirstObject;
            }
        }

        /// <summary>
        /// Nulling the field after disposing makes a second Dispose call do nothing.
        /// </summary>
        public void Dispose()
        {
            propertiesWindow?.Dispose();
            propertiesWindow = null;
        }

        /// <summary>
        /// Each highlighted object is resolved in the document. The left and right flags let each
        /// apply call run at most once: for the first object that CanFill accepts with that call's
        /// arguments, and only while the object it checks is still null. One object may fill both
        /// if CanFill accepts it for both. The final commandKind is set by whichever apply call ran
        /// last.
        /// </summary>
        private void ApplyHighlightedObjects()
        {
            if (!highlightPending)
                return;

            highlightPending = false;

            if (highlightedObjects.Count <= 0)
                return;

            bool left = false;
            bool right = false;

            foreach (var item in highlightedObjects)
            {
                var docObject = ObjectResolver.FindInDocument(item, document);

                if (docObject != null)
                {
                    if (!left && ObjectResolver.CanFill(docObject, true, false, true) &&
                        GetPrimaryObject() == null)
                    {
                        ApplySecondObject(docObject);
                        left = true;
                    }

                    if (!right && ObjectResolver.CanFill(docObject, false, true, true) &&
                        GetSecondaryObject() == null)
                    {
                        ApplyFirstObject(docObject);
                        right = true;
                    }
                }
            }
        }
    }
}
