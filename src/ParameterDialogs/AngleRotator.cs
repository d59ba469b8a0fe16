using System;
using System.Globalization;
using App.Text.Railings;
using WELBETOR.RalreRio.Presentation.Controls;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    ///     Контрол задания угла поворота.
    /// </summary>
    public class AngleRotator
    {
        /// <summary>
        ///     Признак подавления события изменения угла.
        /// </summary>
        private bool _isUpdating;
        
        /// <summary>
        ///     Текстовый контрол для отображения значения угла.
        /// </summary>
        private readonly StaticTextControl _lineTiltTextControl;
        
        /// <summary>
        ///     Кнопка поворота на 90 градусов.
        /// </summary>
        private IconButton _rotationRotationAxesButton;
        
        /// <summary>
        ///     Элементы контрола.
        /// </summary>
        private J.ParameterValue[] _items;

        /// <summary>
        ///     Группа контролов, в которую входит контрол.
        /// </summary>
        private GridControl _groupControl;
        
        /// <summary>
        ///     Контейнер содержимого.
        /// </summary>
        private GridControl _mouseHorizontalBar;

        /// <summary>
        ///     Значение угла.
        /// </summary>
        private double _angle;

        /// <summary>
        ///     Группа контролов, в которую входит контрол.
        /// </summary>
        public GridControl RootGrid
        {
            get => _groupControl;
            set => _groupControl = value;
        }

        /// <summary>
        ///     Контейнер содержимого.
        /// </summary>
        protected GridControl ContentControl
        {
            get => _mouseHorizontalBar;
            set => _mouseHorizontalBar = value;
        }

        /// <summary>
        ///     Значение угла.
        /// </summary>
        public double Angle => _angle;

        /// <summary>
        ///     Задать значение угла и отобразить его.
        /// </summary>
        /// <param name="value">Значение угла.</param>
        /// <param name="isAvailable">Доступно ли значение угла.</param>
        public void SetAngle(double value, bool isAvailable)
        {
            // When the value is unavailable the stored angle is reset to 0, so the next click of
            // the rotate button starts from 0 and shows 90.
            if (!isAvailable)
            {
                _angle = 0;
                // SetAngle never raises AngleChanged, whatever SuppressEvents holds; only the
                // button click does.
                _lineTiltTextControl.Text = Localization.Resources2.by();
            }
            else
            {
                _angle = value;
                _lineTiltTextControl.Text = GetLineTiltString();
            }
        }

        /// <summary>
        ///     Получить строковое значение угла.
        /// </summary>
        /// <returns>Строковое значение угла.</returns>
        private string GetLineTiltString()
        {
            // The angle text is built with the default culture and the resulting string is then
            // passed through a fixed culture, so only the number's own formatting depends on the
            // current thread culture.
            return (_angle.ToString() + StringTable.GetString363()).ToString(new CultureInfo(StringTable.GetString364()));
        }

        /// <summary>
        ///     Видимость контрола.
        /// </summary>
        public bool RootVisible
        {
            get => _groupControl.IsVisible;
            set => _groupControl.IsVisible = value;
        }

        /// <summary>
        ///     Признак того, активен ли контрол.
        /// </summary>
        public bool RootEnabled
        {
            get => _groupControl.IsEnabled;
            set => _groupControl.IsEnabled = value;
        }

        /// <summary>
        ///     Признак подавления события изменения угла.
        /// </summary>
        public bool SuppressEvents
        {
            get => _isUpdating;
            set => _isUpdating = value;
        }

        /// <summary>
        ///     Событие изменения угла.
        /// </summary>
        public event EventHandler AngleChanged;

        /// <summary>
        ///     Инициировать новый экземпляр класса <see cref="AngleRotator"/>.
        /// </summary>
        /// <param name="lineTilt">Значение угла.</param>
        public AngleRotator(double lineTilt)
        {
            _angle = lineTilt;

            // The text control is created before the layout, because CreateBlockControls places it
            // into the grid and would get a null reference otherwise.
            StaticTextControl textControl = new StaticTextControl() { Text = GetLineTiltString() };
            textControl.HorizontalAlignment = HorizontalAlignment.Stretch;
            _lineTiltTextControl = textControl;
            // ContentControl must exist before CreateBlockControls, which puts it into the first
            // cell of the horizontal bar.
            ContentControl = new GridControl(StringTable.GetString365(), 1, 1);
            CreateBlockControls();
        }

        /// <summary>
        ///     Создать блок контролов.
        /// </summary>
        private void CreateBlockControls()
        {
            CreateRotationAxesButton();
            GridControl horizontalBar = new GridControl(StringTable.GetString366(), 1, 2);
            // The ratios give 83% of the row width to the content container and 17% to the angle
            // label and its button.
            horizontalBar.WidthRatios[0] = 0.83; horizontalBar.WidthRatios[1] = 0.17;

            GridControl lineTiltGridControl = new GridControl(StringTable.GetString366(), 1, 2);
            lineTiltGridControl.HorizontalAlignment = HorizontalAlignment.Stretch;
            lineTiltGridControl.SetControl(0, 0, _lineTiltTextControl);
            lineTiltGridControl.SetControl(0, 1, new NativeControl()
            {
                Window = new WPFWindow(_rotationRotationAxesButton)
            });

            horizontalBar.SetControl(0, 0, ContentControl);
            horizontalBar.SetControl(0, 1, lineTiltGridControl);

            _groupControl = new GridControl(StringTable.GetString367(), 1, 1);
            _groupControl.SetControl(0, 0, horizontalBar);
        }

        /// <summary>
        ///     Создать кнопку поворота.
        /// </summary>
        private void CreateRotationAxesButton()
        {
            // The command's can-execute check always returns true, so the button can be clicked
            // whenever the group itself is enabled.
            _rotationRotationAxesButton = new IconButton()
            {
                Width = 26, Height = 26, IconWidth = 16, IconHeight = 16,
                Icon = global::c.IconProvider.A(global::m.RotateButtonImage.bi()),
                Command = new global::A.DelegateCommand(new Action<object>(LineTiltButtonCommand_Execute), (param) => { return true; })
            };
        }

        /// <summary>
        ///     Обработать нажатие на кнопку поворота.
        /// </summary>
        private void LineTiltButtonCommand_Execute(object param)
        {
            _angle += 90;
            // The angle stays in [0, 360) as long as it starts there: 270 plus 90 gives 360, which
            // wraps to 0. A starting value of 400 would become 490 and then 130, so one
            // subtraction is enough only for inputs below 270.
            if (_angle >= 360) _angle -= 360;
            _lineTiltTextControl.Text = GetLineTiltString();
            // The displayed text is updated even while events are suppressed, so the label always
            // matches the stored angle and only the notification is skipped.
            if (!_isUpdating) AngleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Задать элементы контрола.
        /// </summary>
        /// <param name="items">Элементы контрола.</param>
        public void SetItems(J.ParameterValue[] items) => _items = items;
    }
}
