using System.Linq;
using App.Strings;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    /// Панель конфигурации к параметрам соединительного элемента.
    /// </summary>
    /// <remarks>
    /// В конфигурацию входит выбор половины соединительного элемента.
    /// </remarks>
    public class TypeFilterPanel
    {
        /// <summary>
        /// Контроллер UI конфигурации к параметрам.
        /// </summary>
        private readonly N.SelectionGroup<Category> selector;

        /// <summary>
        /// Группа элементов пользовательского выбора.
        /// </summary>
        private FrameControl frame;

        /// <summary>
        /// Контейнер UI-элементов панели.
        /// </summary>
        private GridControl grid;

        /// <summary>
        /// Событие определения типа половины соединительного элемента,
        /// выбранного пользователем в интерфейсе.
        /// </summary>
        private System.EventHandler<Category> selectionChanged;

        /// <summary>
        /// Создаёт объект для выбора половины соединительного элемента.
        /// </summary>
        /// <param name="types">
        /// Допустимые типы половины соединительного элемента;
        /// если не заданы, доступны все.
        /// </param>
        public TypeFilterPanel(System.Collections.Generic.HashSet<Category> types = null)
        {
            // A null set means every category is offered; an empty set is kept as given and leaves
            // the selector with no choices.
            types ??= new System.Collections.Generic.HashSet<Category>
            {
                Category.GroupA, Category.GroupB, Category.GroupC
            };

            // The full list is built in a fixed order and then filtered, so the remaining choices
            // keep the order A, B, C whatever order the set enumerates in.
            var items = new System.Collections.Generic.List<m.ChoiceItem>
                {
                    new m.ChoiceItem(Category.GroupA, Q.ParameterResources.C()),
                    new m.ChoiceItem(Category.GroupB, Q.ParameterResources.c()),
                    new m.ChoiceItem(Category.GroupC, Q.ParameterResources.D())
                }.Where(item => types.Contains((Category)item.Type))
                 .ToList();

            // The selector gets its items before its change handler is attached and before its
            // grid is placed in the frame.
            selector = new N.SelectionGroup<Category>();
            selector.A(items);
            // The selector reports the choice as object; it is cast back to Category here, so
            // items must carry Category values or the cast throws.
            selector.A((object _, object type) => selectionChanged?.Invoke(_, (Category)type));

            frame = new FrameControl
            {
                HeaderText = StringTable.GetString385()
            };

            // The same grid from selector.B() is also returned by TypeGrid, so a caller that
            // places TypeGrid elsewhere moves a control that already belongs to this frame.
            frame.Children.Add(selector.B());

            // A one-cell grid holds only the frame; Grid() is the container callers place on the
            // dialog.
            SetGrid(new GridControl
            {
                RowCount = 1,
                ColumnCount = 1
            });
            Grid().SetControl(0, 0, frame);
        }

        /// <summary>
        /// Обновляет интерфейс в сторону выбора указанного вида элемента.
        /// </summary>
        /// <param name="type">
        /// Выбранный вид элемента соединительного элемента.
        /// </param>
        public void SelectType(Category type) => selector.A(type);

        #region Соединения

        /// <summary>
        /// Контейнер UI-элементов панели.
        /// </summary>
        public GridControl Grid() => grid;

        /// <summary>
        /// Контейнер UI-элементов панели.
        /// </summary>
        private void SetGrid(GridControl _) => grid = _;

        #endregion
        #region Соединения

        /// <summary>
        /// Контейнер UI-элементов панели.
        /// </summary>
        public GridControl TypeGrid() => selector.B();

        #endregion
        #region События

        /// <summary>
        /// Событие определения типа половины соединительного элемента,
        /// выбранного пользователем в интерфейсе.
        /// </summary>
        public void AddSelectionChanged(System.EventHandler<Category> _) => selectionChanged += _;

        public event System.EventHandler<Category> SelectionChanged
        {
            add => AddSelectionChanged(value);
            remove => RemoveSelectionChanged(value);
        }

        /// <summary>
        /// Событие определения типа половины соединительного элемента,
        /// выбранного пользователем в интерфейсе.
        /// </summary>
        public void RemoveSelectionChanged(System.EventHandler<Category> _) => selectionChanged -= _;

        #endregion
    }
}
