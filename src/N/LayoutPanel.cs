using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace N
{
    /// <summary>
    /// The fill command's layout panel: the frame sources (profile, path,
    /// loop) as a choice, the picked frame object, and a button that asks for the frame's geometry to be read again.
    /// The command puts the picked frame in by its source: ShowProfile a profile, ShowPath a path, ShowLoop a loop.
    /// </summary>
    public class LayoutPanel : ILayoutControl
    {
        private readonly GridControl grid = new GridControl();
        private readonly SelectControl sources = new SelectControl();
        private readonly ObjectSelectControl frame = new ObjectSelectControl();
        private readonly ButtonControl update = new ButtonControl();
        private EventHandler<m.PickModeArgs> pickModeChanged;
        private EventHandler<a.GeometryChangedArgs> geometryChanged;
        private bool isUpdatingUi;

        public LayoutPanel()
        {
            foreach (LayoutItem item in Enum.GetValues(typeof(LayoutItem)))
                sources.Items.Add(new SelectControlItem(item.ToString(), item.ToString()) { Tag = item });
            grid.SetDimensions(3, 1);
            grid.SetControl(0, 0, sources);
            grid.SetControl(1, 0, frame);
            grid.SetControl(2, 0, update);
            sources.SelectedItemChanged += (sender, args) =>
            {
                if (!isUpdatingUi && sources.SelectedItem?.Tag is LayoutItem item)
                    pickModeChanged?.Invoke(this, new m.PickModeArgs(item));
            };
            update.Clicked += (sender, args) => geometryChanged?.Invoke(this, new a.GeometryChangedArgs());
        }

        void ILayoutControl.AddPickModeChanged(EventHandler<m.PickModeArgs> handler) => pickModeChanged += handler;

        void ILayoutControl.AddGeometryChanged(EventHandler<a.GeometryChangedArgs> handler) => geometryChanged += handler;

        BaseControl ILayoutControl.GetControl() => grid;

        void ILayoutControl.SetSource(LayoutItem item)
        {
            isUpdatingUi = true;
            sources.SelectedIndex = (int)item;
            isUpdatingUi = false;
        }

        public void ShowProfile(ModelObject item) => Show(item, LayoutItem.Profile);

        public void ShowPath(ModelObject item) => Show(item, LayoutItem.Path);

        public void ShowLoop(ModelObject item) => Show(item, LayoutItem.Loop);

        private void Show(ModelObject item, LayoutItem source)
        {
            frame.SetSingleObject(item);
            ((ILayoutControl)this).SetSource(source);
        }
    }
}
