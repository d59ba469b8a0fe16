/*
 * Shows two combo boxes side by side in a one-row, two-column grid. The option box lists
 * FavoriteOptionCatalog.StepTypeOptions, and the choice box lists the ChoiceProvider's choices
 * plus an extra "none" entry. A user selection writes into the current favorite entry, saves it
 * through SaveToFavorite and posts messages on the shared EventBus, which the sibling editors and
 * the owning tab react to. Apply and SetFavorite go the other way and push the entry's state back
 * into both boxes. _loading is raised during these updates and during bus handling, so the change
 * handlers ignore the selection events that the code itself causes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using a;
using App.Bindings;
using c;
using d;
using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using WELBETOR.RalreRio.Stairs.Favorites;
using k;
using L;
using TFlex.Dialogs;
using GridLength = System.Windows.GridLength;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using static ParameterDialogs.ComboBoxExtensions;
using FavoriteOption = App.Utilities.Mode;

namespace StairsFavorites
{
	internal class FavoriteTypeEditor : FavoriteControlBase
	{
		/// <summary>
		/// Built once in the constructor; CreateControl hands out this same instance on every call.
		/// </summary>
		private readonly BaseControl _control;
		private readonly ChoiceProvider _choiceProvider;
		private readonly EventBus _eventBus;
		private FavoriteEntry _favorite;
		private CustomComboBox _optionComboBox;
		private readonly FavoriteContext _favoriteContext;
		private CustomComboBox _choiceComboBox;
		private EventHandler<ChangeEventArgs> _changed;
		/// <summary>
		/// True while the class sets selections itself; OnOptionChanged and OnChoiceChanged return
		/// at once while it is set.
		/// </summary>
		private bool _loading;

		public override BaseControl CreateControl() => _control;

		public override void AddChangedHandler(EventHandler<ChangeEventArgs> handler) => _changed += handler;

		public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler) => _changed -= handler;

		public FavoriteTypeEditor(
			ChoiceProvider choiceProvider,
			EventBus eventBus,
			FavoriteEntry favorite,
			FavoriteContext favoriteContext,
			FavoriteEditorContext<StraightStairsFavoriteItemPayload> itemPayload) : base(itemPayload)
		{
			_choiceProvider = choiceProvider;
			_eventBus = eventBus;
			_favorite = favorite;
			_favoriteContext = favoriteContext;
			// CreateGrid assigns both combo box fields, and Apply and the bus handler dereference
			// them, so it runs before the bus subscription.
			_control = CreateGrid();
			_eventBus.A(new EventHandler<MessageEventArgs>(OnEventBusMessage));
		}

		public override void Apply()
		{
			_loading = true;

			UpdateOptionSelection();
			UpdateChoiceSelection();

			_loading = false;
		}

		public void SetFavorite(FavoriteEntry favorite)
		{
			_favorite = favorite;
			// Later user edits write into the new entry, because the handlers always read
			// _favorite.
			Apply();
		}

		private GridControl CreateGrid()
		{
			const int row = 1;
			const int col = 2;

			var result = new GridControl();

			result.SetDimensions(row, col);
			// The option box gets 45% of the row width and the choice box the remaining 55%.
			result.WidthRatios[0] = 0.45;
			result.WidthRatios[1] = 0.55;

			var optionControl = CreateOptionComboBox();
			result.SetControl(0, 0, optionControl);

			var choiceControl = CreateChoiceComboBox();
			result.SetControl(0, 1, choiceControl);

			return result;
		}

		private BaseControl CreateOptionComboBox()
		{
			_optionComboBox = new CustomComboBox();

			var items = FavoriteOptionCatalog.StepTypeOptions
				.Select(x => new CustomComboBoxItemContract(x.GetCaption(), x.GetValue()))
				.ToArray();

			var labelWidth = new GridLength(30d);

			// The initial selection is null, so no option shows as selected until Apply runs.
			_optionComboBox.A().A(Labels.bj(), items, (CustomComboBoxItemContract) null, labelWidth);
			_optionComboBox.A().A(new EventHandler(OnOptionChanged));

			return new NativeControl { Window = new WPFWindow(_optionComboBox) };
		}

		private void OnOptionChanged(object sender, EventArgs e)
		{
			if (_loading)
				return;

			// A is first called with None; when the box has no selection or its value is not a
			// FavoriteOption, that is the only call and nothing is saved or broadcast.
			_favorite.A(FavoriteOption.None);

			if (_optionComboBox?.A()?.A()?.Value is FavoriteOption option)
			{
				_favorite.A(option);
				SaveToFavorite(_favorite.ab());

				// StairsFavoriteEditor handles RefreshMessage by copying the current favorite to
				// the others when its selection state is set, and by refilling its tracker.
				_eventBus.A(this, new RefreshMessage());
			}
		}

		private BaseControl CreateChoiceComboBox()
		{
			_choiceComboBox = new CustomComboBox();

			// Each item's value is the ChoiceItem itself, which OnChoiceChanged later reads back.
			var items = _choiceProvider.GetChoices()
				.Select(x => new CustomComboBoxItemContract(x.Name, x))
				.ToList();

			// The none entry is appended after all provider choices and is recognised everywhere
			// by its Name alone.
			var noneChoice = new ChoiceItem { Name = NoneOptionLabels.B() };
			var noneItem = new CustomComboBoxItemContract(noneChoice.Name, noneChoice);
			items.Add(noneItem);

			var labelWidth = new GridLength(40d);
			var selected = FindSelectedChoice(items, noneItem);

			_choiceComboBox.A().A(Labels.bi(), items, selected, labelWidth);
			_choiceComboBox.A().A(new EventHandler(OnChoiceChanged));

			return new NativeControl { Window = new WPFWindow(_choiceComboBox) };
		}

		private CustomComboBoxItemContract FindSelectedChoice(IEnumerable<CustomComboBoxItemContract> items, CustomComboBoxItemContract fallback)
		{
			// The first item whose text equals _favorite.X() wins; when there is no match, for
			// example after "none" was stored, the fallback is returned.
			return items.FirstOrDefault(x => x.Text == _favorite.X()) ?? fallback;
		}

		private void OnChoiceChanged(object sender, EventArgs e)
		{
			if (_loading)
				return;

			// Selections whose value is not a ChoiceItem are ignored entirely.
			if (!(_choiceComboBox?.A()?.A()?.Value is ChoiceItem choice))
				return;

			var isNone = choice.Name == NoneOptionLabels.B();

			if (!isNone)
			{
				// Only a real choice is applied to the entry and has its values broadcast;
				// StraightStairsEditor rebinds its thickness and height inputs from the resulting
				// ItemValuesEvent.
				FavoriteUpdater.ApplyStepElement(_favorite, choice);
				_eventBus.A(this, new ItemValuesEvent(_favorite.J(), _favorite.i(), _favorite.j(), _favorite.g(), _favorite.H()));
			}

			// The name is stored even for none, so FindSelectedChoice re-selects the none entry on
			// the next Apply.
			_favorite.C(choice.Name);
			_favoriteContext.A(_favorite);
			_favorite.ab().o();
			SaveToFavorite(_favorite.ab());

			// The isNone state goes out to listeners, and StraightStairsEditor enables or disables
			// its input rows from it.
			var enabledMessage = new EnabledStateMessage(isNone);
			_eventBus.A(this, enabledMessage);
			_eventBus.A(this, new RefreshMessage());
		}

		private void UpdateOptionSelection()
		{
			var items = _optionComboBox.A().Items.ToArray();
			// When nothing matches _favorite.z(), selected is null and the box shows no option.
			var selected = items.FirstOrDefault(x => x.Value is FavoriteOption option && option == _favorite.z());
			var labelWidth = _optionComboBox.A().LabelWidth;
			var labelText = _optionComboBox.A().LabelText;

			// The same label text, items and width are passed back in, so only the selection
			// changes.
			_optionComboBox.A().A(labelText, items, selected, labelWidth);
		}

		private void UpdateChoiceSelection()
		{
			var items = _choiceComboBox.A().Items.ToArray();
			var noneItem = items.FirstOrDefault(x => x.Text == NoneOptionLabels.B());
			var selected = FindSelectedChoice(items, noneItem);
			var labelWidth = _choiceComboBox.A().LabelWidth;
			var labelText = _choiceComboBox.A().LabelText;

			_choiceComboBox.A().A(labelText, items, selected, labelWidth);
			// The box is disabled whenever _favorite.A() returns true.
			_choiceComboBox.IsEnabled = !_favorite.A();
		}

		private void OnEventBusMessage(object sender, MessageEventArgs e)
		{
			// Kept true across the handling, so the programmatic reselection below does not
			// re-enter OnChoiceChanged.
			_loading = true;
			HandleFlagChanged(e?.A());
			_loading = false;
		}

		private void HandleFlagChanged(IChangeMessage message)
		{
			// Only a FlagChangedMessage whose A() is true resets the choice box; every other
			// message is ignored.
			if (!(message is FlagChangedMessage flagChanged) || !flagChanged.A())
				return;

			var items = _choiceComboBox.A().Items.ToArray();
			var noneIndex = FavoriteIndexLookup.A(items, x => x.Text == NoneOptionLabels.B());
			var noneItem = items.FirstOrDefault(x => x.Text == NoneOptionLabels.B());

			// The none entry is selected both by index and through a(), using the same text match
			// for each.
			_choiceComboBox.A().SelectedIndex = noneIndex;
			_choiceComboBox.A().a(noneItem);
			_choiceComboBox.IsEnabled = !_favorite.A();

			// Sends the inverse of _favorite.A() as the enabled state, matching the box's own
			// IsEnabled.
			_eventBus.A(this, new EnabledStateMessage(!_favorite.A()));
		}
	}
}
