/*
 * Builds one dialog row that pairs an object picker with an angle readout and a rotate button, and
 * exposes the picker's drop and change notifications plus a rotation notification as thread-safe
 * events. The angle lives in _angle, is written only through ApplyAngle, and so stays in [0, 360)
 * for finite input; it is shown as culture-formatted text with a suffix. Each button press adds 90
 * degrees through ApplyAngle and then raises the rotation event, unless a RunSilently call is in
 * progress. ApplyAngle itself raises no event, so callers can load an angle from a model without
 * feedback.
 */
namespace App.Options
{
    internal sealed class AngleInputRow
    {
        #region Fields

        /// <summary>
        /// Контрол.
        /// </summary>
        private readonly j.ObjectPicker _picker;

        /// <summary>
        /// Контрол текста с градусами.
        /// </summary>
        private readonly TFlex.Dialogs.StaticTextControl _angleText;

        /// <summary>
        /// Кнопка.
        /// </summary>
        private readonly WELBETOR.RalreRio.Presentation.Controls.IconButton _rotateButton;

        /// <summary>
        /// <see langword="true"/>, если <see cref="OnRotateClicked(object)"/> не должен вызывать событие.
        /// </summary>
        private bool _isSilent;

        /// <summary>
        /// Контрол.
        /// </summary>
        private readonly TFlex.Dialogs.GridControl _grid;

        /// <summary>
        /// Угол.
        /// </summary>
        private double _angle;

        /// <summary>
        /// Событие, вызываемое при выборе элемента.
        /// </summary>
        private System.EventHandler<K.ItemDropEventArgs> _itemDropped;

        /// <summary>
        /// Событие, вызываемое при изменении выбора.
        /// </summary>
        private System.EventHandler _changed;

        /// <summary>
        /// Событие, вызываемое при повороте угла.
        /// </summary>
        private System.EventHandler _rotated;

        #endregion

        #region Constructors

