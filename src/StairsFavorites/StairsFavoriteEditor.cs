/*
 * A tab that stacks a selection tracker, the type editor, the dimensions editor, the
 * straight-stairs editor, the left and right options editors, and a favorite editor in a
 * single-column grid. Every sub-editor shares one EventBus and starts on the first entry of
 * _favorites.N(). A selection change in the tracker swaps the current favorite and passes it to
 * the sub-editors, and Refresh re-applies every editor. Change events from the dimensions,
 * straight-stairs and options editors are forwarded to this tab's own subscribers. A
 * RefreshMessage on the bus may copy the current favorite onto all the others and then refills the
 * tracker.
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
	internal class StairsFavoriteEditor : FavoriteTabBase
	{
		private const int RowCount = 7;
		private const int ColumnCount = 1;
		private const int Column = 0;

		/// <summary>
		/// Receives the change events forwarded from the sub-editors, raised with this tab as
		/// sender.
		/// </summary>
		private EventHandler<ChangeEventArgs> _changed;
		private readonly FavoriteCollection _favorites;
		private FavoriteEntry _favorite;
		private readonly EventBus _eventBus;
		private readonly SelectionState _selectionState;
		private readonly ChoiceProvider _choiceProvider;
		private readonly GridControl _grid;
		private FavoriteTypeEditor _typeEditor;
		private readonly ServiceLocator _serviceLocator;
		private readonly IDictionary<string, string> _extension;
		private readonly IDictionary<string, string> _extension2;
		private readonly FavoriteContext _favoriteContext;
		private SelectionTracker _selectionTracker;
		private StairsFavoriteDimensionsEditor _dimensionsEditor;
		private StraightStairsEditor _straightStairsEditor;
		private StraightStairsFavoriteEditor _favoriteEditor;
		private StairsFavoriteOptionsEditor _leftOptionsEditor;
		private StairsFavoriteOptionsEditor _rightOptionsEditor;

		public override void AddChangedHandler(EventHandler<ChangeEventArgs> handler) => _changed += handler;

		public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler) => _changed -= handler;

		public override void Refresh()
		{
			_typeEditor?.Apply();
			_dimensionsEditor?.Apply();
			_straightStairsEditor?.Apply();
			_leftOptionsEditor?.Apply();
			_rightOptionsEditor?.Apply();
			_favoriteEditor?.Apply();
		}

		public StairsFavoriteEditor(
			FavoriteCollection favorites,
			EventBus eventBus,
			SelectionState selectionState,
			ChoiceProvider choiceProvider,
			ServiceLocator serviceLocator,
			IDictionary<string, string> extension,
			IDictionary<string, string> extension2,
			FavoriteEditorContext<StraightStairsFavoriteItemPayload> itemPayload) : base(itemPayload)
		{
			_serviceLocator = serviceLocator;
			_extension = extension;
			_extension2 = extension2;
			_favorites = favorites;
			// First() requires the collection to contain at least one favorite when the tab is
			// constructed.
			_favorite = favorites.N().First();
			_eventBus = eventBus;
			_selectionState = selectionState;
			_choiceProvider = choiceProvider;
			// Resolved once and handed to the type editor, which passes the favorite to it after
			// every choice change.
			_favoriteContext = serviceLocator.A<FavoriteContext>();

			_grid = new GridControl();
			_grid.SetDimensions(RowCount, ColumnCount);

			Control = _grid;
			Control.Label = Labels.bG();

			// Builds all sub-editors before subscribing, so OnEventBusMessage finds
			// _selectionTracker already assigned.
			CreateView();

			_eventBus.A(new EventHandler<MessageEventArgs>(OnEventBusMessage));
		}

		private void CreateView()
		{
			CreateSelectionTracker();

			var typePage = CreateTypePage();
			var dimensionsPage = CreateDimensionsPage();
			var straightStairsPage = CreateStraightStairsPage();
			var favoritePage = CreateFavoriteEditorPage();
			// The pages are created in this order, but the options page is placed in row 4, above
			// the favorite editor in row 5.
			var optionsPage = CreateOptionsPage();

			_grid.SetControl(0, Column, _selectionTracker.Control);
			_grid.SetControl(1, Column, typePage);
			_grid.SetControl(2, Column, dimensionsPage);
			_grid.SetControl(3, Column, straightStairsPage);
			_grid.SetControl(4, Column, optionsPage);
			_grid.SetControl(5, Column, favoritePage);
		}

		private void CreateSelectionTracker()
		{
			_selectionTracker = new SelectionTracker(_favorites.N());
			_selectionTracker.AddSelectionChanged(new EventHandler<ItemStateEventArgs>(OnSelectionChanged));
		}

		private BaseControl CreateTypePage()
		{
			// The type editor is not wired to OnDimensionsChanged-style forwarding; its changes
			// reach this tab only as bus messages.
			_typeEditor = new FavoriteTypeEditor(_choiceProvider, _eventBus, _favorite, _favoriteContext, favoriteSource);

			return _typeEditor.CreateControl();
		}

		private BaseControl CreateDimensionsPage()
		{
			_dimensionsEditor = new StairsFavoriteDimensionsEditor(_favorite, _serviceLocator, _eventBus, favoriteSource);
			_dimensionsEditor.AddChangedHandler(OnDimensionsChanged);

			return _dimensionsEditor.CreateControl();
		}

		private BaseControl CreateStraightStairsPage()
		{
			_straightStairsEditor = new StraightStairsEditor(_favorite, _eventBus, favoriteSource);
			_straightStairsEditor.AddChangedHandler(OnStraightStairsChanged);

			return _straightStairsEditor.CreateControl();
		}

		private BaseControl CreateFavoriteEditorPage()
		{
			// Receives _favorite.y() from the favorite current at construction time.
			var editor = new StraightStairsFavoriteEditor(_favorites, _favorite.y(), _eventBus, favoriteSource);

			// Only the first of the five toggles is shown, together with the frame.
			editor.FirstToggleVisible = true;
			editor.SecondToggleVisible = false;
			editor.ThirdToggleVisible = false;
			editor.FourthToggleVisible = false;
			editor.FifthToggleVisible = false;
			editor.FrameVisible = true;

			_favoriteEditor = editor;

			return _favoriteEditor.CreateControl();
		}

		private BaseControl CreateOptionsPage()
		{
			var control = new FrameControl
			{
				Orientation = GroupControlOrientation.Vertical,
				HorizontalAlignment = HorizontalAlignment.Left,
				HeaderText = Labels.bg(),
				AutoAddLabelColon = true
			};

			var leftPage = CreateOptionsEditor(FavoriteSide.Left, Labels.aI(), out _leftOptionsEditor);
			// Both sides share the same dictionaries, bus and source; they differ only in the side
			// value and the label.
			var rightPage = CreateOptionsEditor(FavoriteSide.Right, Labels.Ba(), out _rightOptionsEditor);

			control.Children.Add(leftPage);
			control.Children.Add(rightPage);

			return control;
		}

		private BaseControl CreateOptionsEditor(FavoriteSide side, string label, out StairsFavoriteOptionsEditor editor)
		{
			editor = new StairsFavoriteOptionsEditor(_favorite, side, _extension, _extension2, _eventBus, favoriteSource, label);
			editor.AddChangedHandler(OnOptionsChanged);

			return editor.CreateControl();
		}

		private void OnSelectionChanged(object sender, ItemStateEventArgs e)
		{
			// Updates the shared selection state first, because the favorite chosen below is read
			// from it.
			_selectionState.Set(e.Enabled(), e.Index());

			// When IsSet() is true, the first favorite becomes current; otherwise Value() indexes
			// the list, so Value() == 2 picks the third entry, and an index past the end throws.
			_favorite = _selectionState.IsSet()
				? _favorites.N().First()
				: _favorites.N().ToList()[_selectionState.Value()];

			_typeEditor?.SetFavorite(_favorite);
			_dimensionsEditor?.SetModel(_favorite);
			_straightStairsEditor?.SetFavorite(_favorite);
			_leftOptionsEditor?.SetModel(_favorite);
			_rightOptionsEditor?.SetModel(_favorite);
		}

		private void CopySelectedToOthers()
		{
			foreach (var favorite in _favorites.N())
			{
				// The current favorite is skipped by reference, and A is called on every other
				// entry with the current one.
				if (!ReferenceEquals(favorite, _favorite))
					favorite.A(_favorite);
			}
		}

		private void OnEventBusMessage(object sender, MessageEventArgs e)
		{
			if (e?.A() is RefreshMessage)
			{
				// Copying happens only under the same IsSet() condition under which
				// OnSelectionChanged makes the first favorite current.
				if (_selectionState.IsSet())
					CopySelectedToOthers();

				// The whole collection is passed to AppendItems after every RefreshMessage,
				// whether or not anything was copied.
				_selectionTracker?.AppendItems(_favorites.N());
			}
		}

		public void SetFavorites(IEnumerable<FavoriteEntry> favorites)
		{
			// Only the tracker is fed; the current favorite and the sub-editors keep their entry.
			_selectionTracker?.AppendItems(favorites);
		}

		private void OnDimensionsChanged(object sender, ChangeEventArgs e)
		{
			// Re-raises the sub-editor's arguments unchanged, with this tab as sender.
			_changed?.Invoke(this, e);
		}

		private void OnStraightStairsChanged(object sender, ChangeEventArgs e)
		{
			_changed?.Invoke(this, e);
		}

		private void OnOptionsChanged(object sender, ChangeEventArgs e)
		{
			_changed?.Invoke(this, e);
		}
	}
}
