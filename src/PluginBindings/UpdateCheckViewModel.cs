namespace PluginBindings;

using D;
using E;
using c;
using Bootstrap;
using UpdateCenter.Ui;
using WELBETOR.RalreRio.UpdateCenter;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

/// <summary>
/// View model for the add-in's overview page; derives from DependencyObject so each exposed value
/// is a WPF dependency property whose changes reach bindings without INotifyPropertyChanged.
/// </summary>
internal class UpdateCheckViewModel : DependencyObject
{
    /// <summary>
    /// Регистрация свойства автоматического обновления плагина
    /// </summary>
    public static readonly DependencyProperty AutomaticUpdatesCheckingEnabledProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString18(), 
            typeof(bool), 
            typeof(UpdateCheckViewModel),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnAutomaticUpdatesCheckingEnabledChanged)));

    /// <summary>
    /// Регистрация свойства версии плагина
    /// </summary>
    public static readonly DependencyProperty VersionProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString19(), 
            typeof(string), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойства об авторских правах
    /// </summary>
    public static readonly DependencyProperty AssemblyCopyrightProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString20(), 
            typeof(string), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистарция свойства сообщения клиенту об обновлениях
    /// </summary>
    public static readonly DependencyProperty UpdatesCheckMessageTextProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString21(), 
            typeof(string), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойства иконки статуса проверки обновлений в окне настроек
    /// </summary>
    public static readonly DependencyProperty UpdateStatusIconProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString22(), 
            typeof(ImageSource), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойства видимости иконки статуса проверки обновлений в окне настроек
    /// </summary>
    public static readonly DependencyProperty UpdateStatusIconVisibilityProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString23(), 
            typeof(Visibility), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойства истечения срока лицензии
    /// </summary>
    public static readonly DependencyProperty IsLicenseExpiredProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString24(), 
            typeof(bool), 
            typeof(UpdateCheckViewModel),
            new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnIsLicenseExpiredChanged)));

    /// <summary>
    /// Регистрация свойства активации плагина на вычислительной системе
    /// </summary>
    public static readonly DependencyProperty IsPluginActivatedProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString25(), 
            typeof(bool), 
            typeof(UpdateCheckViewModel),
            new FrameworkPropertyMetadata(false));

    /// <summary>
    /// Регистрация свойства даты истечения срока лицензии
    /// </summary>
    public static readonly DependencyProperty LicenseExpirationDateProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString26(), 
            typeof(string), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойства сведений клиенту о статусе лицензии
    /// </summary>
    public static readonly DependencyProperty LicenseStatusTextProperty =
        DependencyProperty.Register(
            Strings.StringTable.GetString27(),
            typeof(string),
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойство кнопки проверки обновлений с окне настроек
    /// </summary>
    public static readonly DependencyProperty CheckForUpdatesButtonEnabledProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString28(), 
            typeof(bool), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойства видимости кнопки проверки обновлени
    /// </summary>
    public static readonly DependencyProperty ShowCheckForUpdatesButtonProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString29(), 
            typeof(bool), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойства кнопки загрузки релиза
    /// </summary>
    public static readonly DependencyProperty DownloadUpdatesButtonEnabledProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString30(), 
            typeof(bool), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация свойства тела сообщения о примечаниях к релизу
    /// </summary>
    public static readonly DependencyProperty ReleaseNotesMessageTextProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString31(), 
            typeof(string), 
            typeof(UpdateCheckViewModel));

    /// <summary>
    /// Регистрация URI примечаний о релизе
    /// </summary>
    public static readonly DependencyProperty ReleaseNotesUriProperty = 
        DependencyProperty.Register(
            Strings.StringTable.GetString32(), 
            typeof(Uri), 
            typeof(UpdateCheckViewModel));

    private readonly DW _licensingService;
    private readonly IUpdateService _updateSettingsProvider;
    private readonly IResolver _componentResolver;
    /// <summary>
    /// Loaded once in the constructor and mutated in place by the auto-check callback, so the
    /// instance held here is the one that gets saved back.
    /// </summary>
    private readonly UpdateSettings _updateSettings;
    /// <summary>
    /// Set only by a check: the release value when one is available, empty otherwise or on failure,
    /// and null until the first check completes.
    /// </summary>
    private string _updateCenterUrl;

    /// <summary>
    /// Включена ли автоматическая проверка обновлений в окне настроек
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public bool AutomaticUpdatesCheckingEnabled
    {
        // Reads through as bool? so a missing or non-bool value becomes false instead of throwing.
        get => GetValue(AutomaticUpdatesCheckingEnabledProperty) as bool? == true;
        private set => SetValue(AutomaticUpdatesCheckingEnabledProperty, value);
    }

    /// <summary>
    /// Версия плагина
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public string Version
    {
        get => GetValue(VersionProperty) as string;
        private set => SetValue(VersionProperty, value);
    }

    /// <summary>
    /// Сообщение об авторских правах
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public string AssemblyCopyright
    {
        get => GetValue(AssemblyCopyrightProperty) as string;
        private set => SetValue(AssemblyCopyrightProperty, value);
    }

    /// <summary>
    /// Сообщение о проверке обновлений
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public string UpdatesCheckMessageText
    {
        get => GetValue(UpdatesCheckMessageTextProperty) as string;
        internal set => SetValue(UpdatesCheckMessageTextProperty, value);
    }

    /// <summary>
    /// Иконка проверки обновлений в окне настроек
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public ImageSource UpdateStatusIcon
    {
        get => GetValue(UpdateStatusIconProperty) as ImageSource;
        internal set => SetValue(UpdateStatusIconProperty, value);
    }

    /// <summary>
    /// Видимость иконки проверки обновлений в окне настроек
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public Visibility UpdateStatusIconVisibility
    {
        // Any stored value that is not a Visibility reads as Collapsed.
        get => GetValue(UpdateStatusIconVisibilityProperty) is Visibility v ? v : Visibility.Collapsed;
        internal set => SetValue(UpdateStatusIconVisibilityProperty, value);
    }

    /// <summary>
    /// Истекла ли дата действия лицензии
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public bool IsLicenseExpired
    {
        // The registered default for this property is true, so before the constructor runs it
        // reads as expired.
        get => GetValue(IsLicenseExpiredProperty) as bool? == true;
        private set => SetValue(IsLicenseExpiredProperty, value);
    }

    /// <summary>
    /// Активирован ли плагин на вычислительной системе
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public bool IsPluginActivated
    {
        get => GetValue(IsPluginActivatedProperty) as bool? == true;
        private set => SetValue(IsPluginActivatedProperty, value);
    }

    /// <summary>
    /// Дата истечения действия лицензии
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public string LicenseExpirationDate
    {
        get => GetValue(LicenseExpirationDateProperty) as string;
        private set => SetValue(LicenseExpirationDateProperty, value);
    }

    /// <summary>
    /// Статус лицензии
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public string LicenseStatusText
    {
        get => GetValue(LicenseStatusTextProperty) as string;
        private set => SetValue(LicenseStatusTextProperty, value);
    }

    /// <summary>
    /// Доступна ли кнопка для проверки обновлений в окне настроек
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public bool CheckForUpdatesButtonEnabled
    {
        get => GetValue(CheckForUpdatesButtonEnabledProperty) as bool? == true;
        private set => SetValue(CheckForUpdatesButtonEnabledProperty, value);
    }

    /// <summary>
    /// Отображается ли кнопка проверки обновлений
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public bool ShowCheckForUpdatesButton
    {
        get => GetValue(ShowCheckForUpdatesButtonProperty) as bool? == true;
        private set => SetValue(ShowCheckForUpdatesButtonProperty, value);
    }

    /// <summary>
    /// Доступна ли кнопка загрузки релиза в окне настроек
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public bool DownloadUpdatesButtonEnabled
    {
        get => GetValue(DownloadUpdatesButtonEnabledProperty) as bool? == true;
        private set => SetValue(DownloadUpdatesButtonEnabledProperty, value);
    }

    /// <summary>
    /// Сообщение с примечаниями к обновлению
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public string ReleaseNotesMessageText
    {
        get => GetValue(ReleaseNotesMessageTextProperty) as string;
        private set => SetValue(ReleaseNotesMessageTextProperty, value);
    }

    /// <summary>
    /// Адрес примечаний к релизу
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public Uri ReleaseNotesUri
    {
        get => GetValue(ReleaseNotesUriProperty) as Uri;
        private set => SetValue(ReleaseNotesUriProperty, value);
    }

    /// <param name="licensingService">Сервис лицензирования</param>
    /// <param name="updateSettingsProvider">Провайдер настроек обновлений</param>
    /// <param name="componentResolver">Резолвер компонентов</param>
    public UpdateCheckViewModel(DW licensingService, IUpdateService updateSettingsProvider, IResolver componentResolver)
    {
        _licensingService = licensingService;
        _updateSettingsProvider = updateSettingsProvider;
        _componentResolver = componentResolver;

        Version = GetPluginVersion();

        AssemblyCopyright = GetAssemblyCopyright();

        UpdatesCheckMessageText = string.Empty;
        UpdateStatusIconVisibility = Visibility.Collapsed;
        // The overview image is the idle icon; a check later swaps it for the release icon, the
        // same overview icon again, or the status image on error.
        UpdateStatusIcon = IconProvider.A(LocalizedStrings.OverviewIconImage);
        DownloadUpdatesButtonEnabled = false;

        // Must run before the next line, because assigning AutomaticUpdatesCheckingEnabled fires
        // its change callback, which writes into _updateSettings.
        _updateSettings = updateSettingsProvider.GetSettings();
        // When the stored value differs from the default false, this fires the callback and saves
        // the settings just loaded back through the provider.
        AutomaticUpdatesCheckingEnabled = _updateSettings.AutomaticUpdatesCheckingEnabled;

        ReleaseNotesMessageText = global::UpdateCenter.Ui.Resources2.GetReleaseNotesText();
        ReleaseNotesUri = new Uri(global::UpdateCenter.Ui.Resources2.GetReleaseNotesUrl());

        // Sets IsLicenseExpired, whose change callback drives CheckForUpdatesButtonEnabled; that
        // button state is set nowhere else during construction.
        ActivatePlugin();

        ShowCheckForUpdatesButton = true;
    }

    /// <summary>
    /// Проверка обновлений
    /// </summary>
    public async Task CheckForUpdatesAsync()
    {
        // The icon is hidden and the button disabled before awaiting, so a second click can't
        // start an overlapping check and a stale icon is not shown during it.
        UpdateStatusIconVisibility = Visibility.Collapsed;
        CheckForUpdatesButtonEnabled = false;

        UpdatesCheckMessageText = global::UpdateCenter.Ui.Resources2.GetUpdateCheckingText();

        try
        {
            var release = await _updateSettingsProvider.CheckForUpdates();

            // Release branch: keeps the address for OpenDownloadPage, hides the check button and
            // enables the download button.
            if (release.IsUpdateAvailable)
            {
                _updateCenterUrl = release.Version;

                UpdateStatusIconVisibility = Visibility.Visible;
                UpdateStatusIcon = IconProvider.A(LocalizedStrings.RibbonLargeIcon);
                UpdatesCheckMessageText = global::UpdateCenter.Ui.Resources2.GetUpdateAvailableText();
                CheckForUpdatesButtonEnabled = true;
                ShowCheckForUpdatesButton = false;
                DownloadUpdatesButtonEnabled = true;
            }
            else
            {
                // Clearing the address means OpenDownloadPage then passes an empty string to the
                // provider. DownloadUpdatesButtonEnabled is left unchanged here.
                _updateCenterUrl = string.Empty;

                UpdateStatusIconVisibility = Visibility.Visible;
                UpdateStatusIcon = IconProvider.A(LocalizedStrings.OverviewIconImage);
                UpdatesCheckMessageText = global::UpdateCenter.Ui.Resources2.GetUpToDateText();
                CheckForUpdatesButtonEnabled = true;
                ShowCheckForUpdatesButton = true;
            }
        }
        catch (UpdateCheckException)
        {
            // Setting true when it is already true raises no change, so the callback does not fire
            // again and the button stays disabled as set at the start of the check.
            IsLicenseExpired = true;
        }
        catch (Exception)
        {
            // Any other failure returns the page to a retryable state and shows the status image.
            _updateCenterUrl = string.Empty;

            CheckForUpdatesButtonEnabled = true;
            ShowCheckForUpdatesButton = true;

            UpdatesCheckMessageText = LocalizedStrings.UpdatesCheckMessage;
            UpdateStatusIcon = IconProvider.A(LocalizedStrings.UpdateStatusIconImage);
            UpdateStatusIconVisibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Получение версии расширения
    /// </summary>
    private string GetPluginVersion()
    {
        var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        return string.Format(Strings.StringTable.GetString17(), version.Major, version.Minor, version.Build);
    }
        
    /// <summary>
    ///  Получение информации об авторских правах плагина
    /// </summary>
    private string GetAssemblyCopyright()
    {
        var copyrighs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)
            .Cast<AssemblyCopyrightAttribute>().ToArray();
        // Empty when the assembly carries no AssemblyCopyrightAttribute; only the first one is
        // used.
        return copyrighs.Any() ? copyrighs.First().Copyright : string.Empty;
    }

    /// <summary>
    /// Активация плагина на вычислительной системе
    /// </summary>
    private void ActivatePlugin()
    {
        try
        {
            // The result sets IsLicenseExpired, which in turn enables or disables the check button
            // through its callback.
            var isActive = _licensingService.A();

            IsLicenseExpired = !isActive;
            IsPluginActivated = true;

            LicenseStatusText = isActive ? LocalizedStrings.UpdateFailedText : LocalizedStrings.NoUpdatesText;
        }
        catch (Exception)
        {
            IsLicenseExpired = false;
            IsPluginActivated = false;

            LicenseStatusText = LocalizedStrings.AutomaticUpdatesText;
        }
    }

    /// <summary>
    /// Вызов при изменении состояния автопроверки обновлений
    /// </summary>
    /// <param name="d">Объект</param>
    /// <param name="e">Данные</param>
    private static void OnAutomaticUpdatesCheckingEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Static callback shared by all instances; the type test keeps other DependencyObjects
        // from being touched.
        if (d is UpdateCheckViewModel dw)
        {
            // Each change is saved right away through the provider; no explicit save step exists.
            dw._updateSettings.AutomaticUpdatesCheckingEnabled = (bool)e.NewValue;
            dw._updateSettingsProvider.SaveSettings(dw._updateSettings);
        }
    }

    /// <summary>
    /// Вызвается при изменении состояния истечения срока лицензии
    /// </summary>
    /// <param name="d">Объект</param>
    /// <param name="e">Данные</param>
    private static void OnIsLicenseExpiredChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is UpdateCheckViewModel dw)
        {
            // Reads through as bool? so a null new value counts as not expired.
            bool vow = (e.NewValue as bool?) == true;
            if (vow)
            {
                // Only hidden when expired; leaving the expired state does not bring the icon
                // back, it stays hidden until the next check shows it.
                dw.UpdateStatusIconVisibility = Visibility.Collapsed;
            }
            dw.CheckForUpdatesButtonEnabled = !vow;
        }
    }

    /// <summary>
    /// Открытие веб-ссылки на страницу загрузки релиза
    /// </summary>
    public void OpenDownloadPage()
    {
        // The stored address goes through the provider to build the page address; Process.Start
        // with a URL string opens it via the shell's default handler.
        Process.Start(_updateSettingsProvider.BuildDownloadUrl(_updateCenterUrl).ToString());
    }

    /// <summary>
    /// Открытие ссылки на документ примечаний к релизу
    /// </summary>
    /// <param name="uri">Адрес примечаний о релизе</param>
    public void OpenUrl(Uri uri)
    {
        // Throws NullReferenceException when uri is null.
        Process.Start(uri.ToString());
    }
}
