/*
 * Builds the straight-stairs settings window as one nine-row grid. From top to bottom it holds a
 * basic/advanced selector, three image buttons, a stair-kind picker, a hint line, the dimensions
 * panel and a stairs panel. The level stored on the collection's first entry decides which buttons
 * show and whether the picker shows. The selector is locked to basic when
 * a.Formatter.GetWholeNumber of the collection's J value exceeds 1. Child panels edit the shared
 * collection themselves, while the dialog re-raises their events and button clicks as its own and
 * reloads when the bus announces a reload or a newly selected favorite.
 */
using L;
using System.Linq;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using EventBus = A.EventBus;

namespace App.Bindings {
	internal class StraightStairsDialog {
		public event System.EventHandler<StairsFavorites.EmptyEventArgs> EdgeTypeChanged;
		public event System.EventHandler<StairsFavorites.EmptyEventArgs> ChannelTypeChanged;
		
		public event System.EventHandler<StairsFavorites.EmptyEventArgs> ProfileChanged;
		public event System.EventHandler Committed;
		public event System.EventHandler Closed;

		public event System.EventHandler Cancelled;
		public event System.EventHandler Applied;

		private readonly TFlex.Dialogs.ControlsWindowForm form;
		private ImageButtonPanel primaryButton;

		private ImageButtonPanel secondaryButton;
		private ImageButtonPanel tertiaryButton;

		private StairTypePicker typePicker;
		private StraightStairsPanel stairsPanel;

		/// <summary>
		/// Mirrors the entry's stored level. It stays Basic until Refresh reads the entry, and the
		/// hint built during construction relies on that default.
		/// </summary>
		private L.AccessLevel level = L.AccessLevel.Basic;
		private readonly L.FavoriteCollection source;
		private readonly FavoriteEntry entry;
		private readonly A.EventBus context;

		private readonly d.FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> favoriteStore;
		/// <summary>
		/// True while Refresh or ReloadLevel push state into the controls. ValueSelected ignores
		/// the selection changes this causes, so setting SelectedIndex never writes back to the
		/// entry, and OnMessage drops any bus message arriving meanwhile.
		/// </summary>
		private bool suppressEvents;
		
		private System.Windows.Controls.TextBlock hintText;
		private TFlex.Dialogs.SelectControl levelSelector;
		private StairDimensionsPanel dimensionsPanel;

		public StraightStairsDialog(L.FavoriteCollection collection, A.EventBus eventBus, d.FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> store) {
			source = collection;
			// First() throws InvalidOperationException when the collection has no entries, so the
			// dialog cannot be built for an empty collection.
			entry = collection.N().First();
			context = eventBus;
			favoriteStore = store;
			form = new TFlex.Dialogs.ControlsWindowForm() { Caption = Labels.Text19() };
			// Rows: 0 level selector, 1 to 3 the three image buttons, 4 separator, 5 kind picker,
			// 6 hint, 7 dimensions panel, 8 stairs panel.
			TFlex.Dialogs.GridControl grid = new TFlex.Dialogs.GridControl(
				StringTable.Text223(),
				9,
				1
			);
			levelSelector = CreateLevelSelector();
			grid.SetControl(0, 0, levelSelector);
			AddPrimaryButton(grid);
			AddSecondaryButton(grid);
			AddTertiaryButton(grid);
			AddTypePicker(grid);
			TFlex.Dialogs.SeparatorControl separator = new TFlex.Dialogs.SeparatorControl();
			grid.SetControl(4, 0, separator);
			AddHint(grid);
			AddDimensions(grid);
			AddStairsPanel(grid);
			form.Controls.Add(grid);
			// Subscribing and the first Refresh come last, because both the message handler and
			// Refresh touch every control created above.
			context.A(OnMessage);
			Refresh();
		}

		public void Refresh() {
			suppressEvents = true;
			// Availability is checked before the level is read, so a lock that forces the entry to
			// Basic is already reflected in the level shown.
			UpdateSelectorAvailability();
			level = entry.aa();
			levelSelector.SelectedIndex = FindSelectedIndex();
			UpdateVisibility();
			UpdateHint();
			typePicker?.Refresh();
			dimensionsPanel?.Refresh();
			stairsPanel?.RefreshControls();
			suppressEvents = false;
		}

		private int FindSelectedIndex() {
			for (int index = 0; index < levelSelector.Items.Count; index++) {
				if ((L.AccessLevel)levelSelector.Items[index].Tag == level) {
					return index;
				}
			}
			
			// Falls back to index 0, the Basic item, when no item's Tag equals the level.
			return 0;
		}

		public TFlex.Dialogs.ControlsWindowForm Form => form;

