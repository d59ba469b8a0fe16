/*
 * Modal window for picking one material. It sets its captions, gives the embedded tree a resolved
 * catalog and a favorites repository, and previews each selected node by name. OK yields true only
 * for a selected node with a non-blank name, while Cancel clears the choice and yields false.
 */
using System.Windows;
using WELBETOR.RalreRio.Core;
using WELBETOR.RalreRio.Materials.Favorites;
using WELBETOR.RalreRio.Localization;

namespace WELBETOR.RalreRio.Materials.Ui
{
	public partial class SelectMaterialsDialog: Window
	{
		public MaterialGraphNode GetSelectedMaterial() => Node;
		
		public SelectMaterialsDialog(Bootstrap.IResolver container)
		{
			InitializeComponent ();
			Title = MaterialResources.GetTextFour ();
			materialsGroup.Header = MaterialResources.GetTextThree ();
			previewGroup.Header = MaterialResources.GetTextTwo ();
			okButton.Content = MaterialResources.GetTextFive ();
			cancelButton.Content = MaterialResources.GetTextOne ();
			materialsTreeView.SetCatalog (container.Resolve<ITreeModel>());
			materialsTreeView.SetFavorites (
				AppBootstrap.FavoriteRepositoryFactory.CreateRepository<MaterialCatalogFavoriteItemPayload>(container,
					StringTable.StringEntry22 ()));
			materialsTreeView.AddNodeSelected ((sender, e) => onSelectionChanged (sender, e));
			okButton.Click += onApplyClick;
			cancelButton.Click += onCancelClick;
		}

		private void onCancelClick(object sender, RoutedEventArgs e)
		{
			Node = null;
			DialogResult = false;
		}

		private void onApplyClick(object sender, RoutedEventArgs e)
		{
			Node = materialsTreeView.GetSelectedNode ();
			// Setting DialogResult closes a window shown with ShowDialog, whatever the value.
			DialogResult = Node != null && !string.IsNullOrWhiteSpace (Node.Name);
		}

		private MaterialGraphNode Node;

		void onSelectionChanged(object sender, System.EventArgs e)
		{
			Node = materialsTreeView.GetSelectedNode ();
			// Node is non-null here, since the tree stores the selected node before raising the
			// event.
			previewControl.viewModel.ShowMaterial (Node.Name);
		}
	}
}