        public AngleInputRow(string label, Bootstrap.IResolver options, System.Func<a.SectionRecord, bool> filter = null)
        {
            // The filter is passed through unchanged, so its default of null reaches the picker as
            // is.
            _picker = new j.ObjectPicker(null, label, null, options, filter);
            // Picker notifications are relayed through private handlers, so subscribers of this
            // row receive them through its own events.
            _picker.AddItemDroppedHandler(new System.EventHandler<K.ItemDropEventArgs>(OnItemDropped));
            _picker.AddChangedHandler(new System.EventHandler(OnPickerChanged));

            _angleText = new TFlex.Dialogs.StaticTextControl
            {
                HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Right
            };
            // A 26 by 26 button with a 16 by 16 icon; the command's can-execute predicate always
            // returns true, so the command never disables rotation.
            _rotateButton = new WELBETOR.RalreRio.Presentation.Controls.IconButton
            {
                Width = 26.0,
                Height = 26.0,
                IconWidth = 16.0,
                IconHeight = 16.0,
                Icon = c.IconProvider.A(N.AngleRowImages.bi()),
                Command = new A.RotateCommand(OnRotateClicked, p => true)
            };
            // Right cell: a right-aligned 1 by 2 grid holding the angle text and, beside it, the
            // button wrapped for WPF hosting.
            TFlex.Dialogs.GridControl stateWrapper = DialogTabBase.CreateGrid(1, 2);
            stateWrapper.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Right;
            stateWrapper.SetControl(0, 0, _angleText);
            stateWrapper.SetControl(0, 1, new TFlex.Dialogs.NativeControl
            {
                Window = new TFlex.Dialogs.WPFWindow(_rotateButton)
            });

            TFlex.Dialogs.GridControl root = DialogTabBase.CreateGrid(1, 2);
            // The picker gets 83% of the row width and the angle cell 17%; the two ratios sum to
            // 1.
            root.WidthRatios[0] = 0.83;
            root.WidthRatios[1] = 0.17;
            root.SetControl(0, 0, _picker.GetControl());
            root.SetControl(0, 1, stateWrapper);
            _grid = root;

            // Initialises the readout, so the text shows the formatted zero angle before any
            // rotation or model value arrives.
            ApplyAngle(0.0);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Контрол.
        /// </summary>
        public TFlex.Dialogs.GridControl GetGrid() => 
            _grid;

        /// <summary>
        /// Значение угла.
        /// </summary>
        public double GetAngle() =>
            _angle;

        /// <summary>
        /// Значение угла.
        /// </summary>
        private void SetAngle(double value) => 
            _angle = value;

        #endregion

        #region Events

        /// <summary>
        /// Подписывает обработчик на выбор элемента.
        /// </summary>
        /// <summary>
        /// Subscribes to the dropped items under the name the groups page calls it by.
        /// </summary>
        public void A(System.EventHandler<K.ItemDropEventArgs> handler) => AddItemDropped(handler);

        /// <summary>
        /// Lock-free subscribe: combine with the current delegate and swap in only if the field is
        /// unchanged, retrying otherwise, so concurrent subscriptions are not lost. The other add
        /// and remove methods here follow the same loop.
        /// </summary>
        public void AddItemDropped(System.EventHandler<K.ItemDropEventArgs> handler)
        {
            System.EventHandler<K.ItemDropEventArgs> oldHandler = _itemDropped;
            System.EventHandler<K.ItemDropEventArgs> newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler<K.ItemDropEventArgs> newValue = (System.EventHandler<K.ItemDropEventArgs>)System.Delegate.Combine(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _itemDropped, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Отписывает обработчик от выбора элемента.
        /// </summary>
        public void RemoveItemDropped(System.EventHandler<K.ItemDropEventArgs> handler)
        {
            // Removing a handler that was never added produces the same delegate, so the swap
            // succeeds on the first pass and nothing changes.
            System.EventHandler<K.ItemDropEventArgs> oldHandler = _itemDropped;
            System.EventHandler<K.ItemDropEventArgs> newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler<K.ItemDropEventArgs> newValue = (System.EventHandler<K.ItemDropEventArgs>)System.Delegate.Remove(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _itemDropped, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Подписывает обработчик на изменение выбора.
        /// </summary>
        public void AddChanged(System.EventHandler handler)
        {
            System.EventHandler oldHandler = _changed;
            System.EventHandler newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler newValue = (System.EventHandler)System.Delegate.Combine(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _changed, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Отписывает обработчик от изменения выбора.
        /// </summary>
        public void RemoveChanged(System.EventHandler handler)
        {
            System.EventHandler oldHandler = _changed;
            System.EventHandler newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler newValue = (System.EventHandler)System.Delegate.Remove(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _changed, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Подписывает обработчик на поворот угла.
        /// </summary>
        public void AddRotated(System.EventHandler handler)
        {
            System.EventHandler oldHandler = _rotated;
            System.EventHandler newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler newValue = (System.EventHandler)System.Delegate.Combine(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _rotated, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Отписывает обработчик от поворота угла.
        /// </summary>
        public void RemoveRotated(System.EventHandler handler)
        {
            System.EventHandler oldHandler = _rotated;
            System.EventHandler newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler newValue = (System.EventHandler)System.Delegate.Remove(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _rotated, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Устанавливает значение выбора.
        /// </summary>
        public void SetCellValue(D.ItemValue value, string text) =>
            _picker.Show(value, text);

        /// <summary>
        /// Устанавливает значение.
        /// </summary>
        public void ApplyAngle(double value)
        {
            // Normalises before storing and formatting: 450 becomes 90 and -90 becomes 270, and
            // the readout always matches the stored value.
            SetAngle(NormalizeAngle(value));
            // The text uses the current culture, so 22.5 appears with a comma separator under
            // cultures that use one; a suffix from the string table follows.
            _angleText.Text = FormatAngle(GetAngle());
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Поворачивает угол на 90 градусов.
        /// </summary>
        private void OnRotateClicked(object parameter)
        {
            // Example: from 270, adding 90 gives 360, which normalises to 0. The angle and text
            // are updated before the event fires, so handlers reading GetAngle see the new value;
            // silence blocks only the event, not the rotation.
            ApplyAngle(GetAngle() + 90.0);
            if (!_isSilent)
                _rotated?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Выполняет действие без вызова событий.
        /// </summary>
        internal void RunSilently(System.Action action)
        {
            // The previous flag is saved and restored rather than cleared, so nested RunSilently
            // calls keep the outer silence, and the finally block restores it even when the action
            // throws.
            bool wasSilent = _isSilent;
            _isSilent = true;
            try
            {
                action();
            }
            finally
            {
                _isSilent = wasSilent;
            }
        }

        /// <summary>
        /// Приводит угол в диапазон [0; 360).
        /// </summary>
        private static double NormalizeAngle(double value)
        {
            // The C# remainder keeps the sign of the dividend (-450 % 360 = -90), so negative
            // results are shifted up by 360 to land in range, giving 270. NaN or infinite input
            // yields NaN, which passes the check unchanged.
            double result = value % 360.0;
            if (result < 0.0)
                result += 360.0;
            return result;
        }

        /// <summary>
        /// Приводит значение угла к строковому виду.
        /// </summary>
        private static string FormatAngle(double value) =>
            value.ToString(System.Globalization.CultureInfo.CurrentCulture) + App.Strings.StringTable.GetString70();

        /// <summary>
        /// The picker's own sender is forwarded, unlike the rotation event, which reports this row
        /// as sender.
        /// </summary>
        private void OnItemDropped(object sender, K.ItemDropEventArgs e) =>
            _itemDropped?.Invoke(sender, e);

        /// <summary>
        /// RunSilently has no effect on change notifications; only the rotation event checks the
        /// silent flag.
        /// </summary>
        private void OnPickerChanged(object sender, System.EventArgs e) =>
            _changed?.Invoke(sender, e);

        #endregion
    }
}
