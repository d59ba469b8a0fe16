using a;
using System;
using System.Collections.Generic;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    /// Панель конфигурации к параметрам соединительного элемента.
    /// </summary>
    /// <remarks>
    /// В конфигурацию входит выбор вида соединительного элемента.
    /// </remarks>
    public class ModePanel
    {
        /// <summary>
        /// Контроллер UI конфигурации к параметрам.
        /// </summary>
        private readonly N.SelectionGroup<ElementKind> modeSelector;

        /// <summary>
        /// Контейнер UI-элементов панели.
        /// </summary>
        public GridControl Grid()
        {
            return grid;
        }

        /// <summary>
        /// Контейнер UI-элементов панели.
        /// </summary>
        private GridControl grid;

        /// <summary>
        /// Контейнер UI-элементов панели.
        /// </summary>
        private void SetGrid(GridControl _)
            => grid = _;

        /// <summary>
        /// Событие определения вида соединительного элемента,
        /// выбранного пользователем в интерфейсе.
        /// </summary>
        private EventHandler<ElementKind> modeChanged;

        /// <summary>
        /// Создаёт объект для выбора вида соединительного элемента.
        /// </summary>
        public ModePanel()
        {
            // Only two choices are offered. The other kinds are shown through NormalizeMode.
            var items = new List<m.ChoiceItem>
            {
                new m.ChoiceItem(ElementKind.CBA, Q.ParameterResources.E()),
                new m.ChoiceItem(ElementKind.CAR, Q.ParameterResources.d())
            };

            modeSelector = new N.SelectionGroup<ElementKind>();

            modeSelector.A(items);
            // The selected value is cast to ElementKind, so items must carry ElementKind values.
            modeSelector.A((_, type) => modeChanged?.Invoke(_, (ElementKind)type));

            SetGrid(new GridControl
            {
                RowCount = 1,
                ColumnCount = 1
            });
            Grid().SetControl(0, 0, modeSelector.B());
        }

        /// <summary>
        /// Обновляет интерфейс в сторону выбора указанного вида элемента.
        /// </summary>
        /// <param name="type">
        /// Выбранный вид элемента соединительного элемента.
        /// </param>
        public void SetMode(ElementKind type)
        {
            // Kinds with no item of their own are mapped onto an offered one before selection.
            var newType = NormalizeMode(type);

            modeSelector.A(newType);
        }

        private static ElementKind NormalizeMode(ElementKind type)
        {
            // CBA, CAg and CAG all display as CBA. Selecting CBA therefore cannot reveal which of
            // the three the model holds.
            if (type == ElementKind.CBA
                || type == ElementKind.CAg
                || type == ElementKind.CAG)
            {
                return ElementKind.CBA;
            }

            // Any other kind is passed through unchanged.
            return type;
        }

        #region Соединения

        /// <summary>
        /// Контейнер UI-элементов панели.
        /// </summary>
        public GridControl ModeGridContent() => modeSelector.B();

        #endregion
        #region События

        /// <summary>
        /// Событие определения вида соединительного элемента,
        /// выбранного пользователем в интерфейсе.
        /// </summary>
        public void AddModeChanged(EventHandler<ElementKind> _)
            => modeChanged += _;

        /// <summary>
        /// Событие определения вида соединительного элемента,
        /// выбранного пользователем в интерфейсе.
        /// </summary>
        public void RemoveModeChanged(EventHandler<ElementKind> _) => modeChanged -= _;

        #endregion
    }
}
