using System;
using System.Collections.Generic;
using System.Drawing;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// A row of tiles of which one is chosen, one tile a value of T (written for the build from its callers in 036 and
    /// 013): each tile is a toggle button; choosing one (by the user or by Select) unchecks the others and raises
    /// ValueChanged with the chosen value once.
    /// </summary>
    public class KindSelector<T>
    {
        private readonly GridControl grid = new GridControl();

        private readonly List<(T Value, ToggleControl Tile)> tiles = new List<(T, ToggleControl)>();

        private readonly Dictionary<T, Bitmap> images = new Dictionary<T, Bitmap>();

        private bool selecting;

        /// <summary>Tiles show their captions when asked to; the width and height of a tile are optional.</summary>
        public KindSelector(bool showCaptions, double? tileWidth = null, double? tileHeight = null)
        {
            ShowCaptions = showCaptions;
            TileWidth = tileWidth;
            TileHeight = tileHeight;
        }

        public bool ShowCaptions { get; }

        public double? TileWidth { get; }

        public double? TileHeight { get; }

        /// <summary>The control that holds the tiles.</summary>
        public GridControl Control => grid;

        /// <summary>Raised with the chosen value.</summary>
        public event EventHandler<object> ValueChanged;

        /// <summary>The chosen value; the default of T while none is chosen.</summary>
        public T SelectedValue { get; private set; }

        /// <summary>One tile an item, in the items' order; a picture item's tile shows it.</summary>
        public void SetItems(IEnumerable<ContentItem> items)
        {
            tiles.Clear();
            images.Clear();
            var list = new List<ContentItem>(items);
            grid.SetDimensions(1, list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                var value = (T)list[i].Type;
                var tile = new ToggleControl(value.ToString(), list[i].Content as string, ToggleControlType.Button) { HintText = list[i].ToolTip };
                if (list[i].Content is Bitmap bitmap)
                    images[value] = bitmap;
                tile.CheckedChanged += (sender, e) => OnTileChanged(value, e.Arg);
                tiles.Add((value, tile));
                grid.SetControl(0, i, tile);
            }
        }

        /// <summary>Chooses the value's tile; a value without a tile unchecks all.</summary>
        public void Select(T value)
        {
            selecting = true;
            try
            {
                foreach (var (tileValue, tile) in tiles)
                    tile.CheckState = Equals(tileValue, value) ? CheckState.Checked : CheckState.Unchecked;
            }
            finally
            {
                selecting = false;
            }
            SelectedValue = value;
            ValueChanged?.Invoke(this, value);
        }

        /// <summary>The picture the value's tile shows.</summary>
        public void SetImage(object value, Bitmap image) => images[(T)value] = image;

        private void OnTileChanged(T value, CheckState state)
        {
            if (selecting)
                return;
            if (state == CheckState.Checked)
                Select(value);
        }
    }
}
