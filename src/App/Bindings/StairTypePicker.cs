/*
 * Offers one picture button per stair kind and keeps the button matching the collection's current
 * kind outlined in a highlight color. Each button is a rounded border around an image whose Tag
 * holds its kind. A click reads that Tag, writes the kind into the collection and re-outlines
 * every button. It then saves the collection into the favorite being edited and publishes two bus
 * messages. The buttons must be built before the strip that lays them out, and they read the
 * collection as soon as they exist.
 */
using L;
using StringTable = StairsFavorites.Resources.StringTable;
using EventBus = A.EventBus;
using StairKind = App.Utilities.Step;
namespace App.Bindings {
	internal class StairTypePicker {
		private readonly TFlex.Dialogs.GridControl grid;
		private readonly L.FavoriteCollection source;

		private readonly d.FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> favoriteStore;
		private System.Windows.Controls.Border[] buttons;

		/// <summary>
		/// selectedColor outlines the button for the current kind, and normalColor outlines every
		/// other one.
		/// </summary>
		private readonly System.Windows.Media.Color selectedColor;
		private readonly System.Windows.Media.Color normalColor;

		private readonly A.EventBus context;

		public TFlex.Dialogs.BaseControl Root => grid;

		public bool IsVisible {
			get => grid.IsVisible;
			set => grid.IsVisible = value;
		}

		public void Refresh() => UpdateSelection();

		public StairTypePicker(L.FavoriteCollection collection, A.EventBus eventBus, d.FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> store) {
			source = collection;
			context = eventBus;
			favoriteStore = store;
			selectedColor = System.Windows.Media.Color.FromArgb(
				255,
				34,
				128,
				204
			);
			normalColor = System.Windows.Media.Color.FromArgb(
				255,
				103,
				103,
				103
			);
			// The buttons array must exist before CreateButtonStrip runs, since the strip iterates
			// it. CreateButtons also sets the first highlight, which reads the collection assigned
			// above.
			CreateButtons();
			grid = new TFlex.Dialogs.GridControl(
				StringTable.Text227(),
				1,
				1
			);

			TFlex.Dialogs.NativeControl strip = CreateButtonStrip();
			grid.SetControl(
				0,
				0,
				strip
			);
		}

		private TFlex.Dialogs.NativeControl CreateButtonStrip() {
			const int topMargin = 8;
			System.Windows.Controls.StackPanel panel = new System.Windows.Controls.StackPanel() {
				Orientation = System.Windows.Controls.Orientation.Horizontal,
				Margin = new System.Windows.Thickness(
					0,
					topMargin,
					0,
					0
				)
			};
			
			for (int index = 0; index < buttons.Length; index++) {
				System.Windows.Controls.Border button = buttons[index];
				// The gap after each button is a quarter of its image's rendered width. The last
				// button gets none, so the strip ends without trailing space.
				double spacing = (button.Child as System.Windows.Controls.Image).ActualWidth * 0.25;

				if (index == buttons.Length - 1) {
					spacing = 0;
				}
				
				button.Margin = new System.Windows.Thickness(0, 0, spacing, 0);
				panel.Children.Add(button);
			}

			return new TFlex.Dialogs.NativeControl(
				StringTable.Text228(),
				new TFlex.Dialogs.WPFWindow(
					panel
				)
			);
		}

		private void CreateButtons() {
			buttons = new[] {
				CreateButton(
					Labels.Text52(),
					Labels.Text51(),
					StairKind.Variant4
				),
				CreateButton(
					Labels.Text50(),
					Labels.Text49(),
					StairKind.Variant6
				),
				CreateButton(
					Labels.Text48(),
					Labels.Text47(),
					StairKind.Variant3
				)
			};
			UpdateSelection();
		}

		private System.Windows.Controls.Border CreateButton(
			string toolTip,
			System.Drawing.Bitmap bitmap,
			StairKind kind
		) {
			// The image box is 1.5 times the bitmap width on both sides, e.g. a 32-pixel bitmap
			// gets a 48×48 box. Stretch.None keeps the picture at its source size, centered in
			// that box.
			double size = bitmap.Width * 1.5;
			System.Windows.Controls.Image image = new System.Windows.Controls.Image {
				Source = c.IconProvider.A(bitmap),
				RenderSize = new System.Windows.Size(
					bitmap.Width,
					bitmap.Height
				),
				Width = size,
				Height = size,
				MaxHeight = size,
				MinHeight = size,
				MaxWidth = size,
				MinWidth = size,
				Stretch = System.Windows.Media.Stretch.None,
				HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
				VerticalAlignment = System.Windows.VerticalAlignment.Center,
				Tag = kind,
				ToolTip = toolTip
			};
			System.Windows.Media.SolidColorBrush background = new System.Windows.Media.SolidColorBrush(
				System.Windows.Media.Colors.White
			);
			System.Windows.Thickness borderThickness = new System.Windows.Thickness(2.0);
			System.Windows.Controls.Border border = new System.Windows.Controls.Border {
				CornerRadius = new System.Windows.CornerRadius(4),
				BorderBrush = new System.Windows.Media.SolidColorBrush(
					normalColor
				),
				BorderThickness = borderThickness,
				Background = background,
				Child = image
			};
			border.MouseLeftButtonUp += OnButtonClicked;
			return border;
		}

		private void OnButtonClicked(object sender, System.Windows.RoutedEventArgs e) {
			if ( sender is System.Windows.Controls.Border border
				&& border.Child is System.Windows.Controls.Image image
				&& image.Tag is StairKind kind
			) {
				// The kind written here drives both the highlight and the saved favorite, so it
				// goes in before either is updated.
				source.A(kind);
				UpdateSelection();
				SaveToFavorite(source);

				// RefreshMessage is published before StairKindChangedMessage, so bus listeners get
				// the general refresh first.
				context.A(
					this,
					new k.RefreshMessage()
				);
				context.A(
					this,
					new k.StairKindChangedMessage()
				);
			}
			
			// The event is marked handled whether or not the sender matched, so the mouse-up does
			// not bubble on to parent elements.
			e.Handled = true;
		}

		private void UpdateSelection() {
			// Every button is repainted with a new brush on each call. If the collection's kind
			// matches no button's Tag, all of them end up in the normal color.
			foreach (System.Windows.Controls.Border button in buttons) {
				if ( button.Child is System.Windows.Controls.Image image
					&& image.Tag is StairKind kind
					&& kind == source.i()
				) {
					button.BorderBrush = new System.Windows.Media.SolidColorBrush(
						selectedColor
					);
				} else {
					button.BorderBrush = new System.Windows.Media.SolidColorBrush(
						normalColor
					);
				}
			}
		}

		/// <summary>
		/// Copies the collection into the edited favorite's payload and hands the item back to the
		/// store. Nothing happens when no straight-stairs favorite item is selected.
		/// </summary>
		private void SaveToFavorite(L.FavoriteCollection collection) {
			if ( favoriteStore.b()?.b() is WELBETOR.RalreRio.Favorites.Domain.FavoriteItem<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> item) {
				item.Payload.A(collection);
				favoriteStore?.A(item);
			}
		}
	}
}
