/*
 * Configures a Ninject module and the view model behind the beam profile selection window. The
 * module binds the window and the view model in transient scope and fills the view model's string
 * constructor argument from the material given to the module. The view model keeps the container,
 * the selected material, the selected profile and two visibility flags as WPF dependency
 * properties. It keeps the catalog view, the preview view model, the favorites collection and the
 * material filter in plain fields. The catalog and preview must be attached through SetCatalogView
 * and SetPreviewViewModel before catalog events arrive, because the handlers dereference both.
 */
using WELBETOR.RalreRio.Beams.Profiles.UI.Windows;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Favorites;
using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using Ninject.Modules;
using System;
using System.Windows;
using System.Windows.Input;
using App.Strings;
using Enumerations;
using A;
using a;
using c;
using d;
using D;
using E;

namespace ProfileDialogs
{
    public class CatalogNinjectModule : NinjectModule
    {
        /// <summary>
        /// Captured once per module; the binding lambda reads it on every resolution, so each view
        /// model built through this module gets the same material.
        /// </summary>
        private readonly string material;
        public CatalogNinjectModule(string initialMaterial)
        {
            material = initialMaterial;
        }

        public override void Load()
        {
            this.Bind<SelectBeamProfileWindow>().ToSelf().InTransientScope();
            // TypeMatchingConstructorArgument supplies the material to the constructor parameter
            // of type string, which here is selectedMaterial; transient scope builds a fresh view
            // model on each resolve.
            this.Bind<BeamsProfileCatalogViewModel>().ToSelf().InTransientScope().WithParameter(new Ninject.Parameters.TypeMatchingConstructorArgument(typeof(string), (c, t) => material));
        }
    }