		private TFlex.Dialogs.SelectControl CreateLevelSelector() {
			TFlex.Dialogs.SelectControl selector = new TFlex.Dialogs.SelectControl();
			TFlex.Dialogs.SelectControlItem basicItem = new TFlex.Dialogs.SelectControlItem() {
				Text = Labels.Text31(),
				Tag = L.AccessLevel.Basic
			};
			selector.Items.Add(basicItem);
			TFlex.Dialogs.SelectControlItem advancedItem = new TFlex.Dialogs.SelectControlItem() {
				Text = Labels.Text33(),
				Tag = L.AccessLevel.Advanced
			};
			selector.Items.Add(advancedItem);
			// The default is selected before the handler is attached, so this initial selection
			// never reaches ValueSelected.
			selector.SelectedItem = basicItem;
			selector.SelectedItemChanged += ValueSelected;
			return selector;
		}
		private void ValueSelected(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e) {
			if (suppressEvents) {
				return;
			}

			if (e?.SelectedItem == null) {
				return;
			}

			L.AccessLevel selected = (L.AccessLevel)e.SelectedItem.Tag;
			// A locked selector stores Basic even when Advanced was picked; e.g. a GetWholeNumber
			// result of 2 turns an Advanced pick into Basic.
			if (IsSelectorLocked()) {
				selected = L.AccessLevel.Basic;
			}
			
			entry.A(selected);
			level = selected;
			UpdateVisibility();
			UpdateHint();
			SaveToFavorite(source);
			e.Handled = true;
		}

		/// <summary>
		/// Basic shows the primary button and the kind picker, and any other level shows the
		/// secondary and tertiary buttons instead, so only one of the two sets is visible at a
		/// time.
		/// </summary>
		private void UpdateVisibility() {
			if (level == L.AccessLevel.Basic) {
				primaryButton.SetVisible(true);
				typePicker.IsVisible = true;
				
				secondaryButton.SetVisible(false);
				tertiaryButton.SetVisible(false);
				return;
			}

			primaryButton.SetVisible(false);
			typePicker.IsVisible = false;
			
			secondaryButton.SetVisible(true);
			tertiaryButton.SetVisible(true);
		}
		private void AddTertiaryButton(TFlex.Dialogs.GridControl grid) {
			tertiaryButton = new ImageButtonPanel(Labels.Text143(), Labels.Text144());
			tertiaryButton.SetVisible(false);
			tertiaryButton.AddClickedHandler(OnTertiaryClicked);
			grid.SetControl(3, 0, tertiaryButton.GetControl());
		}
		private void AddSecondaryButton(TFlex.Dialogs.GridControl grid) {
			secondaryButton = new ImageButtonPanel(Labels.Text126(), Labels.Text127());
			secondaryButton.SetVisible(false);
			secondaryButton.AddClickedHandler(OnSecondaryClicked);
			grid.SetControl(2, 0, secondaryButton.GetControl());
		}
		private void AddPrimaryButton(TFlex.Dialogs.GridControl grid) {
			primaryButton = new ImageButtonPanel(Labels.Text135(), Labels.Text136());
			primaryButton.SetVisible(true);
			primaryButton.AddClickedHandler(OnPrimaryClicked);
			grid.SetControl(1, 0, primaryButton.GetControl());
		}

		private void AddHint(TFlex.Dialogs.GridControl grid) {
			hintText = new System.Windows.Controls.TextBlock {
				Foreground = new System.Windows.Media.SolidColorBrush(
					System.Windows.Media.Color.FromArgb(
						255,
						153,
						153,
						153
					)
				),
				Margin = new System.Windows.Thickness(
					0,
					8,
					0,
					0
				),
				TextWrapping = System.Windows.TextWrapping.Wrap
			};
			
			UpdateHint();
			
			TFlex.Dialogs.NativeControl hintControl = new TFlex.Dialogs.NativeControl(
				StringTable.Text224(),
				new TFlex.Dialogs.WPFWindow(
					hintText
				)
			);
			grid.SetControl(6, 0, hintControl);
		}

		private void AddDimensions(TFlex.Dialogs.GridControl grid) {
			dimensionsPanel = new StairDimensionsPanel(
				source,
				context,
				favoriteStore
			);
			// The dimensions panel's ValueChanged is re-raised as Committed and its
			// SecondValueChanged as Applied.
			dimensionsPanel.ValueChanged += OnDimensionValueChanged;
			dimensionsPanel.SecondValueChanged += OnDimensionSecondValueChanged;
			grid.SetControl(7, 0, dimensionsPanel.Root);
		}
		private void AddStairsPanel(TFlex.Dialogs.GridControl grid) {
			stairsPanel = new StraightStairsPanel(
				source,
				context,
				favoriteStore
			);
			// The stairs panel's changed handler is re-raised as Closed and its checked handler as
			// Cancelled.
			stairsPanel.AddChangedHandler(OnPanelChanged);
			stairsPanel.AddCheckedHandler(OnPanelChecked);
			grid.SetControl(8, 0, stairsPanel.GetPanel());
		}
		private void AddTypePicker(TFlex.Dialogs.GridControl grid) {
			typePicker = new StairTypePicker(
				source,
				context,
				favoriteStore
			);
			typePicker.IsVisible = true;
			grid.SetControl(5, 0, typePicker.Root);
		}

