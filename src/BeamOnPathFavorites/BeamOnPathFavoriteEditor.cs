/*
 * Edits a beam-on-path favorite through three dialog forms (an elements panel, an individual item
 * presenter and a trim panel), all sharing one PayloadState with the editor. Parameter,
 * validation, trim and favorite-item changes go through handlers that, unless a refresh is
 * running, write the state into the favorite selected in the holder and then re-raise the change
 * to the editor's subscribers. The other panel events are only passed on. Loading runs the other
 * way: the constructor and A load a payload into the state, and RefreshControls pushes it into the
 * controls with isRefreshing set so their echoes are not written back.
 */
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Favorites;
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Model;
using WELBETOR.RalreRio.Plugins.Beams;
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.InsertionMode;
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming;
using HostContext = Bootstrap.IResolver;
using ApplicationSession = an.ApplicationSession;

namespace BeamOnPathFavorites
{
    internal class BeamOnPathFavoriteEditor : ParameterDialogs.FavoriteEditorBase<BeamOnPathFavoriteItemPayload>
    {
        private ControlsWindowForm elementsForm;

        private ElementsPanel elementsPanel;

        private ControlsWindowForm individualForm;

        private IndividualPresenter individualPresenter;

        private TrimPanel trimPanel;

        private ControlsWindowForm trimForm;

        /// <summary>
        /// True only while RefreshControls runs. The write-back handlers check it so that values
        /// pushed from the state into the controls are not copied back into the favorite or
        /// re-raised.
        /// </summary>
        private bool isRefreshing;

        private readonly HostContext hostContext;

        /// <summary>
        /// The same instance goes to ElementsPanel and TrimPanel, which write into it, and its item
        /// data goes to IndividualPresenter. ApplyStateToFavorite copies it into the selected
        /// favorite's payload.
        /// </summary>
        private readonly PayloadState payloadState;

        /// <summary>
        /// One subscriber list per event type. Each is filled by its own add and remove pair below
        /// and raised by the matching On handler.
        /// </summary>
        private EventHandler<ParameterChangedArgs> parameterChanged;

        private EventHandler<ObjectChangedArgs> objectChanged;

        private EventHandler<ElementUpdatedArgs> elementUpdated;

        private EventHandler<ObjectChangedArgs> objectConfirmed;

        private EventHandler<SelectionChangedArgs> selectionChanged;

        private EventHandler<TrimModeEventArgs> trimModeChanged;

        private EventHandler<ValidationArgs> validation;

        private EventHandler<FavoriteItemArgs> favoriteItemChanged;

        private EventHandler updated;

        private EventHandler individualChanged;

