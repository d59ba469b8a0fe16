using System.Windows;
using System.Windows.Controls;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming
{
    /// <summary>
    /// Класс контрола по определению состояния в локальных и глобальных настроек обрез.
    /// </summary>
    public partial class BeamsOnPathTrimIndividualControl : UserControl
    {
        /// <summary>
        /// Идентификатор свойства, определяющего размер кнопки не только шириной, но и высотой.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty ButtonWidthHeightProperty = DependencyProperty.Register(
                                                                                "ButtonWidthHeight",
                                                                                typeof(int),
                                                                                typeof(BeamsOnPathTrimIndividualControl),
                                                                                new PropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// Идентификатор свойства, определяющего глобальный режим обрезки.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty IsGlobalProperty = DependencyProperty.Register(
                                                                        "IsGlobal",
                                                                        typeof(bool),
                                                                        typeof(BeamsOnPathTrimIndividualControl),
                                                                        new PropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// Создает и инициализирует объект <see cref="BeamsOnPathTrimIndividualControl"/>
        /// </summary>
        public BeamsOnPathTrimIndividualControl()
        {
            InitializeComponent();
            // The view model is set up on Loaded rather than here. By then the two-argument
            // constructor has assigned IsGlobal after calling this().
            Loaded += Execute;
        }

        /// <summary>
        /// Обрабатывает событие загрузки формы.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void Execute(object sender, RoutedEventArgs e)
        {
            // Passes the IsGlobal value as it stands at load time, then rebuilds the options to
            // match it.
            this.viewModel.SetIndividualMode(IsGlobal);
            this.viewModel.RebuildOptions();
        }

        /// <summary>
        /// Создает и инициализирует объект <see cref="BeamsOnPathTrimIndividualControl"/>
        /// </summary>
        public BeamsOnPathTrimIndividualControl(int buttonWidthHeight, bool isGlobal) : this()
        {
            // Runs after this(), so these values are already in place when Loaded fires.
            ButtonWidthHeight = buttonWidthHeight;
            IsGlobal = isGlobal;
        }

        /// <summary>
        /// Получает/задает размер кнопки не только шириной, но и высотой.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public int ButtonWidthHeight
        {
            get { return (int)GetValue(ButtonWidthHeightProperty); }
            set { SetValue(ButtonWidthHeightProperty, value); }
        }

        /// <summary>
        /// Получает/задает значение, определяющее глобальный режим обрезки.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public bool IsGlobal
        {
            get { return (bool)GetValue(IsGlobalProperty); }
            set { SetValue(IsGlobalProperty, value); }
        }
    }
}
