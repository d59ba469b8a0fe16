using System;
using System.Collections.Generic;
using TFlex.Dialogs;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The panel of the beams' own options (in the editor): the choice of the
    /// catalogue profile (023's repository from the container) of the section; the user's choice raises the favourite
    /// item's change with the profile and its name, then Changed; one loaded from the code raises nothing.
    /// </summary>
    internal class IndividualPresenter
    {
        private readonly SelectControl selector = new SelectControl();

        private readonly GridControl grid = new GridControl(string.Empty, 1, 1);

        private readonly ItemData data;

        private bool isUpdating;

        private EventHandler<FavoriteItemArgs> favoriteItemChanged;

        private EventHandler changed;

        public IndividualPresenter(Bootstrap.IResolver context, ItemData data)
        {
            this.data = data;
            IEnumerable<Status.SteelSection> profiles = context.Resolve<Profiles.IRecordRepository>().Find();
            foreach (Status.SteelSection profile in profiles)
                selector.Items.Add(new SelectControlItem(profile.Guid.ToString(), profile.Description?.Name) { Tag = profile });
            selector.SelectedItemChanged += OnSelectedItemChanged;
            grid.SetControl(0, 0, selector);
            if (data != null)
                LoadItem(data, data.GetName());
        }

        public GridControl GetGrid() => grid;

        public void AddFavoriteItemChanged(EventHandler<FavoriteItemArgs> handler) => favoriteItemChanged += handler;

        public void AddChanged(EventHandler handler) => changed += handler;

        /// <summary>Shows the section's profile (found by its GUID).</summary>
        public void LoadItem(ItemData item, string name)
        {
            isUpdating = true;
            for (int index = 0; index < selector.Items.Count; index++)
                if (item?.Profile != null && ((Status.SteelSection)selector.Items[index].Tag).Guid == item.Profile.Guid)
                    selector.SelectedIndex = index;
            isUpdating = false;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isUpdating || !(selector.SelectedItem?.Tag is Status.SteelSection profile))
                return;
            favoriteItemChanged?.Invoke(this, new FavoriteItemArgs(profile, profile.Description?.Name));
            changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
