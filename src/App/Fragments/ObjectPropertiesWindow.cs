/*
 * Builds the property panel for a ConnectorFragmentBuilder: a list panel for picked model objects,
 * plus a tabbed form that hosts the grids of three child controls, all wired to the same document.
 * Events from the header, the list panel and the child controls are relayed onto this window's own
 * delegate lists, so the owning command subscribes in one place. Several events are renamed on the
 * way; for example, the parameter grid's Closed raises printed. Subscriptions change the lists
 * with lock-free compare-exchange loops, and each relay reads a list once before invoking it. The
 * document must be stored before the controls are built, and SetDocument later re-points every
 * control, refreshes it and raises itemActivated.
 */
namespace App.Fragments
{
    /// <summary>
    /// Перила - Панель свойств
    /// </summary>
    public class ObjectPropertiesWindow : TFlex.Command.PropertiesWindow
    {
        /// <summary>
        /// Created in InitializeComponents; its renamed event is relayed to the renamed list, and
        /// SetHeaderText writes its text.
        /// </summary>
        private F.HeaderPanel header;
        /// <summary>
        /// List panel that is appended to the window first; its picked and cleared events are
        /// relayed, and SetSelectionEnabled, ShowObject and ResetSelection drive it directly.
        /// </summary>
        private e.PanelEvents liststiles;
        /// <summary>
        /// First tab; its cancelled, activated and dismissed events, and the four typed events
        /// subscribed through A and B, are all relayed from here; SelectObject, ResetPage and
        /// GetSelectedObject go straight to it.
        /// </summary>
        private ObjectSelectionDialog RailingsControl;
        /// <summary>
        /// Second tab; its Changed event feeds itemActivated, and ResetLayers, UpdateAll and
        /// ClearCurrent call it directly.
        /// </summary>
        private ViewOptionsPanel SteelTubesControl;
        /// <summary>
        /// Third tab; each of its seven events is relayed to a different list, and the six
        /// view-item methods pass their values straight to it.
        /// </summary>
        private ParameterGridPanel BalusterControl;
        /// <summary>
        /// The document shown by every tab; the constructor hands it to each child control, and
        /// ApplyDocument re-assigns it to them after SetDocument.
        /// </summary>
        private ConnectorFragmentBuilder railing;
        /// <summary>
        /// Every delegate field below is a multicast list that only its own Add/Remove pair
        /// changes; this one is invoked by five sources: parameter change, view-option change,
        /// selection activation, selection cancel and ApplyDocument.
        /// </summary>
        private System.EventHandler itemActivated;
        private System.EventHandler itemAdded;
        private System.EventHandler<a.ActivationEventArgs> activationChanged;
        private System.EventHandler<a.ItemEventArgs> primaryItemChanged;
        private System.EventHandler<a.ItemEventArgs> secondaryItemChanged;
        private System.EventHandler<A.EditArgs> edited;
        private System.EventHandler clearing;
        private System.EventHandler opened;
        private System.EventHandler saved;
        private System.EventHandler exported;
        private System.EventHandler imported;
        private System.EventHandler printed;
        private System.EventHandler undone;
        private System.EventHandler redone;
        private System.EventHandler closed;
        private System.EventHandler renamed;
        private e.PanelEvents.ObjectsPickedHandler objectsPicked;
        private e.PanelEvents.ObjectsClearedHandler objectsCleared;

        /// <summary>
        /// Returns the stored document without touching the controls; a document set through
        /// SetDocument is the one returned.
        /// </summary>
        public ConnectorFragmentBuilder GetDocument()
        {
            return railing;
        }
        /// <summary>
        /// Stores the document before ApplyDocument, because ApplyDocument reads the field to
        /// re-point the three controls and then raises itemActivated.
        /// </summary>
        public void SetDocument(ConnectorFragmentBuilder document)
        {
            railing = document;
            ApplyDocument();
        }
        // The edit command's names of the selection tab's subscriptions by their argument type: the
        // path objects removed from the list (it drops their marks and goes back to picking a path), the objects removed,
        // the edit.
        public void AddItemAdded(System.EventHandler<a.ItemEventArgs> handler) => AddSecondaryItemChanged(handler);