		private void UpdateHint() =>
			hintText.Text = level == L.AccessLevel.Basic
				? Labels.Text30()
				: Labels.Text32();

		private void OnDimensionValueChanged(object sender, System.EventArgs e) => Committed?.Invoke(this, e);
		private void OnPanelChanged(object sender, System.EventArgs e) => Closed?.Invoke(this, e);
		private void OnDimensionSecondValueChanged(object sender, System.EventArgs e) => Applied?.Invoke(this, e);
		private void OnPanelChecked(object sender, System.EventArgs e) => Cancelled?.Invoke(this, e);

		private void OnMessage(object sender, A.MessageEventArgs e) {
			if (suppressEvents) {
				return;
			}

			// A ReloadMessage reloads everything, including the three child panels. A
			// FavoriteSelectedMessage only rereads the level, its visibility and the hint, and
			// other messages are ignored.
			if (e?.A() is k.ReloadMessage) {
				Refresh();
				return;
			}
			
			if (e?.A() is k.FavoriteSelectedMessage) {
				ReloadLevel();
			}
		}

		/// <summary>
		/// Unlike Refresh, this neither rechecks the lock nor refreshes the child panels.
		/// </summary>
		private void ReloadLevel() {
			suppressEvents = true;
			level = entry.aa();
			levelSelector.SelectedIndex = FindSelectedIndex();
			UpdateVisibility();
			UpdateHint();
			suppressEvents = false;
		}

		private void UpdateSelectorAvailability() {
			bool enabled = !IsSelectorLocked();
			levelSelector.IsEnabled = enabled;
			
			// When locked, the entry itself is reset to Basic, not only the selector's display.
			if (!enabled) {
				entry.A(L.AccessLevel.Basic);
			}
		}

		/// <summary>
		/// For example, a whole-number value of 2 locks the selector, while 1, 0 or a negative
		/// value leaves it enabled.
		/// </summary>
		private bool IsSelectorLocked() => a.Formatter.GetWholeNumber(source.J()) > 1;

		public void CommitPending() => stairsPanel?.RefreshNumeric();

		// The names the preset editor subscribes by: the three choice changes (edge type,
		// channel type, profile) under the first three, in the order they are declared, and the four plain events;
		// BuildFrame is the dialog's form.
		public void AddCommitted(System.EventHandler<StairsFavorites.EmptyEventArgs> handler) => EdgeTypeChanged += handler;
		public void AddClosed(System.EventHandler<StairsFavorites.EmptyEventArgs> handler) => ChannelTypeChanged += handler;
		public void AddCancelled(System.EventHandler<StairsFavorites.EmptyEventArgs> handler) => ProfileChanged += handler;
		public void AddCommitted(System.EventHandler handler) => Committed += handler;
		public void AddClosed(System.EventHandler handler) => Closed += handler;
		public void AddCancelled(System.EventHandler handler) => Cancelled += handler;
		public void AddApplied(System.EventHandler handler) => Applied += handler;
		public TFlex.Dialogs.ControlsWindowForm BuildFrame() => Form;

		/// <summary>
		/// Copies the whole collection into the payload of the favorite the store is editing and
		/// hands the item back. It is skipped when the selection is not a straight-stairs favorite
		/// item. Here only level changes call it, since the child panels save their own edits.
		/// </summary>
		private void SaveToFavorite(L.FavoriteCollection collection) {
			if ( favoriteStore.b()?.b() is WELBETOR.RalreRio.Favorites.Domain.FavoriteItem<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> item) {
				item.Payload.A(collection);
				favoriteStore?.A(item);
			}
		}

		/// <summary>
		/// The three button handlers only re-raise the click under the matching choice event, and
		/// the dialog changes no state for them.
		/// </summary>
		private void OnTertiaryClicked(object sender, StairsFavorites.EmptyEventArgs e) {
			ProfileChanged?.Invoke(this, e);
		}
		private void OnSecondaryClicked(object sender, StairsFavorites.EmptyEventArgs e) {
			ChannelTypeChanged?.Invoke(this, e);
		}
		private void OnPrimaryClicked(object sender, StairsFavorites.EmptyEventArgs e) {
			EdgeTypeChanged?.Invoke(this, e);
		}
	}
}