    public class BeamsProfileCatalogViewModel : DependencyObject
    {
        public static readonly DependencyProperty ContainerProperty = DependencyProperty.Register("Container", typeof(ServiceContainer), typeof(BeamsProfileCatalogViewModel), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedMaterialProperty = DependencyProperty.Register("SelectedMaterial", typeof(string), typeof(BeamsProfileCatalogViewModel));
        public static readonly DependencyProperty SelectedProfileProperty = DependencyProperty.Register("SelectedProfile", typeof(BeamProfileViewModel), typeof(BeamsProfileCatalogViewModel));
        /// <summary>
        /// The registered name "BeamProfileVisibility" differs from the field name, so XAML
        /// bindings must use the registered name; the default is Visible.
        /// </summary>
        public static readonly DependencyProperty WindowVisibilityProperty = DependencyProperty.Register("BeamProfileVisibility", typeof(Visibility), typeof(BeamsProfileCatalogViewModel), new FrameworkPropertyMetadata(Visibility.Visible) { BindsTwoWayByDefault = false });
        /// <summary>
        /// Bindings use the registered name "ProfileDetailsControlVisibility"; the default is
        /// Visible.
        /// </summary>
        public static readonly DependencyProperty PanelVisibilityProperty = DependencyProperty.Register("ProfileDetailsControlVisibility", typeof(Visibility), typeof(BeamsProfileCatalogViewModel), new FrameworkPropertyMetadata(Visibility.Visible) { BindsTwoWayByDefault = false });
        private ProfileCatalogControl catalogView;
        private DocumentPreviewViewModel previewViewModel;
        private readonly FavoriteCollection<BeamProfileCatalogFavoriteItemPayload> favoriteItems;
        /// <summary>
        /// Stays null until SetMaterialFilter runs, so SetCatalogView may forward a null filter.
        /// </summary>
        private Func<Status.SteelSection, bool> materialFilter;
        private readonly MaterialSelectCommand selectMaterialCommand;
        private const string FavoritesKey = "BeamsProfilesCatalog";

        internal ProfileCatalogControl GetCatalogView()
        {
            return catalogView;
        }

        /// <summary>
        /// Needs Container to be set already, which the constructor does, because it resolves
        /// CatalogSettings from it; it hands the catalog view the settings, the favorites, the
        /// current filter and the five event handlers.
        /// </summary>
        internal void SetCatalogView(ProfileCatalogControl value)
        {
            catalogView = value;
            catalogView.A(Container.A<CatalogSettings>());
            catalogView.A(GetFavoriteItems());
            catalogView.A(this.GetMaterialFilter());
            catalogView.A(new EventHandler<CatalogItemEventArgs>(this.OnProfileSelected));
            catalogView.A(new EventHandler(this.OnAddToFavorites));
            catalogView.B(new EventHandler(this.OnRemoveFromFavorites));
            catalogView.C(new EventHandler(this.OnFavoriteChanged));
        }

        internal DocumentPreviewViewModel GetPreviewViewModel()
        {
            return previewViewModel;
        }

        internal void SetPreviewViewModel(DocumentPreviewViewModel value)
        {
            previewViewModel = value;
        }

        internal FavoriteCollection<BeamProfileCatalogFavoriteItemPayload> GetFavoriteItems()
        {
            return favoriteItems;
        }

        public ServiceContainer Container
        {
            // The "as" cast yields null if the stored value is not a ServiceContainer; only the
            // constructor assigns it, through the private setter.
            get => GetValue(ContainerProperty) as ServiceContainer;
            private set => SetValue(ContainerProperty, value);
        }

        /// <summary>
        /// Order matters: Container is assigned before the favorites collection is built from it
        /// under the "BeamsProfilesCatalog" key; a null profile leaves SelectedProfile at its
        /// default of null.
        /// </summary>
        public BeamsProfileCatalogViewModel(ServiceContainer container, string selectedMaterial, Status.SteelSection profile)
        {
            selectMaterialCommand = new MaterialSelectCommand();
            selectMaterialCommand.A(new EventHandler<FavoriteMaterialEventArgs>(this.OnMaterialSelected));
            Container = container;
            favoriteItems = ContainerFactory.A<BeamProfileCatalogFavoriteItemPayload>(container, "BeamsProfilesCatalog");
            SelectedMaterial = selectedMaterial;
            if (profile != null)
                SetSelectedProfile(new BeamProfileViewModel(profile));
        }

        public ICommand SelectMaterialCommand => selectMaterialCommand;

        public string SelectedMaterial
        {
            get => GetValue(SelectedMaterialProperty) as string;
            set => SetValue(SelectedMaterialProperty, value);
        }

        public BeamProfileViewModel GetSelectedProfile()
        {
            return GetValue(SelectedProfileProperty) as BeamProfileViewModel;
        }

        public void SetSelectedProfile(BeamProfileViewModel viewModel)
        {
            SetValue(SelectedProfileProperty, viewModel);
        }

        public Visibility GetWindowVisibility()
        {
            // GetValue returns the registered default Visible when nothing was set; the fallback
            // branch covers any non-Visibility value.
            if (GetValue(WindowVisibilityProperty) is Visibility visibility)
                return visibility;
            else
                return Visibility.Visible;
        }

        internal void SetWindowVisibility(Visibility value)
        {
            SetValue(WindowVisibilityProperty, value);
        }

        public Visibility GetPanelVisibility()
        {
            if (GetValue(PanelVisibilityProperty) is Visibility visibility)
                return visibility;
            else
                return Visibility.Visible;
        }

        public void SetPanelVisibility(Visibility value)
        {
            SetValue(PanelVisibilityProperty, value);
        }

        public Func<Status.SteelSection, bool> GetMaterialFilter()
        {
            return materialFilter;
        }

        /// <summary>
        /// If a catalog view is already attached, the new filter is forwarded at once; otherwise
        /// SetCatalogView forwards it on attach.
        /// </summary>
        public void SetMaterialFilter(Func<Status.SteelSection, bool> value)
        {
            materialFilter = value;
            if (catalogView != null)
            {
                catalogView.A(value);
            }
        }

        private void OnProfileSelected(object sender, CatalogItemEventArgs e)
        {
            // An event with null arguments or no item is ignored; otherwise the preview first
            // loads the item's file, then shows the parameter table, and only then is the item
            // stored as the selection.
            if (e?.A() != null)
            {
                this.GetPreviewViewModel().A(e.A().FilePath, StringTable.GetText44(), true, default(TFlex.Drawing.Rectangle?));
                this.ShowProfileParameters(e?.A());
                this.SetSelectedProfile(e.A());
            }
        }

        private void ShowProfileParameters(BeamProfileViewModel beamProfile)
        {
            // Builds eight label/value rows in a fixed order from the profile's parameters and
            // sends them to the preview as one array.
            var parameters = new ProfileParameters(beamProfile.a(), null, null, StringTable.GetText45());

            var values = new[]
            {
                new ParameterRow(StringTable.GetText46(), parameters.d()),
                new ParameterRow(StringTable.GetText47(), parameters.D()),
                new ParameterRow(StringTable.GetText48(), parameters.G()),
                new ParameterRow(StringTable.GetText49(), parameters.E()),
                new ParameterRow(StringTable.GetText50(), parameters.e()),
                new ParameterRow(StringTable.GetText51(), parameters.g()),
                new ParameterRow(StringTable.GetText52(), parameters.F()),
                new ParameterRow(StringTable.GetText53(), parameters.f())
            };
            GetPreviewViewModel().A(values);
        }

        private void OnMaterialSelected(object sender, FavoriteMaterialEventArgs e)
        {
            // Blank or whitespace names are ignored, so the previous material stays selected.
            if (!string.IsNullOrWhiteSpace(e?.A()))
            {
                SelectedMaterial = e.A();
            }
        }

        private void OnRemoveFromFavorites(object sender, EventArgs e)
        {
            var selectedProfile = GetSelectedProfile().a();
            // The selection is cleared only when the store's call returns true; the view receives
            // the profile before SelectedProfile is set to null, so this order must be kept.
            if (Container.A<FavoriteStore>().B(selectedProfile))
            {
                catalogView.a(GetSelectedProfile());
                SetSelectedProfile(null);
            }
        }

        private void OnAddToFavorites(object sender, EventArgs e)
        {
            var selectedProfile = GetSelectedProfile().a();
            // The store's result is not checked; the current selection is passed to the catalog
            // view in every case.
            Container.A<FavoriteStore>().A(selectedProfile);
            catalogView.B(GetSelectedProfile());
        }

        private void OnFavoriteChanged(object sender, EventArgs e)
        {
            var selectedProfile = GetSelectedProfile().a();
            // Only the store is told; the catalog view gets no call here.
            Container.A<FavoriteStore>().a(selectedProfile);
        }
    }
}