        /// <summary>
        /// The overload is chosen by the delegate's static type, so an
        /// EventHandler&lt;ItemEventArgs&gt; lands in primaryItemChanged; it is removed with
        /// RemovePrimaryItemChanged, since RemoveItemActivated accepts only a plain EventHandler.
        /// </summary>
        public void AddItemActivated(System.EventHandler<a.ItemEventArgs> handler) => AddPrimaryItemChanged(handler);

        /// <summary>
        /// An EventHandler&lt;EditArgs&gt; lands in edited and must be removed with RemoveEdited;
        /// the plain EventHandler overload below is the only one that writes itemActivated.
        /// </summary>
        public void AddItemActivated(System.EventHandler<A.EditArgs> handler) => AddEdited(handler);

        /// <summary>
        /// Adds a handler without a lock: it builds a new combined list and publishes it only if
        /// the field still holds the list it started from, retrying otherwise.
        /// </summary>
        public void AddItemActivated(System.EventHandler handler)
        {
            System.EventHandler current = itemActivated;
            System.EventHandler original;
            do
            {
                original = current;
                // Delegates are immutable, so Combine returns a new list; with a null original it
                // returns the handler itself, and a null handler leaves the list unchanged.
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                // Swaps only if the field still equals original. Example: this thread reads null,
                // another thread publishes h2 first, the exchange returns h2, and the next pass
                // combines h2 with h1, so neither handler is lost.
                current = System.Threading.Interlocked.CompareExchange(ref itemActivated, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Same retry loop as AddItemActivated, but Delegate.Remove drops the last matching
        /// occurrence; removing h1 from h1+h2+h1 leaves h1+h2, and a handler that is absent leaves
        /// the list as it was.
        /// </summary>
        public void RemoveItemActivated(System.EventHandler handler)
        {
            System.EventHandler current = itemActivated;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref itemActivated, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when OnSelectionDismissed relays the selection control's
        /// Dismissed event.
        /// </summary>
        public void AddItemAdded(System.EventHandler handler)
        {
            System.EventHandler current = itemAdded;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref itemAdded, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the itemAdded list, with the same retry loop as
        /// RemoveItemActivated.
        /// </summary>
        public void RemoveItemAdded(System.EventHandler handler)
        {
            System.EventHandler current = itemAdded;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref itemAdded, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when the selection control reports an ActivationEventArgs change
        /// through OnActivationChanged.
        /// </summary>
        public void AddActivationChanged(System.EventHandler<a.ActivationEventArgs> handler)
        {
            System.EventHandler<a.ActivationEventArgs> current = activationChanged;
            System.EventHandler<a.ActivationEventArgs> original;
            do
            {
                original = current;
                System.EventHandler<a.ActivationEventArgs> value = (System.EventHandler<a.ActivationEventArgs>)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref activationChanged, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the activationChanged list.
        /// </summary>
        public void RemoveActivationChanged(System.EventHandler<a.ActivationEventArgs> handler)
        {
            System.EventHandler<a.ActivationEventArgs> current = activationChanged;
            System.EventHandler<a.ActivationEventArgs> original;
            do
            {
                original = current;
                System.EventHandler<a.ActivationEventArgs> value = (System.EventHandler<a.ActivationEventArgs>)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref activationChanged, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Fed by OnPrimaryItemChanged, which is subscribed through the selection control's B; the
        /// AddItemActivated overload that takes ItemEventArgs also ends up here.
        /// </summary>
        public void AddPrimaryItemChanged(System.EventHandler<a.ItemEventArgs> handler)
        {
            System.EventHandler<a.ItemEventArgs> current = primaryItemChanged;
            System.EventHandler<a.ItemEventArgs> original;
            do
            {
                original = current;
                System.EventHandler<a.ItemEventArgs> value = (System.EventHandler<a.ItemEventArgs>)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref primaryItemChanged, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the primaryItemChanged list; this is the removal path for
        /// handlers given to the ItemEventArgs overload of AddItemActivated.
        /// </summary>
        public void RemovePrimaryItemChanged(System.EventHandler<a.ItemEventArgs> handler)
        {
            System.EventHandler<a.ItemEventArgs> current = primaryItemChanged;
            System.EventHandler<a.ItemEventArgs> original;
            do
            {
                original = current;
                System.EventHandler<a.ItemEventArgs> value = (System.EventHandler<a.ItemEventArgs>)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref primaryItemChanged, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Fed by OnSecondaryItemChanged; the ItemEventArgs overload of AddItemAdded also adds
        /// here.
        /// </summary>
        public void AddSecondaryItemChanged(System.EventHandler<a.ItemEventArgs> handler)
        {
            System.EventHandler<a.ItemEventArgs> current = secondaryItemChanged;
            System.EventHandler<a.ItemEventArgs> original;
            do
            {
                original = current;
                System.EventHandler<a.ItemEventArgs> value = (System.EventHandler<a.ItemEventArgs>)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref secondaryItemChanged, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the secondaryItemChanged list, including handlers given to the
        /// ItemEventArgs overload of AddItemAdded.
        /// </summary>
        public void RemoveSecondaryItemChanged(System.EventHandler<a.ItemEventArgs> handler)
        {
            System.EventHandler<a.ItemEventArgs> current = secondaryItemChanged;
            System.EventHandler<a.ItemEventArgs> original;
            do
            {
                original = current;
                System.EventHandler<a.ItemEventArgs> value = (System.EventHandler<a.ItemEventArgs>)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref secondaryItemChanged, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Fed by OnEdited with the selection control's EditArgs; the EditArgs overload of
        /// AddItemActivated also adds here.
        /// </summary>
        public void AddEdited(System.EventHandler<A.EditArgs> handler)
        {
            System.EventHandler<A.EditArgs> current = edited;
            System.EventHandler<A.EditArgs> original;
            do
            {
                original = current;
                System.EventHandler<A.EditArgs> value = (System.EventHandler<A.EditArgs>)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref edited, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the edited list.
        /// </summary>
        public void RemoveEdited(System.EventHandler<A.EditArgs> handler)
        {
            System.EventHandler<A.EditArgs> current = edited;
            System.EventHandler<A.EditArgs> original;
            do
            {
                original = current;
                System.EventHandler<A.EditArgs> value = (System.EventHandler<A.EditArgs>)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref edited, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when the parameter grid raises Applied, through
        /// OnParametersApplied.
        /// </summary>
        public void AddClearing(System.EventHandler handler)
        {
            System.EventHandler current = clearing;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref clearing, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the clearing list.
        /// </summary>
        public void RemoveClearing(System.EventHandler handler)
        {
            System.EventHandler current = clearing;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref clearing, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when the parameter grid raises Reset, through OnParametersReset.
        /// </summary>
        public void AddOpened(System.EventHandler handler)
        {
            System.EventHandler current = opened;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref opened, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the opened list.
        /// </summary>
        public void RemoveOpened(System.EventHandler handler)
        {
            System.EventHandler current = opened;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref opened, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when the parameter grid raises Refreshed, through
        /// OnParametersRefreshed.
        /// </summary>
        public void AddSaved(System.EventHandler handler)
        {
            System.EventHandler current = saved;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref saved, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the saved list.
        /// </summary>
        public void RemoveSaved(System.EventHandler handler)
        {
            System.EventHandler current = saved;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref saved, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when the parameter grid raises Committed, through
        /// OnParametersCommitted.
        /// </summary>
        public void AddExported(System.EventHandler handler)
        {
            System.EventHandler current = exported;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref exported, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the exported list.
        /// </summary>
        public void RemoveExported(System.EventHandler handler)
        {
            System.EventHandler current = exported;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref exported, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when the parameter grid raises Validated, through
        /// OnParametersValidated.
        /// </summary>
        public void AddImported(System.EventHandler handler)
        {
            System.EventHandler current = imported;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref imported, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the imported list.
        /// </summary>
        public void RemoveImported(System.EventHandler handler)
        {
            System.EventHandler current = imported;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref imported, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when the parameter grid raises Closed, through
        /// OnParametersClosed.
        /// </summary>
        public void AddPrinted(System.EventHandler handler)
        {
            System.EventHandler current = printed;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref printed, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the printed list.
        /// </summary>
        public void RemovePrinted(System.EventHandler handler)
        {
            System.EventHandler current = printed;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref printed, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Same compare-exchange subscription as AddItemActivated, applied to the undone list.
        /// </summary>
        public void AddUndone(System.EventHandler handler)
        {
            System.EventHandler current = undone;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref undone, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the undone list.
        /// </summary>
        public void RemoveUndone(System.EventHandler handler)
        {
            System.EventHandler current = undone;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref undone, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Same compare-exchange subscription, applied to the redone list.
        /// </summary>
        public void AddRedone(System.EventHandler handler)
        {
            System.EventHandler current = redone;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref redone, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the redone list.
        /// </summary>
        public void RemoveRedone(System.EventHandler handler)
        {
            System.EventHandler current = redone;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref redone, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Same compare-exchange subscription, applied to the closed list; the parameter grid's
        /// Closed event feeds printed, not this list.
        /// </summary>
        public void AddClosed(System.EventHandler handler)
        {
            System.EventHandler current = closed;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref closed, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the closed list.
        /// </summary>
        public void RemoveClosed(System.EventHandler handler)
        {
            System.EventHandler current = closed;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref closed, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers added here run when the header raises its renamed event, through
        /// OnHeaderRenamed.
        /// </summary>
        public void AddRenamed(System.EventHandler handler)
        {
            System.EventHandler current = renamed;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref renamed, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the renamed list.
        /// </summary>
        public void RemoveRenamed(System.EventHandler handler)
        {
            System.EventHandler current = renamed;
            System.EventHandler original;
            do
            {
                original = current;
                System.EventHandler value = (System.EventHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref renamed, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers receive the sender and the list of model objects that the list panel reports as
        /// picked.
        /// </summary>
        public void AddObjectsPicked(e.PanelEvents.ObjectsPickedHandler handler)
        {
            e.PanelEvents.ObjectsPickedHandler current = objectsPicked;
            e.PanelEvents.ObjectsPickedHandler original;
            do
            {
                original = current;
                e.PanelEvents.ObjectsPickedHandler value = (e.PanelEvents.ObjectsPickedHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref objectsPicked, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the objectsPicked list.
        /// </summary>
        public void RemoveObjectsPicked(e.PanelEvents.ObjectsPickedHandler handler)
        {
            e.PanelEvents.ObjectsPickedHandler current = objectsPicked;
            e.PanelEvents.ObjectsPickedHandler original;
            do
            {
                original = current;
                e.PanelEvents.ObjectsPickedHandler value = (e.PanelEvents.ObjectsPickedHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref objectsPicked, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Handlers receive the sender and the list of model objects that the list panel reports as
        /// cleared.
        /// </summary>
        public void AddObjectsCleared(e.PanelEvents.ObjectsClearedHandler handler)
        {
            e.PanelEvents.ObjectsClearedHandler current = objectsCleared;
            e.PanelEvents.ObjectsClearedHandler original;
            do
            {
                original = current;
                e.PanelEvents.ObjectsClearedHandler value = (e.PanelEvents.ObjectsClearedHandler)System.Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref objectsCleared, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Lock-free removal from the objectsCleared list.
        /// </summary>
        public void RemoveObjectsCleared(e.PanelEvents.ObjectsClearedHandler handler)
        {
            e.PanelEvents.ObjectsClearedHandler current = objectsCleared;
            e.PanelEvents.ObjectsClearedHandler original;
            do
            {
                original = current;
                e.PanelEvents.ObjectsClearedHandler value = (e.PanelEvents.ObjectsClearedHandler)System.Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange(ref objectsCleared, value, original);
            } while (!ReferenceEquals(current, original));
        }
        /// <summary>
        /// Construction order matters: the field must hold the document before the child controls
        /// are built from it, and UpdateAll needs every control to exist already, or it fails on a
        /// null reference.
        /// </summary>
        public ObjectPropertiesWindow(ConnectorFragmentBuilder opData)
        {
            railing = opData;
            InitializeComponents();
            UpdateAll();
        }
        /// <summary>
        /// Builds every control and subscribes every relay before anything is laid out; these
        /// subscriptions are made once and never removed here.
        /// </summary>
        private void InitializeComponents()
        {
            // The header gets only its rename relay; it is not appended to the window in this
            // method.
            header = new F.HeaderPanel();
            header.AddRenamedHandler(new System.EventHandler(OnHeaderRenamed));
            // The list panel's caption and label come from the localized resources, and its picked
            // and cleared events are forwarded unchanged.
            liststiles = new e.PanelEvents();
            liststiles.SetCaption(global::Localization.Resources2.eb());
            liststiles.SetLabel(global::Localization.Resources2.eC());
            liststiles.AddObjectsPickedHandler(new e.PanelEvents.ObjectsPickedHandler(OnObjectsPicked));
            liststiles.AddObjectsClearedHandler(new e.PanelEvents.ObjectsClearedHandler(OnObjectsCleared));
            // Each child control is built from the current document, so the field must already be
            // set.
            RailingsControl = new ObjectSelectionDialog(railing);
            RailingsControl.AddCancelled(new System.EventHandler(OnSelectionCancelled));
            RailingsControl.AddActivated(new System.EventHandler(OnSelectionActivated));
            RailingsControl.AddDismissed(new System.EventHandler(OnSelectionDismissed));
            // The A and B overloads are told apart only by the delegate type passed, so each
            // explicit wrapper picks which relay is subscribed.
            RailingsControl.A(new System.EventHandler<a.ActivationEventArgs>(OnActivationChanged));
            RailingsControl.B(new System.EventHandler<a.ItemEventArgs>(OnPrimaryItemChanged));
            RailingsControl.A(new System.EventHandler<a.ItemEventArgs>(OnSecondaryItemChanged));
            RailingsControl.A(new System.EventHandler<A.EditArgs>(OnEdited));
            // Only the Changed event is relayed from this panel, and it feeds itemActivated.
            SteelTubesControl = new ViewOptionsPanel(railing);
            SteelTubesControl.AddChanged(new System.EventHandler(OnViewOptionsChanged));
            // Each of the seven events goes to its own relay, so one grid raises seven different
            // lists of this window.
            BalusterControl = new ParameterGridPanel(railing);
            BalusterControl.AddChanged(new System.EventHandler(OnParametersChanged));
            BalusterControl.AddApplied(new System.EventHandler(OnParametersApplied));
            BalusterControl.AddReset(new System.EventHandler(OnParametersReset));
            BalusterControl.AddRefreshed(new System.EventHandler(OnParametersRefreshed));
            BalusterControl.AddCommitted(new System.EventHandler(OnParametersCommitted));
            BalusterControl.AddValidated(new System.EventHandler(OnParametersValidated));
            BalusterControl.AddClosed(new System.EventHandler(OnParametersClosed));
            // Панель свойств - параметр "Caption"
            Caption = global::Localization.Resources2.dX();
            // The list panel is appended before the tabbed form, in the order of these calls.
            AppendBaseForm(liststiles);
            // Панель свойств - Вкладка
            TFlex.Dialogs.ControlsWindowForm controlsWindowForm = new TFlex.Dialogs.ControlsWindowForm(App.Text.Railings.StringTable.GetString361());
            controlsWindowForm.Caption = global::Localization.Resources2.dr();
            TFlex.Dialogs.TabControl control1 = new TFlex.Dialogs.TabControl(App.Text.Railings.StringTable.GetString362());
            TFlex.Dialogs.Tab tab1 = new TFlex.Dialogs.Tab();
            // Each tab hosts the Grid of one control, and the label is set on that grid through
            // tab.Control.
            tab1.Control = RailingsControl.Grid;
            tab1.Control.Label = global::Localization.Resources2.Es();
            TFlex.Dialogs.Tab tab3 = new TFlex.Dialogs.Tab();
            tab3.Control = SteelTubesControl.Grid;
            tab3.Control.Label = global::Localization.Resources2.eB();
            TFlex.Dialogs.Tab tab4 = new TFlex.Dialogs.Tab();
            tab4.Control = BalusterControl.Grid;
            tab4.Control.Label = global::Localization.Resources2.eK();
            // Tab order follows these Add calls: selection grid, view options grid, parameter
            // grid.
            control1.Tabs.Add(tab1);
            control1.Tabs.Add(tab3);
            control1.Tabs.Add(tab4);
            // The tab control is cast to BaseControl to be added to the form's control collection.
            controlsWindowForm.Controls.Add((TFlex.Dialogs.BaseControl)control1);
            AppendBaseForm(controlsWindowForm);
        }
        /// <summary>
        /// Forwards the cleared objects unchanged; with no subscriber the null-conditional call
        /// does nothing.
        /// </summary>
        private void OnObjectsCleared(object sender, System.Collections.Generic.List<TFlex.Model.ModelObject> e)
        {
            objectsCleared?.Invoke(sender, e);
        }
        /// <summary>
        /// Forwards the picked objects unchanged to the objectsPicked list.
        /// </summary>
        private void OnObjectsPicked(object sender, System.Collections.Generic.List<TFlex.Model.ModelObject> e)
        {
            objectsPicked?.Invoke(sender, e);
        }
        /// <summary>
        /// Enables or disables only the list panel; the tabs are not affected.
        /// </summary>
        internal void SetSelectionEnabled(bool flag)
        {
            liststiles.SetEnabled(flag);
        }
        /// <summary>
        /// Adds one model object to the list panel without raising objectsPicked from this window.
        /// </summary>
        public void ShowObject(TFlex.Model.ModelObject modelObject)
        {
            liststiles.AddObject(modelObject);
        }
        /// <summary>
        /// The local copy keeps a stable list if another thread removes the last handler between
        /// the null check and the call; this relay raises printed.
        /// </summary>
        private void OnParametersClosed(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = printed;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// The parameter grid's Validated event is raised on the imported list.
        /// </summary>
        private void OnParametersValidated(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = imported;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// The parameter grid's Committed event is raised on the exported list.
        /// </summary>
        private void OnParametersCommitted(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = exported;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// The parameter grid's Refreshed event is raised on the saved list.
        /// </summary>
        private void OnParametersRefreshed(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = saved;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// The parameter grid's Reset event is raised on the opened list.
        /// </summary>
        private void OnParametersReset(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = opened;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// The parameter grid's Applied event is raised on the clearing list.
        /// </summary>
        private void OnParametersApplied(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = clearing;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// The only relay with a side effect before raising: it enables the selection control
        /// first, so itemActivated subscribers see it enabled.
        /// </summary>
        private void OnParametersChanged(object sender, System.EventArgs e)
        {
            RailingsControl.SetEnabled(true);
            System.EventHandler event1 = itemActivated;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// View-option changes share itemActivated with three other relays; subscribers can tell
        /// them apart only by sender.
        /// </summary>
        private void OnViewOptionsChanged(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = itemActivated;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// Selection activation is relayed to itemActivated with the selection control's own sender
        /// and arguments.
        /// </summary>
        private void OnSelectionActivated(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = itemActivated;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// A cancel first re-applies the document's values to the parameter grid and refreshes the
        /// view options, and only then notifies subscribers.
        /// </summary>
        private void OnSelectionCancelled(object sender, System.EventArgs e)
        {
            ResetView();
            ResetLayers();
            System.EventHandler event1 = itemActivated;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// Re-points all three controls at the current document and refreshes them, then raises
        /// itemActivated with this window as sender and null arguments, so handlers must tolerate a
        /// null EventArgs.
        /// </summary>
        public void ApplyDocument()
        {
            // The selection control takes the document through Owner, while the other two take it
            // through Document.
            RailingsControl.Owner = railing;
            SteelTubesControl.Document = railing;
            BalusterControl.Document = railing;
            // The refresh runs before the event, so subscribers see controls that already show the
            // new document.
            UpdateAll();
            System.EventHandler event1 = itemActivated;
            if (event1 == null)
            {
                return;
            }
            event1(this, null);
        }
        /// <summary>
        /// Full refresh in a fixed order: reset the selection control, deactivate the view panel's
        /// children, refresh the grid, then run ResetLayers and ResetView.
        /// </summary>
        public void UpdateAll()
        {
            // Runs before the other refreshes; the constructor also calls this method, so it must
            // stay safe to call right after InitializeComponents.
            RailingsControl.Reset();
            SteelTubesControl.DeactivateChildren();
            BalusterControl.RefreshAll();
            ResetLayers();
            ResetView();
        }
        /// <summary>
        /// Copies the document's values back into the parameter grid; the cancel relay and
        /// UpdateAll both call this.
        /// </summary>
        public void ResetView()
        {
            BalusterControl.ApplyDocumentValues();
        }
        /// <summary>
        /// Refreshes the view panel's children; used by UpdateAll and by the cancel relay.
        /// </summary>
        public void ResetLayers()
        {
            SteelTubesControl.RefreshChildren();
        }
        /// <summary>
        /// Relays the header's rename to the renamed list.
        /// </summary>
        private void OnHeaderRenamed(object sender, System.EventArgs e)
        {
            System.EventHandler event1 = renamed;
            if (event1 == null)
            {
                return;
            }
            event1(sender, e);
        }
        /// <summary>
        /// Sets the header's text directly and raises no event.
        /// </summary>
        internal void SetHeaderText(string value)
        {
            header.SetText(value);
        }
        /// <summary>
        /// Commits the selection control's settings, then calls ActivateChildren on the view panel;
        /// UpdateAll calls DeactivateChildren on that same panel.
        /// </summary>
        public void ClearCurrent()
        {
            RailingsControl.CommitSettings();
            SteelTubesControl.ActivateChildren();
        }
        /// <summary>
        /// Passes the value to the parameter grid's first setter; the six view-item methods each
        /// write a different slot of the same grid.
        /// </summary>
        internal void BindViewItem(J.ParameterValue selectionFilter)
        {
            BalusterControl.SetFirstValue(selectionFilter);
        }

        /// <summary>
        /// Writes the same kind of value to the grid's second slot.
        /// </summary>
        internal void UnbindViewItem(J.ParameterValue selectionFilter)
        {
            BalusterControl.SetSecondValue(selectionFilter);
        }

        /// <summary>
        /// Writes the value to the grid's third slot.
        /// </summary>
        internal void AttachViewItem(J.ParameterValue selectionFilter)
        {
            BalusterControl.SetThirdValue(selectionFilter);
        }

        /// <summary>
        /// Writes the value to the grid's fourth slot.
        /// </summary>
        internal void DetachViewItem(J.ParameterValue selectionFilter)
        {
            BalusterControl.SetFourthValue(selectionFilter);
        }

        /// <summary>
        /// Writes the value to the grid's fifth slot.
        /// </summary>
        internal void ShowViewItem(J.ParameterValue selectionFilter)
        {
            BalusterControl.SetFifthValue(selectionFilter);
        }

        /// <summary>
        /// Writes the value to the grid's sixth slot.
        /// </summary>
        internal void HideViewItem(J.ParameterValue selectionFilter)
        {
            BalusterControl.SetSixthValue(selectionFilter);
        }
        /// <summary>
        /// Empties the list panel directly; whether that raises the panel's cleared event depends
        /// on the panel.
        /// </summary>
        internal void ResetSelection()
        {
            liststiles.Clear();
        }
        /// <summary>
        /// Hands the object to the selection control; GetSelectedObject reads it back from the same
        /// control.
        /// </summary>
        public void SelectObject(TFlex.Model.ModelObject newObject)
        {
            RailingsControl.SetSelectedObject(newObject);
        }
        /// <summary>
        /// Clears only the selection control's selection, not the list panel.
        /// </summary>
        public void ResetPage()
        {
            RailingsControl.ClearSelection();
        }
        /// <summary>
        /// Returns whatever the selection control currently holds; this window keeps no copy.
        /// </summary>
        public TFlex.Model.ModelObject GetSelectedObject()
        {
            return RailingsControl.GetSelectedObject();
        }
        /// <summary>
        /// The selection control's Dismissed event is raised on the itemAdded list.
        /// </summary>
        private void OnSelectionDismissed(object sender, System.EventArgs e)
        {
            itemAdded?.Invoke(sender, e);
        }
        /// <summary>
        /// Forwards the activation arguments unchanged.
        /// </summary>
        private void OnActivationChanged(object sender, a.ActivationEventArgs e)
        {
            activationChanged?.Invoke(sender, e);
        }
        /// <summary>
        /// Forwards the item arguments from the subscription made through B.
        /// </summary>
        private void OnPrimaryItemChanged(object sender, a.ItemEventArgs e)
        {
            primaryItemChanged?.Invoke(sender, e);
        }
        /// <summary>
        /// Forwards the item arguments from the ItemEventArgs subscription made through A.
        /// </summary>
        private void OnSecondaryItemChanged(object sender, a.ItemEventArgs e)
        {
            secondaryItemChanged?.Invoke(sender, e);
        }
        /// <summary>
        /// Forwards the edit arguments from the EditArgs subscription made through A.
        /// </summary>
        private void OnEdited(object sender, A.EditArgs e)
        {
            edited?.Invoke(sender, e);
        }
    }
}
