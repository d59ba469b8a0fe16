/*
 * Builds a favourites tab as a five-row, one-column grid holding a step page, a sections page, a
 * favourite panel, a segment list and a parameters page, all working on the same favourite
 * collection. Typed change notices from the child pages are raised again through this panel's own
 * events. Choosing a list row records the choice in the shared selection state and points the
 * parameters page at that segment, or at the first one when all are chosen. Edits on the
 * parameters page copy the first entry to the rest when all are chosen, then publish refresh and
 * recalculation messages on the event bus. This panel also listens on that bus to keep the
 * sections page and the list current.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using A;
using App.Bindings;
using c;
using d;

using WELBETOR.RalreRio.Stairs.Favorites;

using k;
using L;

using TFlex.Dialogs;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;

namespace StairsFavorites
{
    /// <summary>
    /// Вкладка избранного с участками лестницы и их параметрами.
    /// </summary>
    internal class StairsLandingPanel : FavoriteTabBase
    {
        /// <summary>
        /// One row for each child control that CreateControls places.
        /// </summary>
        private const int RowCount = 5;

        private const int ColumnCount = 1;

        private const int ControlColumn = 0;

        /// <summary>
        /// Raised with this panel as sender when the step page, sections page, favourite panel or
        /// parameters page reports a typed change, passing their arguments on unchanged.
        /// </summary>
        private event EventHandler<ChangeEventArgs> changed;

        /// <summary>
        /// Only the step page feeds this event.
        /// </summary>
        private event EventHandler<PayloadEventArgs> payloadReceived;

        private readonly FavoriteCollection favorites;

        /// <summary>
        /// Taken once here. The parameters page starts on this entry and later moves to other
        /// segments through SetSegment.
        /// </summary>
        private readonly FavoriteEntry firstEntry;

        private readonly ServiceLocator serviceLocator;

        /// <summary>
        /// Written by OnRowSelectionChanged and read by OnParametersPageChanged, so copying to all
        /// segments follows the last row choice.
        /// </summary>
        private readonly SelectionState selectionState;

        private readonly FavoriteContext favoriteContext;

        private ParameterListPanel parameterList;

        private StairSectionsPage sectionsPage;

        private readonly GridControl grid;

        private StairStepPage stepPage;

        private StraightStairsFavoritePanel2 favoritePanel;

        private StairParametersPage parametersPage;

        private readonly EventBus eventBus;

        public StairsLandingPanel(FavoriteCollection favorites, ServiceLocator serviceLocator,
            SelectionState selectionState, FavoriteEditorContext<StraightStairsFavoriteItemPayload> context)
            : base(context)
        {
            this.favorites = favorites;
            // First throws if the collection is empty; at least one entry is required.
            firstEntry = favorites.Entries.First();
            this.serviceLocator = serviceLocator;
            this.selectionState = selectionState;
            // The bus and the context are read before CreateControls runs, since the sections,
            // favourite and parameters pages take them as constructor arguments.
            eventBus = serviceLocator.Get<EventBus>();
            favoriteContext = serviceLocator.Get<FavoriteContext>();
            grid = new GridControl();
            grid.SetDimensions(RowCount, ColumnCount);
            Control = grid;
            Control.Label = Labels.Text11;
            CreateControls();
        }

        public override void AddChangedHandler(EventHandler<ChangeEventArgs> handler)
        {
            changed += handler;
        }

        public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler)
        {
            changed -= handler;
        }

        /// <summary>The same subscription under the name the preset editor uses.</summary>
        public void AddChangedHandler(EventHandler<PayloadEventArgs> handler) => AddPayloadHandler(handler);

        public void AddPayloadHandler(EventHandler<PayloadEventArgs> handler)
        {
            payloadReceived += handler;
        }

        public void RemovePayloadHandler(EventHandler<PayloadEventArgs> handler)
        {
            payloadReceived -= handler;
        }

        /// <summary>
        /// Refreshes each child in grid row order, and the list reloads its rows from
        /// favorites.Entries. The null checks skip any page not yet created.
        /// </summary>
        public override void Refresh()
        {
            stepPage?.Apply();
            sectionsPage?.Apply();
            favoritePanel?.Apply();
            parameterList?.RefreshRows(favorites.Entries);
            parametersPage?.Apply();
        }

        /// <summary>
        /// Only the list rows are reloaded. OnRowSelectionChanged still resolves the chosen index
        /// against favorites.Entries, not against these entries.
        /// </summary>
        public void SetStairs(IEnumerable<FavoriteEntry> entries)
        {
            parameterList?.RefreshRows(entries);
        }

        private void CreateControls()
        {
            var stepControl = CreateStepPage();
            var sectionsControl = CreateSectionsPage();
            var favoriteControl = CreateFavoritePanel();
            var listControl = CreateParameterList();
            var parametersControl = CreateParametersPage();
            // The array order is the grid row order, rows 0 to 4, and must not exceed RowCount.
            var controls = new[] { stepControl, sectionsControl, favoriteControl, listControl, parametersControl };
            for (var index = 0; index < controls.Length; index++)
            {
                var item = controls[index];
                grid.SetControl(index, ControlColumn, item);
            }
        }

        private BaseControl CreateStepPage()
        {
            stepPage = new StairStepPage(favorites, serviceLocator, favoriteSource);
            stepPage.AddChangedHandler(OnStepPageChanged);
            stepPage.AddPayloadHandler(OnPayloadReceived);
            return stepPage.CreateControl();
        }

        private BaseControl CreateFavoritePanel()
        {
            favoritePanel = new StraightStairsFavoritePanel2(favorites, eventBus, favoriteSource);
            favoritePanel.AddChangedHandler(OnFavoritePanelChanged);
            return favoritePanel.CreateControl();
        }

        private BaseControl CreateParametersPage()
        {
            parametersPage = new StairParametersPage(firstEntry, eventBus, favoriteContext, favoriteSource);
            // These flags match the all-selected state, because row -1 in OnRowSelectionChanged
            // also yields true, false, false. The page therefore opens as if every segment were
            // chosen.
            parametersPage.ShowDimensionRows(true, false, false);
            parametersPage.AddChangedHandler(OnParametersChanged);
            // The plain EventHandler overload makes this handler do the copying and bus messages,
            // while OnParametersChanged only forwards the typed notice.
            parametersPage.AddChangedHandler(new EventHandler(OnParametersPageChanged));
            return parametersPage.CreateControl();
        }

        private BaseControl CreateParameterList()
        {
            parameterList = new ParameterListPanel(favorites.Entries);
            parameterList.AddChangedListener(OnRowSelectionChanged);
            return parameterList.Grid;
        }

        private BaseControl CreateSectionsPage()
        {
            sectionsPage = new StairSectionsPage(favorites, eventBus, favoriteContext, favoriteSource);
            sectionsPage.AddChangedHandler(OnSectionsChanged);
            // Bus messages keep the sections page and parameter list in step with changes made
            // elsewhere.
            eventBus.Subscribe(OnMessageReceived);
            return sectionsPage.CreateControl();
        }

        private void OnMessageReceived(object sender, MessageEventArgs e)
        {
            // With a null e every pattern check fails and nothing is refreshed. Message is read
            // again for each check.
            if (e?.Message() is ItemSelectedEvent || e?.Message() is ItemValuesEvent)
                sectionsPage?.Apply();

            if (e?.Message() is RefreshMessage)
                parameterList?.RefreshRows(favorites.Entries);
        }

        /// <summary>
        /// Only the first selected row is read; -1 means all segments are selected.
        /// </summary>
        private void OnRowSelectionChanged(object sender, EventArgs e)
        {
            // Assumes SelectedRows holds at least one item. Example with 4 entries: row 2 gives
            // index 2 and false for all, first and last, while row -1 gives index -1 and all
            // selected. A single entry at row 0 is both first and last.
            var selectedIndex = parameterList.SelectedRows[0];
            var isAllSelected = selectedIndex == -1;
            var isFirst = !isAllSelected && selectedIndex == 0;
            // With 4 entries, index 3 is the last segment and index 0 the first.
            var isLast = !isAllSelected && selectedIndex == favorites.Entries.Count() - 1;
            var index = isAllSelected ? -1 : selectedIndex;
            // Stored before the lookup below, because that lookup reads the choice back through
            // selectionState rather than from the locals.
            selectionState.Set(isAllSelected, index);

            // With all selected the panel edits the first entry, whose values are later copied to
            // the rest.
            var entry = selectionState.IsSet()
                ? favorites.Entries.First()
                : favorites.Entries.ElementAt(selectionState.Value());
            parametersPage.SetSegment(entry);
            // First and last flags are always false when all segments are selected.
            parametersPage.ShowDimensionRows(selectionState.IsSet(), isFirst, isLast);
        }

        /// <summary>
        /// Messages go out after copying, so listeners see every segment with the first entry's values.
        /// </summary>
        private void OnParametersPageChanged(object sender, EventArgs e)
        {
            // When a single segment is chosen nothing is copied, but both messages still go out.
            if (selectionState.IsSet())
            {
                var first = favorites.Entries.First();
                // With all selected, every other segment takes the first entry's values.
                foreach (var entry in favorites.Entries.Skip(1))
                    entry.CopyFrom(first);
            }

            // OnMessageReceived answers a RefreshMessage by reloading the list rows from
            // favorites.Entries.
            eventBus.Publish(this, new RefreshMessage());
            eventBus.Publish(this, new RecalcEvent());
        }

        /// <summary>
        /// The four typed change handlers differ only in their source. Each raises changed again
        /// with the same arguments and this panel as sender.
        /// </summary>
        private void OnStepPageChanged(object sender, ChangeEventArgs e)
        {
            changed?.Invoke(this, e);
        }

        private void OnPayloadReceived(object sender, PayloadEventArgs e)
        {
            // Payload notices use their own event, kept apart from changed.
            payloadReceived?.Invoke(this, e);
        }

        private void OnFavoritePanelChanged(object sender, ChangeEventArgs e)
        {
            changed?.Invoke(this, e);
        }

        private void OnParametersChanged(object sender, ChangeEventArgs e)
        {
            changed?.Invoke(this, e);
        }

        private void OnSectionsChanged(object sender, ChangeEventArgs e)
        {
            changed?.Invoke(this, e);
        }
    }
}
