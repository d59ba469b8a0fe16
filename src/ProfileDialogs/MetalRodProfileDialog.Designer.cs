using System;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls;
using App.Strings;
using Enumerations;
using c;
using D;

namespace ProfileDialogs
{
    public class MetalRodProfileDialog
    {
        private MetalRodProfileGrid profileGrid;
        private MetalRodProfileDetailsTableControl detailsControl;
        private readonly ServiceContainer container;
        private GridControl rootGrid;
        private ProfileModel profileModel;

        private event EventHandler<GridSelectionEventArgs> SelectionChanged;

        private event EventHandler GridChanged;

        public void AddSelectionChanged(EventHandler<GridSelectionEventArgs> handler)
        {
            SelectionChanged += handler;
        }

        public void RemoveSelectionChanged(EventHandler<GridSelectionEventArgs> handler)
        {
            SelectionChanged -= handler;
        }

        public void AddGridChanged(EventHandler handler)
        {
            GridChanged += handler;
        }

        public void RemoveGridChanged(EventHandler handler)
        {
            GridChanged -= handler;
        }

        public GridControl GetRootGrid()
        {
            return rootGrid;
        }

        private void SetRootGrid(GridControl value)
        {
            rootGrid = value;
        }

        public ProfileModel GetProfileModel()
        {
            return profileModel;
        }

        public MetalRodProfileDialog(ServiceContainer container, ProfileModel value)
        {
            this.container = container;
            profileModel = value;
            SetRootGrid(new GridControl(StringTable.GetText60(), 2, 1));

            GridControl table = CreateProfileGrid();

            GetRootGrid().SetControl(0, 0, (BaseControl)table);

            MetalRodProfileDetailsTableControl control = CreateDetailsControl();

            control.viewModel.A(profileModel);

            GetRootGrid().SetControl(1, 0, new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(control)));
        }

        private MetalRodProfileDetailsTableControl CreateDetailsControl()
        {
            detailsControl = new MetalRodProfileDetailsTableControl();

            return detailsControl;
        }

        private GridControl CreateProfileGrid()
        {
            profileGrid = new MetalRodProfileGrid(profileModel, ProfileResources.ResourceText23(), profileModel.a(), container, null);
            profileGrid.A(new EventHandler<GridSelectionEventArgs>(this.OnGridSelectionChanged));
            profileGrid.A(new EventHandler(this.OnGridChanged));
            return profileGrid.A();
        }

        private void OnGridChanged(object sender, EventArgs e)
        {
            GridChanged?.Invoke(this, e);
        }

        private void OnGridSelectionChanged(object sender, GridSelectionEventArgs e)
        {
            var selectedProfile = e.A();
            var selectedMaterial = e.a();
            if (selectedProfile == null)
            {
                selectedProfile = profileModel.A();
            }

            profileModel.A(selectedProfile);
            profileModel.a(selectedMaterial);

            detailsControl.viewModel.A(profileModel);

            SelectionChanged?.Invoke(sender, e);
        }

        public void Refresh(ProfileModel bundle, string detailsKey)
        {
            profileGrid.A(bundle, detailsKey);
            detailsControl.viewModel.A(bundle);
        }
    }
}
