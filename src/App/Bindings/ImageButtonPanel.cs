/*
 * Builds a dialog grid control that hosts a WPF row with an image on the left and a button beside
 * it. Pressing the button raises this panel's own click event. The constructor sizes the outer
 * grid to 1.25 times the image height and wraps the WPF content in a native control. Callers add
 * handlers, read or toggle visibility, and place GetControl() in their dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using c;
using Resources;
using StairsFavorites;
using Bitmap = System.Drawing.Bitmap;
using StringTable = StairsFavorites.Resources.StringTable;

namespace App.Bindings
{
    internal class ImageButtonPanel
    {
        #region Fields

        /// <summary>
        /// Raised from the WPF click handler; it stays null until a handler is added.
        /// </summary>
        private EventHandler<EmptyEventArgs>          _clicked;
        private readonly TFlex.Dialogs.GridControl    _grid;

        #endregion

        #region Constructors

        public ImageButtonPanel(string buttonText, Bitmap image)
        {
            _grid = new TFlex.Dialogs.GridControl(StringTable.Text222(), 1, 1);
            // Setting min and max to the same value fixes the height, leaving a quarter of the
            // image height as spare room: a 32-pixel image gives a 40-unit row.
            _grid.MinHeight = image.Height * 1.25;
            _grid.MaxHeight = image.Height * 1.25;

            // Uses the same factor so the WPF container matches the dialog grid's height.
            Grid content = CreateContent(buttonText, image, 1.25);

            var nativeControl = new TFlex.Dialogs.NativeControl
            {
                Window = new TFlex.Dialogs.WPFWindow(content)
            };

            _grid.SetControl(0, 0, nativeControl);
        }

        #endregion

        public TFlex.Dialogs.BaseControl GetControl() => _grid;

        public void AddClickedHandler(EventHandler<EmptyEventArgs> handler) => _clicked += handler;

        public void RemoveClickedHandler(EventHandler<EmptyEventArgs> handler) => _clicked -= handler;

        public bool GetVisible() => _grid.IsVisible;

        public void SetVisible(bool visible) => _grid.IsVisible = visible;

        #region Private helpers

        private Grid CreateContent(string buttonText, Bitmap image, double heightFactor)
        {
            var container = new Grid
            {
                Height            = image.Height * heightFactor,
                VerticalAlignment = VerticalAlignment.Center,
                ColumnDefinitions = { new ColumnDefinition() },
                RowDefinitions    = { new RowDefinition() }
            };

            Grid row = CreateRow(image, buttonText);
            container.Children.Add(row);

            return container;
        }

        /// <summary>
        /// Two columns: the first is pinned to the image width and the second takes the rest for
        /// the button. The row itself is held to the image height, inside the taller container.
        /// </summary>
        private Grid CreateRow(Bitmap image, string buttonText)
        {
            var grid = new Grid
            {
                MaxHeight         = image.Size.Height,
                MinHeight         = image.Size.Height,
                VerticalAlignment = VerticalAlignment.Center
            };

            var imageColumn = new ColumnDefinition
            {
                MinWidth = image.Size.Width,
                MaxWidth = image.Size.Width
            };
            grid.ColumnDefinitions.Add(imageColumn);

            var buttonColumn = new ColumnDefinition();
            grid.ColumnDefinitions.Add(buttonColumn);

            var row = new RowDefinition();
            grid.RowDefinitions.Add(row);

            // AddImage and AddButton add their child to the same grid instance and return it.
            grid = AddImage(grid, image);
            grid = AddButton(grid, buttonText);

            // Places the row in the container's single cell.
            Grid.SetColumn(grid, 0);
            Grid.SetRow(grid, 0);

            return grid;
        }

        private Grid AddImage(Grid grid, Bitmap image)
        {
            var imageControl = new Image { Source = IconProvider.A(image) };

            Grid.SetRow(imageControl, 0);
            Grid.SetColumn(imageControl, 0);
            grid.Children.Add(imageControl);

            return grid;
        }

        private Grid AddButton(Grid grid, string buttonText)
        {
            // The button has a fixed 20-unit height, is centred vertically, and has 12 units of
            // space on its left, separating it from the image.
            var button = new Button
            {
                Content           = buttonText,
                Height            = 20,
                VerticalAlignment = VerticalAlignment.Center,
                Margin            = new Thickness(12, 0, 0, 0)
            };
            button.Click += OnButtonClick;

            Grid.SetRow(button, 0);
            Grid.SetColumn(button, 1);
            grid.Children.Add(button);

            return grid;
        }

        /// <summary>
        /// Re-raises the WPF click with this panel as the sender, so subscribers never see the WPF
        /// button.
        /// </summary>
        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            _clicked?.Invoke(this, new EmptyEventArgs());
        }

        #endregion
    }
}
