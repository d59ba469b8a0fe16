/*
 * A WPF dialog for choosing a beam profile from a catalog, with a preview panel. The constructor
 * sets localized captions, wires the two buttons, makes the passed view model the DataContext,
 * then gives it the catalog control's view model and the preview control's object before showing
 * the catalog. The public methods pass visibility, selection and filter state to or from the view
 * model or catalog control. When DataContext is not a BeamProfileCatalogViewModel, the view-model
 * methods return false or null and the setters do nothing. OK sets DialogResult from the current
 * selection; Cancel sets it to false.
 */
using IconLoader = c.IconProvider;
using ProfileCatalogViewModel = BeamProfileCatalogUi.ProfileCatalogView;
using BeamProfileCatalogUi;
using c;
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using System;
using System.Windows;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Windows
{
	/// <summary>
	/// Логика взаимодействия для SelectBeamProfileWindow.xaml
	/// </summary>
	public partial class SelectBeamProfileWindow : Window
	{
		public SelectBeamProfileWindow(BeamProfileCatalogViewModel viewModel)
		{
			InitializeComponent();

			Title = ProfileResources.ResourceText33();
			Icon = IconLoader.A(ProfileResources.ResourceImage02());

			CancelButton.Content = ProfileResources.ResourceText04();
			CancelButton.Click += Cancel_Click;

			OkButton.Content = ProfileResources.ResourceText16();
			OkButton.Click += OnConfirm_Click;

			CatalogGroup.Header = ProfileResources.ResourceText03();
			PreviewGroup.Header = ProfileResources.ResourceText24();
			ResetButton.Content = ProfileResources.ResourceText31();

			// This must come before the calls below, because GetViewModel reads DataContext; set
			// later, SetCatalogVisible would find no view model and skip.
			DataContext = viewModel;

			// The as cast passes null when the catalog control's DataContext is of another type.
			viewModel.AttachView(CatalogControl.DataContext as ProfileCatalogViewModel);
			viewModel.SetPreviewViewModel(PreviewControl.A());

			SetCatalogVisible(true);
		}

		#region exterior operation
		/// <summary>
		/// Returns null if DataContext was replaced with an object of another type.
		/// </summary>
		public BeamProfileCatalogViewModel GetViewModel()
			=> DataContext as BeamProfileCatalogViewModel;

		public bool IsCatalogVisible()
		{
			if (GetViewModel() is null)
			{
				return false;
			}
			return GetViewModel().GetWindowVisibility() == Visibility.Visible;
		}

		public void SetCatalogVisible(bool isCatalogVisible)
		{
			if (isCatalogVisible)
			{  
				if (GetViewModel() is not null)
				{
					GetViewModel().SetWindowVisibility(Visibility.Visible);
				}
			}
			else
			{
				if (GetViewModel() is not null)
				{
					GetViewModel().SetWindowVisibility(Visibility.Collapsed);
				}	
			}
		}

		public bool IsPreviewVisible()
		{
			if (GetViewModel() is null)
			{
				return false;
			}
			return GetViewModel().GetPreviewVisibility() == Visibility.Visible;
		}

		public void SetPreviewVisible(bool isPreviewVisible)
		{
			if (isPreviewVisible)
			{
				if (GetViewModel() is not null)
				{
					GetViewModel().SetPreviewVisibility(Visibility.Visible);
				}
			}
			else
			{
				if (GetViewModel() is not null)
				{
					GetViewModel().SetPreviewVisibility(Visibility.Collapsed);
				}
			}
		}

		/// <summary>
		/// Reads the selection from the catalog control's view, not from this window's view model.
		/// </summary>
		public TypeFilter? GetSelectedProfile()
			=> CatalogControl.GetView().C();

		public void SetSelectedProfile(TypeFilter? value)
			=> CatalogControl.GetView().A(value);

		public Func<Status.SteelSection, bool> GetProfileFilter()
			=> GetViewModel()?.GetMaterialFilter();

		public void SetProfileFilter(Func<Status.SteelSection, bool> value)
		{
			if (GetViewModel() is not null)
			{
				GetViewModel().SetMaterialFilter(value);
			}  
		}
		#endregion

		#region event handler
		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void OnConfirm_Click(object sender, RoutedEventArgs e)
		{
			// True if a profile is selected or the material text is non-blank; a material of only
			// spaces with no profile gives false.
			DialogResult = !(GetViewModel().GetSelectedProfile() is null) || !String.IsNullOrWhiteSpace(GetViewModel().SelectedMaterial);
		}
		#endregion
	}
}
