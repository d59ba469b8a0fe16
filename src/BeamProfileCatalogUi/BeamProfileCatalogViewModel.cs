/*
 * Backs the beam profile catalogue dialog as a WPF dependency object whose container, material,
 * profile and visibility values can be bound from XAML. The constructor wires the material command
 * to OnMaterialSelected and builds the favorites collection from the container. AttachView then
 * gives the view the settings, the favorites, the filter and the activation, add, delete and edit
 * handlers. When a profile is activated, the preview gets the profile's file and a table of its
 * dimensions before the selection is stored. The add, delete and edit handlers pass the selected
 * profile to the repository resolved from Container.
 */
using CatalogView = BeamProfileCatalogUi.ProfileCatalogView;
using ProfileActivatedEventArgs = BeamProfileCatalogUi.ProfileEventArgs;
using MaterialSelectedEventArgs = Measurement.MaterialSelectedEventArgs;
using Commands = Commands2;
using Layout = Domain2;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Favorites;
using WELBETOR.RalreRio.Beams.Profiles.UI.Windows;

namespace BeamProfileCatalogUi
{
    using d = Domain2; // inside the namespace: 009's namespace d stands beside it
    /// <summary>
    ///     Предоставляет модель представления для диалога библиотеки профилей балок.
    /// </summary>
    public class BeamProfileCatalogViewModel : DependencyObject
    {
        #region Свойства, доступные из XAML

        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty ContainerProperty = DependencyProperty.Register("Container", typeof(c.ServiceContainer), typeof(BeamProfileCatalogViewModel), new PropertyMetadata(null));

        /// <summary>
        ///     Идентификатор свойства зависимости с выбранным материалом.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty SelectedMaterialProperty = DependencyProperty.Register("SelectedMaterial", typeof(String), typeof(BeamProfileCatalogViewModel));

        /// <summary>
        ///     Идентификатор свойства зависимости с выбранным профилем.
        /// </summary>
        public static readonly DependencyProperty SelectedProfileProperty = DependencyProperty.Register(Resources2.ResourceKeys.ab(), typeof(BeamProfileViewModel), typeof(BeamProfileCatalogViewModel));

        /// <summary>
        /// Both visibility properties default to Visible. With BindsTwoWayByDefault set to false, a
        /// binding only carries values back from its target if it asks for two-way mode.
        /// </summary>
        public static readonly DependencyProperty WindowVisibilityProperty = DependencyProperty.Register(Resources2.ResourceKeys.aC(), typeof(Visibility), typeof(BeamProfileCatalogViewModel), new FrameworkPropertyMetadata(Visibility.Visible) { BindsTwoWayByDefault = false });

        public static readonly DependencyProperty PreviewVisibilityProperty = DependencyProperty.Register(Resources2.ResourceKeys.ac(), typeof(Visibility), typeof(BeamProfileCatalogViewModel), new FrameworkPropertyMetadata(Visibility.Visible) { BindsTwoWayByDefault = false });

        /// <summary>
        ///     Контейнер с DI.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public c.ServiceContainer Container
        {
            // The setter is private, so only the constructor assigns the container. AttachView and
            // the add, delete and edit handlers all resolve their services from it.
            get { return GetValue(ContainerProperty) as c.ServiceContainer; }
            private set { SetValue(ContainerProperty, value); }
        }
        #endregion Свойства

        #region Поля

        /// <summary>
        /// Stays null until AttachView runs. SetMaterialFilter checks this field before forwarding
        /// a new filter.
        /// </summary>
        private CatalogView mView;
        private DocumentPreviewViewModel mPreviewViewModel;
        private readonly FavoriteContracts.IFavoriteCollection<BeamProfileCatalogFavoriteItemPayload> mFavorites;
        private Func<Status.SteelSection, Boolean> mMaterialFilter;
        private readonly Commands.RelayCommand mSelectMaterialCommand;
        #endregion Поля

        #region Свойства

