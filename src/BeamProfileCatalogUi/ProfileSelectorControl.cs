/*
 * Hosts a WPF profile selector inside a one-by-one dialog grid and relays its events to callers.
 * The constructor builds the grid, then creates the view model and the selector view bound to it.
 * It then wraps that view in a native control placed in the grid's only cell. Selection and
 * material calls are forwarded to the view model, and its events are raised again with this object
 * as sender.
 */
namespace BeamProfileCatalogUi
{
    using a;
    using c;
    using Domain2;
    using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.MetalRodProfileSelector;
    using System;
    using TFlex.Dialogs;

    public class ProfileSelectorControl
    {
        private readonly Func<Status.SteelSection, bool> profileIsAcceptableChecker;
        private ProfileSelectionViewModel metalRodProfileSelectorView;
        private readonly ServiceContainer container;
        private SimpleMetalRodProfileSelector simpleMetalRodProfileSelector;
        private GridControl controlContainer;

        public ProfileSelectorControl(
            ProfileSelectionModel profile,
            string label,
            string material,
            ServiceContainer container,
            Func<Status.SteelSection, bool> profileIsAcceptableChecker = default)
        {
            this.container = container;
            this.profileIsAcceptableChecker = profileIsAcceptableChecker;
            this.controlContainer = this.CreateGridContainer();
            // Must run before the next line, which wraps the selector view that this call creates.
            this.InitMetalRodProfileSelectorView(label, profile, material);
            var nativeControl = new NativeControl { Window = new WPFWindow(this.simpleMetalRodProfileSelector) };
            // Cell (0, 0) is the only cell of the grid built by CreateGridContainer.
            this.controlContainer.SetControl(0, 0, nativeControl);
        }

        public event EventHandler<ProfileSelectionChangedArgs> ProfileChanged;
        public event EventHandler MetalRodProfileSelectButtonsGroupCompletedLayout;

        /// <summary>
        /// The grid's cell changed its layout (the grid host passes it on to its
        /// dialog): raised when the buttons group has laid itself out anew.
        /// </summary>
        public event EventHandler CellsChanged;

        public GridControl GetGridControl()
        {
            return this.controlContainer;
        }

        /// <summary>
        /// Goes through the view model's SetSelection, so ProfileChanged is raised here as well,
        /// even when the values are the same.
        /// </summary>
        public void UpdateSelection(ProfileSelectionModel profile, string material)
        {
            this.metalRodProfileSelectorView.SetSelection(profile, material);
        }

        /// <summary>
        /// Has no effect until the selector's buttons group has been attached to the view model.
        /// </summary>
        public void SetMaterial(string defaultCategory)
        {
            this.metalRodProfileSelectorView.ApplyMaterial(defaultCategory);
        }

        private GridControl CreateGridContainer()
        {
            var controlContainer = new GridControl();
            controlContainer.SetDimensions(1, 1);
            return controlContainer;
        }

        private void InitMetalRodProfileSelectorView(string label, ProfileSelectionModel profile, string material)
        {
            this.metalRodProfileSelectorView = new ProfileSelectionViewModel(this.container, profile, material, this.profileIsAcceptableChecker);
            this.simpleMetalRodProfileSelector = new SimpleMetalRodProfileSelector
            {
                DataContext = this.metalRodProfileSelectorView,
                Label = label
            };
            // These subscriptions are the only path by which the view model's events reach this
            // control's own events.
            this.metalRodProfileSelectorView.ProfileChanged += this.OnProfileChanged;
            this.metalRodProfileSelectorView.SelectMetalRodProfileButtonsGroupCompletedLayout += this.OnSelectMetalRodProfileButtonsGroupCompletedLayout;
        }

        private void OnSelectMetalRodProfileButtonsGroupCompletedLayout(object sender, EventArgs e)
        {
            // Raises the layout event first and CellsChanged second, both with the original event
            // data.
            this.MetalRodProfileSelectButtonsGroupCompletedLayout?.Invoke(this, e);
            this.CellsChanged?.Invoke(this, e);
        }

        private void OnProfileChanged(object sender, ProfileSelectionChangedArgs e)
        {
            // Raises the event again with this control as sender, passing the view model's event
            // data on unchanged.
            this.ProfileChanged?.Invoke(this, e);
        }
    }
}
