using System;
using System.Collections.Generic;
using j;
using TFlex.Dialogs;

namespace BendedMetalFavorites
{
    /// <summary>
    /// The bent beam's profile panel (in the editor): a choice of the catalogue's
    /// profiles (023's repository from the container) for the beam's model; choosing one gives the model that profile and
    /// raises ProfileChanged with it and the model's fix point; setting one from the code raises nothing. Its button asks
    /// for the profile to be taken from a placed beam (EditProfileRequested).
    /// </summary>
    public class ProfileSelectorPanel
    {
        private readonly SelectControl selector = new SelectControl();

        private readonly GridControl grid = new GridControl(string.Empty, 2, 1);

        private readonly ButtonControl pickButton = new ButtonControl(string.Empty, N.Labels.ProfileCaption());

        private BendModel model;

        private bool isUpdating;

        public ProfileSelectorPanel(Bootstrap.IResolver resolver, BendModel model)
        {
            this.model = model ?? new BendModel();
            selector.Label = N.Labels.ProfileCaption();
            IEnumerable<Status.SteelSection> profiles = resolver.Resolve<Profiles.IRecordRepository>().Find();
            foreach (Status.SteelSection profile in profiles)
                selector.Items.Add(new SelectControlItem(profile.Guid.ToString(), profile.Description?.Name) { Tag = profile });
            selector.SelectedItemChanged += OnSelectedItemChanged;
            grid.SetControl(0, 0, selector);
            pickButton.Clicked += (sender, e) => EditProfileRequested?.Invoke(this, EventArgs.Empty);
            grid.SetControl(1, 0, pickButton);
            SetModel(this.model, this.model.GetProfile());
        }

        public event EventHandler<ProfileChangedEventArgs> ProfileChanged;

        public event EventHandler EditProfileRequested;

        public BaseControl GetControl() => grid;

        public BendModel GetModel() => model;

        /// <summary>Shows the model and its profile (found in the list by its GUID); a null model keeps the one shown.</summary>
        public void SetModel(BendModel value, Status.SteelSection profile)
        {
            if (value == null)
                return;
            model = value;
            isUpdating = true;
            for (int index = 0; index < selector.Items.Count; index++)
                if (profile != null && ((Status.SteelSection)selector.Items[index].Tag).Guid == profile.Guid)
                    selector.SelectedIndex = index;
            isUpdating = false;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isUpdating || !(selector.SelectedItem?.Tag is Status.SteelSection profile))
                return;
            model.SetProfile(profile);
            ProfileChanged?.Invoke(this, new ProfileChangedEventArgs(profile, model.FixPoint));
        }
    }
}
