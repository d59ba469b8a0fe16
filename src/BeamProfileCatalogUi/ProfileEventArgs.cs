/*
 * Event data that carries either a profile view model or a selection flag. Each constructor fills
 * only one field, so GetViewModel returns null on a flag-built instance and GetIsSelected returns
 * false on one built from a view model.
 */
namespace BeamProfileCatalogUi
{
    public class ProfileEventArgs : global::System.EventArgs
    {
        readonly global::WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain.BeamProfileViewModel viewModel;
        readonly bool isSelected;
        public ProfileEventArgs(bool b)
        {
            this.isSelected = b;
        }
        public ProfileEventArgs(global::WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain.BeamProfileViewModel b)
        {
            this.viewModel = b;
        }
        public WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain.BeamProfileViewModel GetViewModel()
        {
            return this.viewModel;
        }
        public bool GetIsSelected()
        {
            return this.isSelected;
        }
    }
}
