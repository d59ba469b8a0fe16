/*
 * Edits two numbers and one on/off flag held by a favorite collection, shown as a framed three-row
 * form. The constructor builds the rows, which also creates the input fields, and then Refresh
 * copies the collection's current values into them. Each change handler updates the collection and
 * copies it into the favorite item being edited. It then announces the change through this panel's
 * events and the shared event bus.
 */
using L;
using StringTable = StairsFavorites.Resources.StringTable;
using EventBus = A.EventBus;
namespace App.Bindings {
	internal class StairDimensionsPanel {
		private readonly TFlex.Dialogs.BaseControl rootControl;

		public event System.EventHandler ValueChanged;
		public event System.EventHandler SecondValueChanged;
		private readonly L.FavoriteCollection source2;
		private readonly A.EventBus context2;

		private readonly d.FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> favoriteStore2;
		private a.NumericParameterControl widthInput;

		private a.NumericParameterControl heightInput;
		private a.CheckParameterControl flagInput;

		/// <summary>
		/// Set only while Refresh writes into the controls. Every change handler returns early
		/// while it is true, so a refresh never saves to the favorite or publishes bus messages.
		/// </summary>
		private bool suppressEvents2;

		public StairDimensionsPanel(L.FavoriteCollection collection, A.EventBus eventBus, d.FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> store) {
			source2 = collection;
			context2 = eventBus;
			favoriteStore2 = store;
			rootControl = BuildFrame();
		}

		public TFlex.Dialogs.BaseControl Root => rootControl;

		public void Refresh() {
			suppressEvents2 = true;
			widthInput.A(source2.J());
			heightInput.A(source2.j());
			flagInput.A(source2.K());
			suppressEvents2 = false;
		}

		private TFlex.Dialogs.BaseControl BuildFrame() {
			TFlex.Dialogs.FrameControl frame = new TFlex.Dialogs.FrameControl() {
				Orientation = TFlex.Dialogs.GroupControlOrientation.Vertical,
				HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Left,
				HeaderText = Labels.Text38(),
				AutoAddLabelColon = true
			};
			a.FormTable table = new a.FormTable(
				new a.DefaultLayout(),
				LayoutConstants.bhi,
				3,
				LayoutConstants.bhh
			);
			table.A(
				CreateWidthRow(),
				CreateHeightRow(),
				CreateFlagRow()
			);
			frame.Children.Add(table.A());
			// Refresh needs all three input fields, and only the Create…Row calls above assign
			// them, so it must come after the table is filled.
			Refresh();
			return frame;
		}

		private A.IFormRow CreateWidthRow() {
			a.ControlLabel label = new a.ControlLabel(Labels.Text149());
			a.ControlLabel hintLabel = new a.ControlLabel(Labels.Text151());

			widthInput = new a.NumericParameterControl(
				source2.J(),
				null,
				StringTable.Text225()
			);
			widthInput.A(1);
			
			widthInput.A(OnWidthChanged);

			return new a.FormRow(label, hintLabel, widthInput);
		}

		private void OnWidthChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e) {
			if (suppressEvents2) {
				return;
			}

			a.Formatter.A(source2.J(), widthInput.g());
			source2.C(source2.J());
			// The store is updated before ValueChanged and the RefreshMessage go out, so anything
			// reacting to them finds the favorite already holding the new value.
			SaveToFavorite(source2);
			ValueChanged?.Invoke(this, System.EventArgs.Empty);
			context2.A(this, new k.RefreshMessage());
		}

		private A.IFormRow CreateHeightRow() {
			a.ControlLabel label = new a.ControlLabel(Labels.Text153());
			a.ControlLabel hintLabel = new a.ControlLabel(Labels.Text154());

			heightInput = new a.NumericParameterControl(
				source2.j(),
				null,
				StringTable.Text226()
			);
			
			heightInput.A(OnHeightChanged);

			return new a.FormRow(label, hintLabel, heightInput);
		}

		private void OnHeightChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e) {
			if (suppressEvents2) {
				return;
			}

			a.Formatter.A(
				source2.j(),
				((a.IParameterInput)heightInput).A() as TFlex.Dialogs.NumericInputControl
			);
			SaveToFavorite(source2);
			// Height edits raise SecondValueChanged, never ValueChanged, so subscribers can tell
			// the two numeric fields apart.
			SecondValueChanged?.Invoke(this, System.EventArgs.Empty);
			context2.A(this, new k.RefreshMessage());
		}

		private A.IFormRow CreateFlagRow() {
			a.ControlLabel label = new a.ControlLabel(Labels.Text4());
			a.ControlLabel hintLabel = new a.ControlLabel(Labels.Text5());

			flagInput = new a.CheckParameterControl(string.Empty, source2.K());
			flagInput.A(OnFlagChanged);

			return new a.FormRow(label, hintLabel, flagInput);
		}

		private void OnFlagChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) {
			if (suppressEvents2) {
				return;
			}

			// Only CheckState.Checked stores true; any other state, including an indeterminate
			// one, stores false.
			source2.b(e.Arg == TFlex.Dialogs.CheckState.Checked);
			SaveToFavorite(source2);
			// Unlike the numeric handlers, this raises no panel event; the new flag value, read
			// back from the collection, travels only in the bus message.
			context2.A(this, new k.FlagChangedMessage(source2.K()));
		}

		private void SaveToFavorite(L.FavoriteCollection collection) {
			// Saves only when the store's current selection resolves to a favorite item with the
			// straight-stairs payload. If either lookup yields null or another item type, the edit
			// stays in the collection alone.
			if ( favoriteStore2.b()?.b() is WELBETOR.RalreRio.Favorites.Domain.FavoriteItem<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> item) {
				item.Payload.A(collection);
				favoriteStore2?.A(item);
			}
		}
	}
}
