/*
 * Holds the current profile selection and material for one selector and keeps an optional
 * buttons-group view model in step with them. Values set before the buttons group is attached are
 * kept in fields and pushed to it when SetButtonsGroupViewModel is called. Later changes go
 * through the private property setters. A selection made in code or through the catalog dialog
 * ends in SetSelection, which raises ProfileChanged.
 */
namespace BeamProfileCatalogUi
{
    using a;
    using c;
    using Domain2;
    using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.SelectMetalRodProfileButtonsGroup;
    using WELBETOR.RalreRio.Beams.Profiles.UI.Windows;
    using Resources2;
    using System;
    using System.Reflection;
    using System.Windows;

    public class ProfileSelectionViewModel : DependencyObject
    {
        public event EventHandler<ProfileSelectionChangedArgs> ProfileChanged;
        public event EventHandler SelectMetalRodProfileButtonsGroupCompletedLayout;

        private readonly ServiceContainer container;
        /// <summary>
        /// Handed to the catalog window each time the dialog opens; it is null when the caller
        /// passes none.
        /// </summary>
        private readonly Func<Status.SteelSection, bool> checkProfileIsAcceptable;
        private ProfileSelectionModel metalRodProfile;
        private string material;
        private SelectMetalRodProfileButtonsGroupViewModel buttonsGroupViewModel;

        public ProfileSelectionViewModel(
            ServiceContainer container,
            ProfileSelectionModel profile,
            string material,
            Func<Status.SteelSection, bool> checkProfileIsAcceptable = default)
        {
            this.container = container;
            this.checkProfileIsAcceptable = checkProfileIsAcceptable;

            this.metalRodProfile = profile;
            this.material = material;
        }

        internal SelectMetalRodProfileButtonsGroupViewModel GetButtonsGroupViewModel()
        {
            return this.buttonsGroupViewModel;
        }

        /// <summary>
        /// Pushes the stored profile and material into the newly attached group, so values set
        /// earlier are not lost; a null argument throws on the next line.
        /// </summary>
        internal void SetButtonsGroupViewModel(SelectMetalRodProfileButtonsGroupViewModel buttonsGroupViewModel)
        {
            this.buttonsGroupViewModel = buttonsGroupViewModel;
            this.buttonsGroupViewModel.SetProfile(this.metalRodProfile);
            this.buttonsGroupViewModel.Material = this.material;
        }

        [Obfuscation(Exclude = true)]
        public ProfileSelectionModel MetalRodProfile
        {
            get
            {
                return this.metalRodProfile;
            }

            private set
            {
                this.metalRodProfile = value;
                // Before a buttons group is attached, only the field changes; the group receives
                // the value later, when it is attached.
                if (this.GetButtonsGroupViewModel() != null)
                {
                    this.GetButtonsGroupViewModel().SetProfile(value);
                }
            }
        }

        [Obfuscation(Exclude = true)]
        public string Material
        {
            get
            {
                return this.material;
            }

            private set
            {
                this.material = value;
                if (this.GetButtonsGroupViewModel() != null)
                {
                    this.GetButtonsGroupViewModel().Material = value;
                }
            }
        }

        /// <summary>
        /// Updates both values, then raises ProfileChanged even when they are unchanged; a null
        /// profile gives a null section in the event data.
        /// </summary>
        public void SetSelection(ProfileSelectionModel profile, string material)
        {
            this.MetalRodProfile = profile;
            this.Material = material;
            this.ProfileChanged?.Invoke(this, new ProfileSelectionChangedArgs(profile?.Profile, material));
        }

        /// <summary>
        /// Does nothing until a buttons group is attached, and the category is not stored for later
        /// use.
        /// </summary>
        public void ApplyMaterial(string defaultCategory)
        {
            this.GetButtonsGroupViewModel()?.SetDefaultCategory(defaultCategory);
        }

        internal void RaiseRefreshed()
        {
            this.SelectMetalRodProfileButtonsGroupCompletedLayout?.Invoke(this, EventArgs.Empty);
        }

        internal void OpenProfileDialog()
        {
            // The catalog view model is resolved with the current section, which is null if
            // nothing is selected, and is then passed to the resolved window.
            var viewModel = this.container.Resolve<BeamProfileCatalogViewModel>(
                new ResolveArgument[] { new ResolveArgument<Status.SteelSection>(this.MetalRodProfile?.Profile) });
            var selectBeamProfileWindow = this.container.Resolve<SelectBeamProfileWindow>(
                new ResolveArgument[] { new ResolveArgument<BeamProfileCatalogViewModel>(viewModel) });
            selectBeamProfileWindow.SetCheckProfileIsAcceptable(this.checkProfileIsAcceptable);
            var result = selectBeamProfileWindow.ShowDialog();
            // ShowDialog returns a nullable bool; false or null, such as a cancelled dialog,
            // leaves the selection as it was.
            if (result == true)
            {
                var profile = viewModel.GetSelectedProfile()?.Profile;
                var selectedMaterial = viewModel.SelectedMaterial;

                // Wraps the chosen section and material in a new ProfileDataSet, which
                // SetSelection takes as a ProfileSelectionModel; the section is null if the
                // catalog had no selected profile.
                var resultMetalRodProfile = new ProfileDataSet(profile, selectedMaterial, null, ResourceKeys.W());
                this.SetSelection(resultMetalRodProfile, selectedMaterial);
            }
        }
    }
}
