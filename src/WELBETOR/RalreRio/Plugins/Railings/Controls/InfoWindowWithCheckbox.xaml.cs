using System.Windows;
using System.ComponentModel;
using System.Reflection;
using App.Text.Railings;

namespace WELBETOR.RalreRio.Plugins.Railings.Controls
{
    /// <summary>
    /// Логика взаимодействия для InfoWindowWithCheckbox.xaml
    /// </summary>
    public partial class InfoWindowWithCheckbox : Window, INotifyPropertyChanged
    {
        #region Свойства
        /// <summary>
        /// Заголовок для окна
        /// </summary>
        string _WindowTitle = null;
        /// <summary>
        /// The XAML binds to this by name through DataContext = this, so renaming it breaks the
        /// title binding without a compile error.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string WindowTitle {
            get
            {
                return _WindowTitle;
            }
            set
            {
                _WindowTitle = value;
                // The string must match the property name exactly, or the bound view keeps showing
                // the old value.
                OnPropertyChanged("WindowTitle");
            }
        }
        /// <summary>
        /// Текст сообщения крыжтким в сообщении, и кнопок только Ок – по-умолчанию
        /// </summary>
        string _MessageText = null;
        [Obfuscation(Exclude = true)]
        public string MessageText {
            get
            {
                return _MessageText;
            }
            set
            {
                _MessageText = value;
                OnPropertyChanged("MessageText");
            }
        }

        /// <summary>
        /// Текст крыжтка в сообщении, и кнопок только Ок – по-умолчанию
        /// </summary>
        string _CheckBoxLabel = null;
        [Obfuscation(Exclude = true)]
        public string CheckBoxLabel {
            get
            {
                return _CheckBoxLabel;
            }
            set
            {
                _CheckBoxLabel = value;
                OnPropertyChanged("CheckBoxLabel");
            }
        }

        /// <summary>
        /// Ширина сообщения
        /// </summary>
        double _MinimumWidth = 450;
        public double GetPreferredWidth()
        {
            return _MinimumWidth;
        }
        public void SetPreferredWidth(double value)
        {
            _MinimumWidth = value;
            OnPropertyChanged("MinimumWidth");
        }
        private string _checkBoxSettingKey = StringTable.GetString0();
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        /// <summary>
        /// DataContext is set before InitializeComponent so the bindings resolve against this
        /// window as the XAML loads. This overload leaves title, message and label null until they
        /// are set.
        /// </summary>
        public InfoWindowWithCheckbox(string checkBoxSettingKey)
        {
            this.DataContext = this;
            InitializeComponent();
            _checkBoxSettingKey = checkBoxSettingKey;
        }

        /// <summary>
        /// Окно с информацией, которую отображать в диалоговом окне
        /// </summary>
        /// <param name="checkBoxSettingKey">Отключить отображение эого сообщения в дальнейшем</param>
        /// <param name="windowTitle">Заголовок окна</param>
        /// <param name="messageText">Информационное сообщение</param>
        /// <param name="checkBoxLabel">Крыжток с опцией</param>
        public InfoWindowWithCheckbox(string checkBoxSettingKey, string windowTitle, string messageText, string checkBoxLabel)
        {
            // Values are assigned after InitializeComponent. Each setter raises PropertyChanged,
            // so the bindings already created pick them up.
            this.DataContext = this;
            InitializeComponent();
            _checkBoxSettingKey = checkBoxSettingKey;
            WindowTitle = windowTitle;
            MessageText = messageText;
            CheckBoxLabel = checkBoxLabel;
        }


        #region Обработка событий
        /// <summary>
        /// Only a checked box writes the setting, and unchecking never removes an earlier "true".
        /// The value is stored under the key passed to the constructor. IsChecked.Value relies on
        /// the box not being three-state, so IsChecked is never null.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Запись с сохранением крыжтка, что не отображать его в дальнейшем
            if (OptionCheckBox.IsChecked.Value)
            {
                global::Localization.SettingsProvider.Default.UserSettings.AddSetting(StringTable.GetString270(), _checkBoxSettingKey, "true");
            }
            this.Close();
        }
        #endregion
        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