        /// <summary>
        ///     Предоставляет Команду для выбора материала из МП-Каталога.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public ICommand SelectMaterialCommand => mSelectMaterialCommand;

        /// <summary>
        ///     Материал, выбранный в МП-Каталоге.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public String SelectedMaterial
        {
            get { return GetValue(SelectedMaterialProperty) as String; }
            set { SetValue(SelectedMaterialProperty, value); }
        }

        internal CatalogView GetView() {
            return mView;
        }

        /// <summary>
        /// Needs Container to be set, which the constructor does. The filter is read once here, so
        /// later changes reach the view only through SetMaterialFilter. The three plain
        /// EventHandler delegates go to A, B and C in that order.
        /// </summary>
        internal void AttachView(CatalogView view) {
            mView = view;
            mView.A(Container.A<Domain2.ProfileCatalogSettings>());
            mView.A(GetFavorites());
            mView.A(GetMaterialFilter());
            mView.A(new EventHandler<ProfileActivatedEventArgs>(OnProfileActivated));
            mView.A(new EventHandler(OnAddRequested));
            mView.B(new EventHandler(OnDeleteRequested));
            mView.C(new EventHandler(OnEditRequested));
        }

        internal DocumentPreviewViewModel GetPreviewViewModel() {
            return mPreviewViewModel;
        }

        internal void SetPreviewViewModel(DocumentPreviewViewModel previewViewModel) {
            mPreviewViewModel = previewViewModel;
        }

        internal FavoriteContracts.IFavoriteCollection<BeamProfileCatalogFavoriteItemPayload> GetFavorites() {
            return mFavorites;
        }

        /// <summary>
        ///     Предоставляет модель представления выбранного профиля.
        /// </summary>
        public BeamProfileViewModel GetSelectedProfile() {
            return GetValue(SelectedProfileProperty) as BeamProfileViewModel;
        }

        public void SetSelectedProfile(BeamProfileViewModel value) {
            SetValue(SelectedProfileProperty, value);
        }

        public Visibility GetWindowVisibility() {
            // Falls back to Visible if the stored value is not a Visibility. This matches the
            // registered default.
            if (GetValue(WindowVisibilityProperty) is Visibility b) {
                return b;
            }
            return Visibility.Visible;
        }

        internal void SetWindowVisibility(Visibility b) {
            SetValue(WindowVisibilityProperty, b);
        }

        public Visibility GetPreviewVisibility() {
            if (GetValue(PreviewVisibilityProperty) is Visibility b) {
                return b;
            }
            return Visibility.Visible;
        }

        public void SetPreviewVisibility(Visibility b) {
            SetValue(PreviewVisibilityProperty, b);
        }

        public Func<Status.SteelSection, Boolean> GetMaterialFilter() {
            return mMaterialFilter;
        }

        /// <summary>
        /// Always stores the filter. It is also pushed to the view at once if one is attached.
        /// Otherwise AttachView picks it up later through GetMaterialFilter.
        /// </summary>
        public void SetMaterialFilter(Func<Status.SteelSection, Boolean> value) {
            mMaterialFilter = value;
            if (mView != null)
            {
                mView.A(value);
            }
        }
        #endregion Свойства

        #region Работа с событиями

        /// <summary>
        ///     Задает модель представления для превью профиля в зависимости от
        ///     выбранного профиля в каталоге.
        /// </summary>
        private void OnProfileActivated(Object sender, ProfileActivatedEventArgs e) {
            // Null arguments or an event with no profile are ignored. The preview view model must
            // already be set through SetPreviewViewModel, because it is used without a null check.
            // The selection is recorded only after the preview and the properties are updated.
            if (e?.A() != null)
            {
                GetPreviewViewModel().A(e.A().FilePath, Resources2.ResourceKeys.v(), true, default(TFlex.Drawing.Rectangle?));
                ShowProfileProperties(e?.A());
                SetSelectedProfile(e.A());
            }
        }

