using App.Commands;
using TFlex.Dialogs;
using System.Windows;

namespace App.Controls
{
    /// <summary>
    /// Обёртка над элементом управления для отображения и редактирования данных
    /// </summary>
    public abstract class WrappedControlBase : ControlBase
    {
        /// <summary>
        /// Both flags start as true in the constructor, but the inner controls are not synced until
        /// Show, Hide, Enable or Disable is first called.
        /// </summary>
        private bool isVisible;
        private bool isEnabled;

        /// <summary>
        /// Получить элемент управления
        /// </summary>
        public abstract TFlex.Dialogs.BaseControl GetControl();

        protected abstract void OnEnabledChanged();

        protected abstract void OnVisibilityChanged();

        /// <summary>
        /// Получить значение, показывающее доступен ли элемент управления для редактирования
        /// </summary>
        public bool IsEnabled()
        {
            return isEnabled;
        }

        /// <summary>
        /// Установить значение, показывающее доступен ли элемент управления для редактирования
        /// </summary>
        private void SetEnabled(bool value)
        {
            // The flag is set before the callback runs, so overrides that read IsEnabled() see the
            // new value. The callback fires even when the value does not change.
            isEnabled = value;
            OnEnabledChanged();
        }

        /// <summary>
        /// Получить значение, показывающее будет ли виден элемент управления или НЕТ
        /// </summary>
        public bool IsVisible()
        {
            return isVisible;
        }

        /// <summary>
        /// Установить значение, показывающее будет ли виден элемент управления или НЕТ
        /// </summary>
        private void SetVisible(bool value)
        {
            // The flag is set before OnVisibilityChanged runs, so overrides read the new value.
            isVisible = value;
            OnVisibilityChanged();
        }

        /// <summary>
        /// Сделать видимым
        /// </summary>
        public void Show()
        {
            SetVisible(true);
        }

        /// <summary>
        /// Сделать не видимым
        /// </summary>
        public void Hide()
        {
            SetVisible(false);
        }

        /// <summary>
        /// Сделать доступным
        /// </summary>
        public void Enable()
        {
            SetEnabled(true);
        }

        /// <summary>
        /// Сделать недоступным
        /// </summary>
        public void Disable()
        {
            SetEnabled(false);
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        protected WrappedControlBase()
        {
            isEnabled = true;
            isVisible = true;
        }
    }
}
