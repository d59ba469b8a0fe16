namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.TogglePanel
{
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ToggleWrapPanelContainer.xaml
    /// </summary>
    public partial class ToggleWrapPanelContainer
    {
        #region Поля

        /// <summary>
        /// Событие смены выбора
        /// </summary>
        public event EventHandler<object> SelectionChanged;

        #endregion // Поля

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="isToggleSelection">Селектор может вести себя, как Toggle Button (тогглить выбор). Р умолчанию false</param>
        /// <param name="buttonWidth">ширина кнопки. По умолчанию <see cref="ToggleWrapPanelContainerViewModel.ButtonWidth"/></param>
        /// <param name="buttonHeight">высота кнопки. По умолчанию <see cref="ToggleWrapPanelContainerViewModel.ButtonHeight"/></param>
        public ToggleWrapPanelContainer(bool isToggleSelection, double? buttonWidth = null, double? buttonHeight = null)
        {
            // This must run first, because viewModel is created by the XAML DataContext and is
            // null before this call.
            InitializeComponent();

            viewModel.SelectedChanged += _viewModelOnSelectChanged;

            viewModel.SetAllowDeselect(isToggleSelection);

            // Null keeps the view model's default of 50, and a value within 0.01 of the current
            // size raises no change.
            if (buttonWidth != null) 
                viewModel.ButtonWidth = (double)buttonWidth;

            if (buttonHeight != null) viewModel.ButtonHeight = (double)buttonHeight;
        }

        #endregion

        #region Методы

        private void _viewModelOnSelectChanged(object sender, object e)
        {
            // Re-raised with the view model as sender and the selected ToggleItem, or null, as the
            // argument.
            SelectionChanged?.Invoke(sender, e);
        }

        #endregion // Методы
    }
}
