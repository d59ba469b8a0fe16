/*
 * Hosts a profile selector above a profile details table in a two-row grid, with both parts
 * sharing one ProfileSelectionModel. When the selector reports a profile change, the host writes
 * the profile and material into the model and gives the updated model to the table. It then raises
 * Refreshed, and it forwards the selector's cell changes as CellsChanged. ApplyModel pushes a
 * model from outside into both parts.
 */
using System;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls;

namespace BeamProfileCatalogUi
{
    public class MetalRodProfileGridHost
    {
        #region Собственные события

        /// <summary>
        ///     Происходит при изменении выбранного профиля.
        /// </summary>
        public event EventHandler<ProfileSelectionChangedArgs> Refreshed;

        #endregion Собственные события

        #region События контролов

        public event EventHandler CellsChanged;

        #endregion События контролов

        #region Поля

        private readonly c.ServiceContainer mContainer;
        private Domain2.ProfileSelectionModel mModel;
        private ProfileSelectorControl mSelector;
        private MetalRodProfileDetailsTableControl mDetailsTable;
        #endregion Поля

        #region Свойства

        private GridControl mGrid;

        public GridControl GetGrid()
        {
            return mGrid;
        }

        private void SetGrid(GridControl value)
        {
            mGrid = value;
        }

        public Domain2.ProfileSelectionModel GetModel()
        {
            return mModel;
        }
        #endregion Свойства

        #region Создание

        public MetalRodProfileGridHost(c.ServiceContainer container, Domain2.ProfileSelectionModel model)
        {
            mContainer = container;
            mModel = model;
            // Two rows and one column: row 0 holds the selector page and row 1 holds the details
            // table.
            SetGrid(new GridControl("Левая страница", 2, 1));

            var profilePageControl = CreateProfilePageControl();
            GetGrid().SetControl(0, 0, profilePageControl);

            var detailsTableControl = GetDetailsTableControl();

            detailsTableControl.BhK.A(mModel);

            // The WPF table is wrapped in a NativeControl. A new GUID string gives each wrapper
            // its own name.
            GetGrid().SetControl(1, 0, new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(detailsTableControl)));
        }

        /// <summary>
        ///     Создает контрол таблицы параметров профиля МП-Трубы.
        /// </summary>
        /// <returns></returns>
        private MetalRodProfileDetailsTableControl GetDetailsTableControl()
        {
            mDetailsTable = new MetalRodProfileDetailsTableControl();

            return mDetailsTable;
        }

        private GridControl CreateProfilePageControl()
        {
            mSelector = new ProfileSelectorControl(mModel, ProfileResources.ResourceText21(), mModel.a(), mContainer, null);

            mSelector.ProfileChanged += OnProfileChanged;
            mSelector.CellsChanged += OnCellsChanged;

            return mSelector.GetGridControl();
        }
        private void OnCellsChanged(Object sender, EventArgs e)
        {
            CellsChanged?.Invoke(this, e);
        }
        #endregion Создание

        #region Работа с событиями

        private void OnProfileChanged(Object sender, ProfileSelectionChangedArgs e)
        {
            Status.SteelSection profile = e.GetProfile();
            string material = e.GetMaterial();

            // If the event carries no profile, the value returned by the model's A() is used
            // instead, and it is written back along with the material.
            if (profile == null)
            {
                profile = mModel.A();
            }

            mModel.A(profile);
            mModel.a(material);

            mDetailsTable.BhK.A(mModel);
            // Refreshed passes on the selector as the sender, while CellsChanged passes this host.
            Refreshed?.Invoke(sender, e);
        }
        #endregion Работа с событиями

        #region Публичные методы

        /// <summary>
        /// The given model goes to the selector and the table, but mModel is not replaced. Later
        /// selector changes are therefore still written into the model passed to the constructor.
        /// </summary>
        public void ApplyModel(Domain2.ProfileSelectionModel model, string material)
        {
            mSelector.UpdateSelection(model, material);
            mDetailsTable.BhK.A(model);
        }
        #endregion Публичные методы
    }
}
