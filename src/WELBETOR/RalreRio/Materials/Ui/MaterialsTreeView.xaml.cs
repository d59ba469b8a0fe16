/*
 * Code-behind for a searchable tree of catalog materials with favorite toggles. SetCatalog
 * subscribes to the ITreeModel's change notifications, builds a MaterialListModel from its nodes
 * as the tree's DataContext, and filters. Text filtering is delegated to the catalog's Filter,
 * which runs on Return, on a click of the favorite image, on a mode change, and when the catalog
 * or favorites are set. On each catalog change the code re-marks favorites by a name-and-type key.
 * In favorite mode it also hides nodes that are neither favorites nor ancestors of a visible node.
 * MaterialFolderItemGraphNode selections are stored and announced through SelectionChanged.
 */
using WELBETOR.RalreRio.Core;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Materials.Favorites;
using WELBETOR.RalreRio.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WELBETOR.RalreRio.Materials.Ui
{
	public partial class MaterialsTreeView: UserControl
	{
		[Obfuscation(Exclude = true)]
		public static readonly DependencyProperty FavoriteActiveImageSourceProperty =
			DependencyProperty.Register("FavoriteActiveImageSource", typeof(ImageSource), typeof(MaterialsTreeView));
		
		[Obfuscation(Exclude = true)]
		public static readonly DependencyProperty FavoriteInactiveImageSourceProperty =
			DependencyProperty.Register("FavoriteInactiveImageSource", typeof(ImageSource), typeof(MaterialsTreeView));

		/// <summary>
		/// Defaults to false; any change runs applyFilter again under the new mode.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public static readonly DependencyProperty IsFavoriteModeEnabledProperty =
			DependencyProperty.Register ("IsFavoriteModeEnabled", typeof(bool), typeof (MaterialsTreeView),
				new PropertyMetadata (false, onIsFavoriteModeEnabledChanged));

		[Obfuscation(Exclude = true)]
		public ImageSource FavoriteActiveImageSource
		{
			get => GetValue (FavoriteActiveImageSourceProperty) as ImageSource;
			set => SetValue (FavoriteActiveImageSourceProperty, value);
		}

		[Obfuscation(Exclude = true)]
		public ImageSource FavoriteInactiveImageSource
		{
			get => GetValue(FavoriteInactiveImageSourceProperty) as ImageSource;
			set => SetValue (FavoriteInactiveImageSourceProperty, value);
		}

		[Obfuscation(Exclude = true)]
		public bool IsFavoriteModeEnabled
		{
			get => GetValue (IsFavoriteModeEnabledProperty) is bool value && value;
			set => SetValue (IsFavoriteModeEnabledProperty, value);
		}

		private static void onIsFavoriteModeEnabledChanged (DependencyObject dependencyObject,
				DependencyPropertyChangedEventArgs e)
		{
			if (dependencyObject is not MaterialsTreeView materialTree)
			{
				return;
			}

			materialTree.applyFilter();
		}

		[Obfuscation(Exclude = true)]
		public ICommand ToggleFavoriteCommand => _toggleFavoriteCommand;

		public MaterialGraphNode GetSelectedNode()
		{
			return selectedNode;
		}

		public void AddNodeSelected(EventHandler handler)
		{
			SelectionChanged += handler;
		}
		
		public void RemoveNodeSelected(EventHandler handler)
		{
			SelectionChanged -= handler;
		}

		internal ITreeModel GetCatalog()
		{
			return _catalog;
		}

		/// <summary>
		/// The change handler moves from the old catalog to the new one, so only the current
		/// catalog drives updates. The catalog must be non-null, since its nodes are read right
		/// after the handler swap.
		/// </summary>
		internal void SetCatalog(ITreeModel catalog)
		{
			if (_catalog != null)
			{
				_catalog.RemoveChangedHandler (onMaterialCatalogChanged);
			}

			_catalog = catalog;

			if (_catalog != null)
			{
				_catalog.AddChangedHandler (onMaterialCatalogChanged);
			}

			// Each call builds a fresh model, replacing the tree's DataContext and any node state
			// held by the old one.
			materialsModel = new MaterialListModel (_catalog.GetNodes ());

			materialsTree.DataContext = materialsModel;

			applyFilter ();
		}

		internal FavoriteContracts.IFavoriteCollection<MaterialCatalogFavoriteItemPayload> GetFavorites()
		{
			return _favorites;
		}

		/// <summary>
		/// Only stores the collection and filters again; node IsInFavorite flags are recomputed in
		/// onMaterialCatalogChanged, not here.
		/// </summary>
		internal void SetFavorites(FavoriteContracts.IFavoriteCollection<MaterialCatalogFavoriteItemPayload> favorites)
		{
			_favorites = favorites;
			applyFilter ();
		}

		/// <summary>
		/// The parameterless constructor runs first, so materialsTree and the other XAML parts
		/// exist before SetCatalog uses them.
		/// </summary>
		public MaterialsTreeView(ITreeModel catalog) : this()
		{
			SetCatalog (catalog);
		}
		
		public MaterialsTreeView()
		{
			FavoriteActiveImageSource = ImageConversion.ImageSourceExtensions.ToImageSource (ImageResources.GetFavoriteActiveImage ());
			FavoriteInactiveImageSource = ImageConversion.ImageSourceExtensions.ToImageSource (ImageResources.GetFavoriteInactiveImage ());
			_toggleFavoriteCommand = new FavoriteContracts.RelayCommand (onToggleFavoriteCommand, canToggleFavorite);
			InitializeComponent();

			// These hookups must follow InitializeComponent, which creates favoriteImage,
			// materialsTree and searchTextBox.
			favoriteImage.MouseLeftButtonUp += onLayerFilterMouseLeftButtonUp;
			materialsTree.SelectedItemChanged += onSelectedItemChanged;
			searchTextBox.KeyUp += onLayerFilterKeyUp;
		}

		private void onLayerFilterKeyUp(object sender, KeyEventArgs e)
		{
			// Only Return triggers a search; typing alone does not filter.
			if (e.Key != Key.Return)
			{
				return;
			}
			
			applyFilter ();
		}

		void onSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Other selection types leave selectedNode unchanged and notify no listener.
			if (!(materialsTree.SelectedItem is MaterialFolderItemGraphNode node))
			{
				return;
			}

			markSelectedNode (node);
			
			SelectionChanged?.Invoke (this, EventArgs.Empty);
		}

		private void onLayerFilterMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			applyFilter ();
		}

		/// <summary>
		/// Needs a catalog set through SetCatalog, since _catalog is null until then.
		/// </summary>
		private void applyFilter()
		{
			_catalog.Filter (searchTextBox.Text);
		}

		/// <summary>
		/// The command is enabled only for a TreeSelection wrapping a MaterialGraphNode while a
		/// favorites collection is set.
		/// </summary>
		private bool canToggleFavorite(object parameter)
		{
			return parameter is TreeSelection selection && selection.GetItem () is MaterialGraphNode && GetFavorites () != null;
		}

		/// <summary>
		/// The TreeSelection's checked state is the wanted state. Checked adds the node when no
		/// favorite with the same name and type exists, and unchecked removes the matching one;
		/// each branch also sets IsInFavorite. A repeat toggle in the same direction does nothing,
		/// so the collection gets no duplicates.
		/// </summary>
		private void onToggleFavoriteCommand(object parameter)
		{
			var selection = parameter as TreeSelection;
			var materialsTreeViewItem = selection?.GetItem () as MaterialGraphNode;

			if (materialsTreeViewItem == null || GetFavorites () == null || selection == null)
			{
				return;
			}

			var payload = MaterialCatalogFavoriteItemPayload.Create(materialsTreeViewItem);
			// Matching is by payload name and type, not by object identity; null items and items
			// without a payload are skipped.
			var favoriteItem = GetFavorites ().GetAll ()
				.Where (item => item?.Payload != null)
				.FirstOrDefault (item => item.Payload.Name == payload.Name && item.Payload.Type == payload.Type);

			if (selection.IsChecked ())
			{
				if (favoriteItem == null)
				{
					GetFavorites ().Add (new FavoriteItem<MaterialCatalogFavoriteItemPayload> (materialsTreeViewItem.Name, payload));
					materialsTreeViewItem.IsInFavorite = true;
				}
			}
			else
			{
				if (favoriteItem != null)
				{
					GetFavorites ().Remove (favoriteItem);
					materialsTreeViewItem.IsInFavorite = false;
				}
			}
		}

		private void updateFavoritesStatus()
		{
			if (materialsModel == null)
			{
				return;
			}

			// Favorite flags must be refreshed before visibility, because
			// updateMaterialsVisibility reads IsInFavorite.
			updateToggleFavoriteStatus ();

			if (IsFavoriteModeEnabled)
			{
				updateMaterialsVisibility (_catalog.GetNodes ());
			}
		}

		private void onMaterialCatalogChanged (object sender, EventArgs e)
		{
			updateFavoritesStatus ();
		}

		private void updateToggleFavoriteStatus()
		{
			if (materialsModel == null)
			{
				return;
			}

			// Builds a set of keys for all favorites, or an empty set without a collection, so
			// each node check is a hash lookup.
			var favoriteMaterialKeys = GetFavorites () == null
				? new HashSet<string>()
				: new HashSet<string> (GetFavorites ().GetAll ()
					.Where (item => item?.Payload != null)
					.Select (getMaterialFavoriteKey));
			
			// Every node at every depth is reassigned, so nodes no longer in favorites lose the
			// flag too.
			foreach (var material in getMaterialKeys (materialsModel.Materials))
			{
				material.IsInFavorite = favoriteMaterialKeys.Contains (getMaterialKey (material.Name, material.Type));
			}
		}

		/// <summary>
		/// Children are processed before their parent. A node stays visible only if it was already
		/// visible and is a favorite or has a visible descendant; the method returns whether any
		/// node at this level stayed visible. Example: a visible non-favorite folder whose one
		/// visible child is a favorite stays visible. If that child is not a favorite and has no
		/// children, both are hidden. Hidden nodes are never made visible here.
		/// </summary>
		private bool updateMaterialsVisibility(IEnumerable<MaterialGraphNode> materials)
		{
			var hasVisibleMaterial = false;
			
			foreach (var material in materials)
			{
				var materialHasVisibleNode = material.IsVisible;
				var foldersHasVisibleNode = updateMaterialsVisibility (material.Nodes);
				var isVisible = materialHasVisibleNode && (material.IsInFavorite || foldersHasVisibleNode);
				
				material.IsVisible = isVisible;

				hasVisibleMaterial |= isVisible;
			}

			return hasVisibleMaterial;
		}

		/// <summary>
		/// Lazily yields each node and then all its descendants, depth-first.
		/// </summary>
		private IEnumerable<MaterialGraphNode> getMaterialKeys(IEnumerable<MaterialGraphNode> materials)
		{
			foreach (var material in materials)
			{
				yield return material;

				foreach (var innerMaterial in getMaterialKeys (material.Nodes))
				{
					yield return innerMaterial;
				}
			}
		}

		private string getMaterialFavoriteKey(FavoriteItem<MaterialCatalogFavoriteItemPayload> favoriteMaterial)
		{
			return getMaterialKey (favoriteMaterial.Payload.Name, favoriteMaterial.Payload.Type);
		}

		/// <summary>
		/// Favorites and tree nodes both pass through this, so keys match only when name and type
		/// both match. Example: name "Oak" with type Item gives "Oak", the StringTable separator,
		/// then "Item"; a null name counts as empty.
		/// </summary>
		private string getMaterialKey (string materialName, NodeType materialType)
		{
			return $"{materialName ?? string.Empty}{StringTable.StringEntry17 ()}{materialType}";
		}

		private void markSelectedNode(MaterialGraphNode node)
		{
			selectedNode = node;
		}
		
		[Obfuscation(Exclude = true)]
		void ExpandNode(object sender, RoutedEventArgs e)
		{
			// Uses the TreeViewItem the routed event came from, not the sender. Only folder nodes
			// are told to expand, which keeps the model's expanded state in step with the tree.
			if (e.OriginalSource is TreeViewItem originalTreeViewItem)
			{
				if (originalTreeViewItem.DataContext is MaterialFolderGraphNode folderElement)
				{
					folderElement.Expand();
				}
			}
		}

		[Obfuscation(Exclude = true)]
		void CollapseNode(object sender, RoutedEventArgs e)
		{
			if (e.OriginalSource is TreeViewItem originalTreeViewItem)
			{
				if (originalTreeViewItem.DataContext is MaterialFolderGraphNode folderElement)
				{
					folderElement.Collapse();
				}
			}
		}
		
		private MaterialGraphNode selectedNode;
		private readonly ICommand _toggleFavoriteCommand;
		/// <summary>
		/// A private delegate field used as an event; subscribers come through AddNodeSelected and
		/// RemoveNodeSelected.
		/// </summary>
		private EventHandler SelectionChanged;
		private ITreeModel _catalog;
		private FavoriteContracts.IFavoriteCollection<MaterialCatalogFavoriteItemPayload> _favorites;
		/// <summary>
		/// Null until SetCatalog runs; the favorite update methods return early while it is null.
		/// </summary>
		private MaterialListModel materialsModel;
	}
}
