using System.Windows.Controls;
using System.Windows.Data;
using BeamProfileCatalogUi;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog
{
    /// <summary>
    /// The catalogue window's list of profiles (the window takes its view, ProfileCatalogView, from its data
    /// context): the view's profiles in a list, a chosen row
    /// activating its profile, and a custom profile's context menu (edit profile, delete profile, edit drawing) raising
    /// the view's requests.
    /// </summary>
    public class BeamsProfilesCatalogControl : UserControl
    {
        private readonly ProfileCatalogView view = new ProfileCatalogView();

        public BeamsProfilesCatalogControl()
        {
            DataContext = view;
            var list = new ListBox { DisplayMemberPath = nameof(BeamProfileViewModel.Name) };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(ProfileCatalogView.Profiles)));
            list.SelectionChanged += (sender, e) => view.RaiseProfileActivated(list.SelectedItem as BeamProfileViewModel);
            var menu = new ContextMenu();
            menu.Items.Add(MenuItem(BeamProfileViewModel.EditProfileMenuItemTextProperty.DefaultMetadata.DefaultValue, view.RaiseEditProfileRequested));
            menu.Items.Add(MenuItem(BeamProfileViewModel.DeleteProfileMenuItemTextProperty.DefaultMetadata.DefaultValue, view.RaiseDeleteProfileRequested));
            menu.Items.Add(MenuItem(BeamProfileViewModel.EditDrawingMenuItemTextProperty.DefaultMetadata.DefaultValue, view.RaiseEditDrawingRequested));
            list.ContextMenuOpening += (sender, e) => e.Handled = !((list.SelectedItem as BeamProfileViewModel)?.ContextMenuIsEnabled ?? false);
            list.ContextMenu = menu;
            Content = list;
        }

        private static MenuItem MenuItem(object header, System.Action raise)
        {
            var item = new MenuItem { Header = header };
            item.Click += (sender, e) => raise();
            return item;
        }

        /// <summary>The catalogue's view.</summary>
        public ProfileCatalogView GetView() => view;
    }
}