        [System.Runtime.CompilerServices.SpecialName]
        private ControlsWindowForm GetElementsForm()
        {
            return elementsForm;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetElementsForm(ControlsWindowForm form)
        {
            elementsForm = form;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private ElementsPanel GetElementsPanel()
        {
            return elementsPanel;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetElementsPanel(ElementsPanel panel)
        {
            elementsPanel = panel;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private ControlsWindowForm GetIndividualForm()
        {
            return individualForm;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetIndividualForm(ControlsWindowForm form)
        {
            individualForm = form;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private IndividualPresenter GetIndividualPresenter()
        {
            return individualPresenter;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetIndividualPresenter(IndividualPresenter presenter)
        {
            individualPresenter = presenter;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private TrimPanel GetTrimPanel()
        {
            return trimPanel;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void SetTrimPanel(TrimPanel panel)
        {
            trimPanel = panel;
        }
        /// <summary>
        /// Both trim panel events go to the same handler, so a trim value change and a selection
        /// mode change both write the state back and raise trimModeChanged.
        /// </summary>
        private void CreateTrimForm()
        {
            SetTrimPanel(new TrimPanel(payloadState));
            this.GetTrimPanel().AddTrimValueChanged(new EventHandler<TrimModeEventArgs>(OnTrimModeChanged));
            this.GetTrimPanel().AddSelectionChanged(new EventHandler<TrimModeEventArgs>(OnTrimModeChanged));
            trimForm = new ControlsWindowForm
            {
                Caption = StringResources.ResourceText17()
            };
            trimForm.Controls.Add(this.GetTrimPanel().GetGrid());
            // The trim panel starts disabled, and ActivateObject enables it when an element is
            // selected.
            DisableTrimPanel();
        }
        private void OnTrimModeChanged(object sender, TrimModeEventArgs e)
        {
            // Skipped while RefreshControls pushes state into the controls, so loading a favorite
            // does not write it straight back or notify subscribers.
            if (isRefreshing)
            {
                return;
            }
            this.ApplyStateToFavorite(payloadState);
            trimModeChanged?.Invoke(sender, e);
        }
        private void CreateIndividualForm(HostContext context)
        {
            SetIndividualForm(new ControlsWindowForm
            {
                Caption = StringResources.ResourceText09()
            });
            // The presenter is built on the state's item data as it stands after the constructor's
            // LoadPayload, because BuildForms runs after that call.
            SetIndividualPresenter(new IndividualPresenter(context, payloadState.GetItemData()));
            this.GetIndividualPresenter().AddFavoriteItemChanged(new EventHandler<FavoriteItemArgs>(OnFavoriteItemChanged));
            this.GetIndividualPresenter().AddChanged(new EventHandler(OnIndividualChanged));
            this.GetIndividualForm().Controls.Add(this.GetIndividualPresenter().GetGrid());
        }
        private void OnIndividualChanged(object sender, EventArgs e)
        {
            individualChanged?.Invoke(this, e);
        }
        private void OnFavoriteItemChanged(object sender, FavoriteItemArgs e)
        {
            // The chosen item and name go into the state before the refresh check, so the state
            // follows the presenter even during a refresh. Only the write-back and the event are
            // skipped then.
            payloadState.GetItemData().SetItem(e.GetItem());
            payloadState.GetItemData().SetName(e.GetName());
            if (isRefreshing)
            {
                return;
            }
            ApplyStateToFavorite(payloadState);
            favoriteItemChanged?.Invoke(sender, e);
        }
        /// <summary>
        /// Six handlers are hooked to the elements panel, with the overloads told apart by their
        /// argument types. Only parameter changes and validation write the state back. Element
        /// updates, object changes, confirmations and selection changes are only re-raised.
        /// </summary>
        private void CreateElementsForm()
        {
            SetElementsForm(new ControlsWindowForm
            {
                Caption = StringResources.ResourceText07()
            });
            SetElementsPanel(new ElementsPanel(payloadState));
            GetElementsPanel().AddElementUpdated(new EventHandler<ParameterChangedArgs>(OnParameterChanged));
            GetElementsPanel().AddElementUpdated(new EventHandler<ElementUpdatedArgs>(OnElementUpdated));
            GetElementsPanel().AddObjectModified(new EventHandler<ObjectChangedArgs>(OnObjectChanged));
            GetElementsPanel().AddElementUpdated(new EventHandler<ObjectChangedArgs>(OnObjectConfirmed));
            GetElementsPanel().AddElementUpdated(new EventHandler<SelectionChangedArgs>(OnSelectionChanged));
            GetElementsPanel().AddElementUpdated(new EventHandler<ValidationArgs>(OnValidation));
            GetElementsForm().Controls.Add(GetElementsPanel().MainGrid());
        }
        private void OnValidation(object sender, ValidationArgs e)
        {
            if (isRefreshing)
            {
                return;
            }
            ApplyStateToFavorite(payloadState);
            validation?.Invoke(sender, e);
        }
        private void OnParameterChanged(object sender, ParameterChangedArgs e)
        {
            if (isRefreshing)
            {
                return;
            }
            ApplyStateToFavorite(payloadState);
            parameterChanged?.Invoke(sender, e);
        }
        /// <summary>
        /// Copies the state into the payload of the favorite selected in the holder, then hands the
        /// item back through UpdateItem so the holder takes up the change. If nothing is selected,
        /// or the selected item is not a FavoriteItem of this payload type, the cast gives null and
        /// nothing is written.
        /// </summary>
        protected void ApplyStateToFavorite(PayloadState state)
        {
            var holder = this.GetHolder();
            FavoriteItem<BeamOnPathFavoriteItemPayload> item = holder.GetSelected()?.GetItem() as FavoriteItem<BeamOnPathFavoriteItemPayload>;
            if (item != null)
            {
                item.Payload.Update(state);
                holder?.UpdateItem(item);
            }
        }
        /// <summary>
        /// Reads the mode straight from the trim selector's individual view model, so the result is
        /// whatever the control holds at the moment of the call.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public SelectionMode? GetSelectedItem()
        {
            return this.GetTrimPanel().GetSelectorControl().individualControl.viewModel.Selected;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public IEnumerable<ModelObject> GetSelectedObjects()
        {
            // Read from the elements panel on each call. Nothing is cached in the editor.
            return GetElementsPanel().SelectedElements();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public IEnumerable<ModelObject> GetAllObjects()
        {
            return GetElementsPanel().ElementList();
        }
        /// <summary>
        /// Order matters. The fields are set first because BuildForms hands payloadState to the
        /// panels. The selected favorite's payload is loaded before BuildForms so the presenter
        /// starts from it. RefreshControls comes last because it needs all three panels. With no
        /// selection, LoadPayload receives null.
        /// </summary>
        public BeamOnPathFavoriteEditor(HostContext context, PayloadState state)
            : base(context, ApplicationSession.Q())
        {
            hostContext = context;
            payloadState = state;
            FavoriteItem<BeamOnPathFavoriteItemPayload> item = this.GetHolder().GetSelected()?.GetItem() as FavoriteItem<BeamOnPathFavoriteItemPayload>;
            payloadState.LoadPayload(item?.Payload);
            this.BuildForms();
            RefreshControls();
        }
        public void LoadItem(ItemData data)
        {
            // Null data is ignored. Otherwise the presenter loads the data under its own name.
            // isRefreshing is not set here, so any change events the presenter raises while
            // loading pass through the write-back handlers.
            if (data != null)
            {
                this.GetIndividualPresenter().LoadItem(data, data.GetName());
            }
        }
        /// <summary>
        /// Pushes the state into all three panels with isRefreshing set, so the handlers ignore the
        /// resulting echoes. The flag is cleared once the trim panel has been refreshed.
        /// </summary>
        private void RefreshControls()
        {
            isRefreshing = true;
            GetElementsPanel().RefreshParameters();
            this.GetIndividualPresenter().LoadItem(payloadState.GetItemData(), payloadState.GetItemData().GetName());
            this.GetTrimPanel().RefreshSelection();
            isRefreshing = false;
        }
        private void BuildForms()
        {
            // The base form goes first. Each later form is created by its Create method just
            // before it is appended, because AppendForm receives the form that method has just
            // stored.
            base.AppendBaseForm(lY);
            CreateElementsForm();
            base.AppendForm(GetElementsForm());
            CreateIndividualForm(hostContext);
            base.AppendForm(this.GetIndividualForm());
            CreateTrimForm();
            base.AppendForm(trimForm);
        }
        /// <summary>
        /// Loads the given favorite into the state, refreshes the controls from it and then raises
        /// updated. payloadState is assigned only in the constructor body, so a call made before
        /// that body runs is ignored.
        /// </summary>
        protected override void A(FavoriteItem<BeamOnPathFavoriteItemPayload> item)
        {
            if (payloadState != null)
            {
                payloadState.LoadPayload(item.Payload);
                RefreshControls();
                updated?.Invoke(this, EventArgs.Empty);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFavoriteItemChanged(EventHandler<ParameterChangedArgs> handler)
        {
            EventHandler<ParameterChangedArgs> current = parameterChanged;
            EventHandler<ParameterChangedArgs> original;

            do
            {
                original = current;
                EventHandler<ParameterChangedArgs> combined = (EventHandler<ParameterChangedArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ParameterChangedArgs>>(ref parameterChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFavoriteItemChanged(EventHandler<ParameterChangedArgs> handler)
        {
            EventHandler<ParameterChangedArgs> current = parameterChanged;
            EventHandler<ParameterChangedArgs> original;

            do
            {
                original = current;
                EventHandler<ParameterChangedArgs> combined = (EventHandler<ParameterChangedArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ParameterChangedArgs>>(ref parameterChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of objectChanged, raised by OnObjectChanged from the elements panel's
        /// ObjectModified event. The MirrorChanged event adds to this field directly instead of
        /// through this method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFavoriteItemChanged(EventHandler<ObjectChangedArgs> handler)
        {
            EventHandler<ObjectChangedArgs> current = objectChanged;
            EventHandler<ObjectChangedArgs> original;

            do
            {
                original = current;
                EventHandler<ObjectChangedArgs> combined = (EventHandler<ObjectChangedArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ObjectChangedArgs>>(ref objectChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from objectChanged with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFavoriteItemChanged(EventHandler<ObjectChangedArgs> handler)
        {
            EventHandler<ObjectChangedArgs> current = objectChanged;
            EventHandler<ObjectChangedArgs> original;

            do
            {
                original = current;
                EventHandler<ObjectChangedArgs> combined = (EventHandler<ObjectChangedArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ObjectChangedArgs>>(ref objectChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of elementUpdated, raised by OnElementUpdated. The SetDirection event adds
        /// to the field directly.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFavoriteItemChanged(EventHandler<ElementUpdatedArgs> handler)
        {
            EventHandler<ElementUpdatedArgs> current = elementUpdated;
            EventHandler<ElementUpdatedArgs> original;

            do
            {
                original = current;
                EventHandler<ElementUpdatedArgs> combined = (EventHandler<ElementUpdatedArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ElementUpdatedArgs>>(ref elementUpdated, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from elementUpdated with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFavoriteItemChanged(EventHandler<ElementUpdatedArgs> handler)
        {
            EventHandler<ElementUpdatedArgs> current = elementUpdated;
            EventHandler<ElementUpdatedArgs> original;

            do
            {
                original = current;
                EventHandler<ElementUpdatedArgs> combined = (EventHandler<ElementUpdatedArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ElementUpdatedArgs>>(ref elementUpdated, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of objectConfirmed, raised by OnObjectConfirmed and exposed as
        /// ObjectsRemoved.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddConfirmed(EventHandler<ObjectChangedArgs> handler)
        {
            EventHandler<ObjectChangedArgs> current = objectConfirmed;
            EventHandler<ObjectChangedArgs> original;

            do
            {
                original = current;
                EventHandler<ObjectChangedArgs> combined = (EventHandler<ObjectChangedArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ObjectChangedArgs>>(ref objectConfirmed, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from objectConfirmed with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveConfirmed(EventHandler<ObjectChangedArgs> handler)
        {
            EventHandler<ObjectChangedArgs> current = objectConfirmed;
            EventHandler<ObjectChangedArgs> original;

            do
            {
                original = current;
                EventHandler<ObjectChangedArgs> combined = (EventHandler<ObjectChangedArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ObjectChangedArgs>>(ref objectConfirmed, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of selectionChanged, raised by OnSelectionChanged and exposed as
        /// SelectionModeChanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFavoriteItemChanged(EventHandler<SelectionChangedArgs> handler)
        {
            EventHandler<SelectionChangedArgs> current = selectionChanged;
            EventHandler<SelectionChangedArgs> original;

            do
            {
                original = current;
                EventHandler<SelectionChangedArgs> combined = (EventHandler<SelectionChangedArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<SelectionChangedArgs>>(ref selectionChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from selectionChanged with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFavoriteItemChanged(EventHandler<SelectionChangedArgs> handler)
        {
            EventHandler<SelectionChangedArgs> current = selectionChanged;
            EventHandler<SelectionChangedArgs> original;

            do
            {
                original = current;
                EventHandler<SelectionChangedArgs> combined = (EventHandler<SelectionChangedArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<SelectionChangedArgs>>(ref selectionChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of trimModeChanged, raised by OnTrimModeChanged after the state has been
        /// written to the favorite.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFavoriteItemChanged(EventHandler<TrimModeEventArgs> handler)
        {
            EventHandler<TrimModeEventArgs> current = trimModeChanged;
            EventHandler<TrimModeEventArgs> original;

            do
            {
                original = current;
                EventHandler<TrimModeEventArgs> combined = (EventHandler<TrimModeEventArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<TrimModeEventArgs>>(ref trimModeChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from trimModeChanged with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFavoriteItemChanged(EventHandler<TrimModeEventArgs> handler)
        {
            EventHandler<TrimModeEventArgs> current = trimModeChanged;
            EventHandler<TrimModeEventArgs> original;

            do
            {
                original = current;
                EventHandler<TrimModeEventArgs> combined = (EventHandler<TrimModeEventArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<TrimModeEventArgs>>(ref trimModeChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of validation, raised by OnValidation after the write-back and exposed as
        /// SectionChanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFavoriteItemChanged(EventHandler<ValidationArgs> handler)
        {
            EventHandler<ValidationArgs> current = validation;
            EventHandler<ValidationArgs> original;

            do
            {
                original = current;
                EventHandler<ValidationArgs> combined = (EventHandler<ValidationArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ValidationArgs>>(ref validation, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from validation with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFavoriteItemChanged(EventHandler<ValidationArgs> handler)
        {
            EventHandler<ValidationArgs> current = validation;
            EventHandler<ValidationArgs> original;

            do
            {
                original = current;
                EventHandler<ValidationArgs> combined = (EventHandler<ValidationArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<ValidationArgs>>(ref validation, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of favoriteItemChanged, raised by OnFavoriteItemChanged after the write-back
        /// and exposed as FavoriteItemSelected.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFavoriteItemChanged(EventHandler<FavoriteItemArgs> handler)
        {
            EventHandler<FavoriteItemArgs> current = favoriteItemChanged;
            EventHandler<FavoriteItemArgs> original;

            do
            {
                original = current;
                EventHandler<FavoriteItemArgs> combined = (EventHandler<FavoriteItemArgs>)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<FavoriteItemArgs>>(ref favoriteItemChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from favoriteItemChanged with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFavoriteItemChanged(EventHandler<FavoriteItemArgs> handler)
        {
            EventHandler<FavoriteItemArgs> current = favoriteItemChanged;
            EventHandler<FavoriteItemArgs> original;

            do
            {
                original = current;
                EventHandler<FavoriteItemArgs> combined = (EventHandler<FavoriteItemArgs>)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler<FavoriteItemArgs>>(ref favoriteItemChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of updated, raised only by A once a favorite has been loaded and the
        /// controls refreshed.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddFavoriteItemChanged(EventHandler handler)
        {
            EventHandler current = updated;
            EventHandler original;

            do
            {
                original = current;
                EventHandler combined = (EventHandler)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref updated, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from updated with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveFavoriteItemChanged(EventHandler handler)
        {
            EventHandler current = updated;
            EventHandler original;

            do
            {
                original = current;
                EventHandler combined = (EventHandler)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref updated, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Subscribers of individualChanged, raised by OnIndividualChanged from the presenter's
        /// Changed event and exposed as Confirmed.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddConfirmed(EventHandler handler)
        {
            EventHandler current = individualChanged;
            EventHandler original;

            do
            {
                original = current;
                EventHandler combined = (EventHandler)Delegate.Combine(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref individualChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        /// <summary>
        /// Removes from individualChanged with the same compare-and-retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveConfirmed(EventHandler handler)
        {
            EventHandler current = individualChanged;
            EventHandler original;

            do
            {
                original = current;
                EventHandler combined = (EventHandler)Delegate.Remove(original, handler);
                current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref individualChanged, combined, original);
            }
            while ((object)current != (object)original);
        }
        // The editor's events as the command subscribes to them (the add and remove methods above are their accessors).
        public event EventHandler<ParameterChangedArgs> ParameterChanged { add => AddFavoriteItemChanged(value); remove => RemoveFavoriteItemChanged(value); }

        /// <summary>The direction binding was updated: the command goes to picking the direction.</summary>
        public event EventHandler SetDirection { add => elementUpdated += new EventHandler<ElementUpdatedArgs>(value); remove => elementUpdated -= new EventHandler<ElementUpdatedArgs>(value); }

        /// <summary>The direction objects changed in the panel: the beams take their direction anew.</summary>
        public event EventHandler MirrorChanged { add => objectChanged += new EventHandler<ObjectChangedArgs>(value); remove => objectChanged -= new EventHandler<ObjectChangedArgs>(value); }

        /// <summary>
        /// Raised after a validation event from the elements panel, once the state has been written
        /// to the favorite.
        /// </summary>
        public event EventHandler<ValidationArgs> SectionChanged { add => AddFavoriteItemChanged(value); remove => RemoveFavoriteItemChanged(value); }

        /// <summary>
        /// Raised when the presenter reports a new item, after its item and name are stored in the
        /// state and written to the favorite.
        /// </summary>
        public event EventHandler<FavoriteItemArgs> FavoriteItemSelected { add => AddFavoriteItemChanged(value); remove => RemoveFavoriteItemChanged(value); }

        /// <summary>
        /// Raised when the elements panel reports a confirmation through the ObjectChangedArgs
        /// handler hooked in CreateElementsForm. It has no refresh check.
        /// </summary>
        public event EventHandler<ObjectChangedArgs> ObjectsRemoved { add => AddConfirmed(value); remove => RemoveConfirmed(value); }

        /// <summary>
        /// Passes on selection changes from the elements panel as they arrive, without touching the
        /// state.
        /// </summary>
        public event EventHandler<SelectionChangedArgs> SelectionModeChanged { add => AddFavoriteItemChanged(value); remove => RemoveFavoriteItemChanged(value); }

        /// <summary>
        /// Covers both trim value and selection mode changes from the trim panel.
        /// </summary>
        public event EventHandler<TrimModeEventArgs> TrimModeChanged { add => AddFavoriteItemChanged(value); remove => RemoveFavoriteItemChanged(value); }

        /// <summary>
        /// Fires after A has loaded a favorite, not when the panels are edited.
        /// </summary>
        public event EventHandler FavoriteItemChanged { add => AddFavoriteItemChanged(value); remove => RemoveFavoriteItemChanged(value); }

        /// <summary>
        /// Fires whenever the individual presenter raises its Changed event, with the editor as
        /// sender.
        /// </summary>
        public event EventHandler Confirmed { add => AddConfirmed(value); remove => RemoveConfirmed(value); }

        /// <summary>The panel is left: its objects are let go.</summary>
        public void HideClean() => DeselectAllObjects();

        /// <summary>
        /// Bind and unbind go straight to the elements panel. The state changes only through what
        /// the panel itself does with it.
        /// </summary>
        public void AddObject(ModelObject modelObject)
        {
            GetElementsPanel().BindElement(modelObject);
        }
        public void RemoveObject(ModelObject modelObject)
        {
            GetElementsPanel().UnbindElement(modelObject);
        }
        /// <summary>
        /// Selecting an element is what enables the trim panel, which CreateTrimForm left disabled.
        /// </summary>
        public void ActivateObject(ModelObject modelObject)
        {
            GetElementsPanel().AddSelectedElement(modelObject);
            this.EnableTrimPanel();
        }
        public void ReplaceObject(ModelObject modelObject)
        {
            GetElementsPanel().RemoveSelectedElement(modelObject);
        }
        public void UnselectObject(ModelObject modelObject)
        {
            GetElementsPanel().ClearSelectedElement(modelObject);
        }
        public void ClearSelection()
        {
            GetElementsPanel().ClearSelection();
        }
        /// <summary>
        /// Calls the same panel method that DeselectAllObjects uses for each selected element.
        /// </summary>
        public void ExcludeObject(ModelObject modelObject)
        {
            GetElementsPanel().SetSelectedElement(modelObject);
        }
        /// <summary>
        /// Hands the criteria to the elements panel's selection filter. The editor keeps no copy.
        /// </summary>
        public void ApplyCriteria(FilterCriteria criteria)
        {
            GetElementsPanel().ApplySelectionFilter(criteria);
        }
        /// <summary>
        /// Stores the filter in the shared state and gives it to the trim panel, whose
        /// SetTrimTarget stores it in the same state and shows it in the selector.
        /// </summary>
        public void ApplyTrimTarget(ObjectFilter filter)
        {
            payloadState.SetObjectFilter(filter);
            GetTrimPanel().SetTrimTarget(filter);
        }
        /// <summary>
        /// Binds the parameter to the elements panel. Any resulting change comes back through
        /// OnParameterChanged.
        /// </summary>
        public void ApplyParameter(Parameter parameter)
        {
            GetElementsPanel().BindParameter(parameter);
        }
        public void ClearSelectedObjects()
        {
            GetElementsPanel().DisableParameters();
        }
        public void ReloadSelection()
        {
            GetElementsPanel().EnableParameters();
        }
        /// <summary>
        /// Disable and enable only toggle the trim selector control. The trim state in payloadState
        /// is kept.
        /// </summary>
        public void DisableTrimPanel()
        {
            GetTrimPanel().DisableControl();
        }
        public void EnableTrimPanel()
        {
            GetTrimPanel().EnableControl();
        }
        public void DeselectAllObjects()
        {
            // Walks the panel's current selection and calls SetSelectedElement for each element,
            // as ExcludeObject does for one.
            foreach (ModelObject item in GetSelectedObjects())
            {
                GetElementsPanel().SetSelectedElement(item);
            }
        }
        /// <summary>
        /// Clears the parameters in the trim selector control.
        /// </summary>
        public void ApplyTrimSelection()
        {
            GetTrimPanel().ResetSelector();
        }
        /// <summary>
        /// Unlike LoadItem, this takes the name separately and does not check data for null.
        /// </summary>
        public void LoadItemWithName(ItemData data, string name)
        {
            GetIndividualPresenter().LoadItem(data, name);
        }
        /// <summary>
        /// Writes the mode into the trim selector's view model, the same place GetSelectedItem
        /// reads from.
        /// </summary>
        public void SetTrimSelected(SelectionMode? mode)
        {
            GetTrimPanel().SetSelectedValue(mode);
        }

        /// <summary>
        /// These four handlers only pass events on. They do not check isRefreshing and do not write
        /// the state, so they also fire during RefreshControls if the panel raises them then.
        /// </summary>
        private void OnElementUpdated(object sender, ElementUpdatedArgs e)
        {
            elementUpdated?.Invoke(sender, e);
        }

        private void OnObjectChanged(object sender, ObjectChangedArgs e)
        {
            objectChanged?.Invoke(sender, e);
        }
        private void OnObjectConfirmed(object sender, ObjectChangedArgs e)
        {
            objectConfirmed?.Invoke(sender, e);
        }

        private void OnSelectionChanged(object sender, SelectionChangedArgs e)
        {
            selectionChanged?.Invoke(sender, e);
        }

    }
}