        /// <summary>
        ///     Задает модель представления для блока со свойствами в зависимости от
        ///     выбранного профиля в каталоге.
        /// </summary>
        private void ShowProfileProperties(BeamProfileViewModel profileViewModel)
        {
            // Builds a data set from the profile and reads eight values in a fixed order: width,
            // height, bar width, flange thickness, radius, flange gradient, flange transition
            // radius and flange radius. Each value is paired with a label from the resource keys,
            // and the array is passed to the preview in that order.
            var dataSet = new Domain2.ProfileDataSet(profileViewModel.a(), null, null, Resources2.ResourceKeys.W());
            var properties = new Layout.NameValuePair[]
            {
        new Layout.NameValuePair(Resources2.ResourceKeys.w(), dataSet.GetWidth()),
        new Layout.NameValuePair(Resources2.ResourceKeys.X(), dataSet.GetHeight()),
        new Layout.NameValuePair(Resources2.ResourceKeys.x(), dataSet.GetBarWidth()),
        new Layout.NameValuePair(Resources2.ResourceKeys.Y(), dataSet.GetFlangeThickness()),
        new Layout.NameValuePair(Resources2.ResourceKeys.y(), dataSet.GetRadius()),
        new Layout.NameValuePair(Resources2.ResourceKeys.Z(), dataSet.GetFlangeGradient()),
        new Layout.NameValuePair(Resources2.ResourceKeys.z(), dataSet.GetFlangeTransitionRadius()),
        new Layout.NameValuePair(Resources2.ResourceKeys.aA(), dataSet.GetFlangeRadius())
            };
            GetPreviewViewModel().A(properties);
        }

        /// <summary>
        ///     Задает выбранный материал в зависимости от выбранного
        ///     материала в каталоге.
        /// </summary>
        private void OnMaterialSelected(Object sender, MaterialSelectedEventArgs e)
        {
            // A null, empty or whitespace material leaves the previously selected material
            // unchanged.
            if (!String.IsNullOrWhiteSpace(e?.A()))
            {
                SelectedMaterial = e.A();
            }
        }

        /// <summary>
        ///     Удаляет выбранный профиль.
        /// </summary>
        private void OnDeleteRequested(Object sender, EventArgs e)
        {
            // Needs a selected profile. The view and the selection change only when the repository
            // call returns true: the profile is then passed to the view and the selection is
            // cleared to null.
            if (Container.A<d.ProfileRepository>().B(GetSelectedProfile().a()))
            {
                mView.a(GetSelectedProfile());
                SetSelectedProfile(null);
            }
        }

        private void OnAddRequested(Object sender, EventArgs e)
        {
            // The repository call is made without checking its result, and the view is then given
            // the selected profile. The selection itself is kept.
            Container.A<d.ProfileRepository>().A(GetSelectedProfile().a());
            mView.B(GetSelectedProfile());
        }

        private void OnEditRequested(Object sender, EventArgs e)
        {
            // Only the repository is called, and nothing is passed to the view.
            Container.A<d.ProfileRepository>().a(GetSelectedProfile().a());
        }
        #endregion Работа с событиями

        #region Создание

        /// <summary>
        ///     Инициализирует новый экземпляр класса.
        /// </summary>
        public BeamProfileCatalogViewModel(c.ServiceContainer container, String selectedMaterial, Status.SteelSection profile)
        {
            // The command gets its handler before anything else. The container is stored before
            // the favorites are created from it. selectedMaterial is null when the module was
            // built without one. A null profile leaves the selection unset.
            mSelectMaterialCommand = new Commands.RelayCommand();
            mSelectMaterialCommand.A(new EventHandler<MaterialSelectedEventArgs>(OnMaterialSelected));
            Container = container;
            mFavorites = AppBootstrap.FavoriteRepositoryFactory.CreateRepository<BeamProfileCatalogFavoriteItemPayload>(container, Resources2.ResourceKeys.V());
            SelectedMaterial = selectedMaterial;
            if (profile != null)
            {
                SetSelectedProfile(new BeamProfileViewModel(profile));
            }
        }
        #endregion Создание
    }
}
