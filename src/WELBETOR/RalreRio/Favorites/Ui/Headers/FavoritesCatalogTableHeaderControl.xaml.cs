/*
 * Header cell for a favorites table that exposes its state as dependency properties for XAML
 * binding: first and last position flags, a checked flag, two images, and a command with its
 * parameter. When the favorite toggle handler runs, the control packs the bound parameter and the
 * current IsChecked value into a new CommandArgs and executes the bound command if that command
 * accepts it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using App.Text;
using FavoriteContracts;

namespace WELBETOR.RalreRio.Favorites.Ui.Headers
{
    /// <summary>
    /// Interaction logic for FavoritesCatalogTableHeaderControl.xaml
    /// </summary>
    public partial class FavoritesCatalogTableHeaderControl : global::System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Each property is registered under a name returned by StringPool instead of a string
        /// literal; IsFirst, IsLast and IsChecked default to false.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty IsFirstProperty = DependencyProperty.Register(StringPool.GetLazyString33(), typeof(bool), typeof(FavoritesCatalogTableHeaderControl), new PropertyMetadata(false));
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty IsLastProperty = DependencyProperty.Register(StringPool.GetLazyString34(), typeof(bool), typeof(FavoritesCatalogTableHeaderControl), new PropertyMetadata(false));
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(StringPool.GetLazyString35(), typeof(bool), typeof(FavoritesCatalogTableHeaderControl), new PropertyMetadata(false));
        /// <summary>
        /// The two image properties are registered without metadata, so they stay null until bound
        /// or set.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty FavoriteActiveImageSourceProperty = DependencyProperty.Register(StringPool.GetLazyString36(), typeof(ImageSource), typeof(FavoritesCatalogTableHeaderControl));
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty FavoriteInactiveImageSourceProperty = DependencyProperty.Register(StringPool.GetLazyString37(), typeof(ImageSource), typeof(FavoritesCatalogTableHeaderControl));
        /// <summary>
        /// Command and parameter are read afresh each time the toggle handler runs, so rebinding
        /// them takes effect on the next toggle.
        /// </summary>
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty FavoriteCommandProperty = DependencyProperty.Register(StringPool.GetLazyString38(), typeof(ICommand), typeof(FavoritesCatalogTableHeaderControl));
        [global::System.Reflection.Obfuscation(Exclude = true)]
        public static readonly DependencyProperty FavoriteCommandParameterProperty = DependencyProperty.Register(StringPool.GetLazyString39(), typeof(object), typeof(FavoritesCatalogTableHeaderControl));

        [global::System.Reflection.Obfuscation(Exclude = true)]
        public bool IsFirst
        {
            get => (bool)GetValue(IsFirstProperty);
            set => SetValue(IsFirstProperty, value);
        }

        [global::System.Reflection.Obfuscation(Exclude = true)]
        public bool IsLast
        {
            get => (bool)GetValue(IsLastProperty);
            set => SetValue(IsLastProperty, value);
        }


        [global::System.Reflection.Obfuscation(Exclude = true)]
        public bool IsChecked
        {
            // This is the value copied into CommandArgs, so the command sees whatever IsChecked
            // holds at the moment the handler runs.
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        [global::System.Reflection.Obfuscation(Exclude = true)]
        public ImageSource FavoriteActiveImageSource
        {
            get => GetValue(FavoriteActiveImageSourceProperty) as ImageSource;
            set => SetValue(FavoriteActiveImageSourceProperty, value);
        }

        [global::System.Reflection.Obfuscation(Exclude = true)]
        public ImageSource FavoriteInactiveImageSource
        {
            get => GetValue(FavoriteInactiveImageSourceProperty) as ImageSource;
            set => SetValue(FavoriteInactiveImageSourceProperty, value);
        }

        [global::System.Reflection.Obfuscation(Exclude = true)]
        public ICommand FavoriteCommand
        {
            // Returns null when nothing is set or the value is not an ICommand, which makes the
            // toggle handler return without doing anything.
            get => GetValue(FavoriteCommandProperty) as ICommand;
            set => SetValue(FavoriteCommandProperty, value);
        }

        [global::System.Reflection.Obfuscation(Exclude = true)]
        public object FavoriteCommandParameter
        {
            get => GetValue(FavoriteCommandParameterProperty);
            set => SetValue(FavoriteCommandParameterProperty, value);
        }

        public FavoritesCatalogTableHeaderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Фейковая реализация для корректной биндинг Ui действия
        /// </summary>
        /// <param name="propertyName">Имя биндинг свойства</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The delegate is copied first so that a handler removed between the null check and
            // the call cannot cause a null reference; the property name defaults to the calling
            // member's name.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region обработчики событий

        /// <summary>
        /// Builds a new CommandArgs on every call carrying FavoriteCommandParameter and IsChecked,
        /// so the command receives the checked state together with its parameter.
        /// </summary>
        private void ToggleButtonFavorite_OnChecked(object sender, RoutedEventArgs e)
        {
            var command = FavoriteCommand;
            if (command == null) return;
            var parameter = new CommandArgs();
            parameter.SetParameter(FavoriteCommandParameter);
            parameter.SetIsChecked(IsChecked);
            // CanExecute gets the same CommandArgs instance that Execute receives, so a command
            // can decide from IsChecked as well as from the parameter; if it declines, nothing
            // happens.
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
        #endregion


        /// <summary>
        /// Raised only through OnPropertyChanged, with the name of the member that called it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
