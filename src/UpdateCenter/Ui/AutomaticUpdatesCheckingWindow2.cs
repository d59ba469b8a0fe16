/*
 * Holds the bindable state of an update-check view and fills it from an IUpdateService. The
 * constructor loads the first texts and the release-notes link from Resources2 and hides the
 * download button. CheckForUpdatesAsync then asks the service for a result and replaces the
 * message. When an update is found, it shows the button and asks the same service for a download
 * address built from the reported version. The setters are private, so only these two steps change
 * the values that bindings read.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;

namespace UpdateCenter.Ui
{
    public class AutomaticUpdatesCheckingWindow2 : DependencyObject
    {
        /// <summary>
        /// One service instance answers the check and also builds the download address.
        /// </summary>
        private readonly IUpdateService _getApplicationUpdateCommand;

        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register(nameof(MessageText), typeof(string), typeof(AutomaticUpdatesCheckingWindow2));

        [Obfuscation(Exclude = true)]
        public string MessageText
        {
            get => GetValue(MessageTextProperty)?.ToString();
            private set => SetValue(MessageTextProperty, value);
        }


        public static readonly DependencyProperty WindowTitleTextProperty = DependencyProperty.Register(nameof(WindowTitleText), typeof(string), typeof(AutomaticUpdatesCheckingWindow2));

        [Obfuscation(Exclude = true)]
        public string WindowTitleText
        {
            get => GetValue(WindowTitleTextProperty)?.ToString();
            private set => SetValue(WindowTitleTextProperty, value);
        }


        public static readonly DependencyProperty DownloadUriProperty = DependencyProperty.Register(nameof(DownloadUri), typeof(Uri), typeof(AutomaticUpdatesCheckingWindow2));

        [Obfuscation(Exclude = true)]
        public Uri DownloadUri
        {
            get => GetValue(DownloadUriProperty) as Uri;
            private set => SetValue(DownloadUriProperty, value);
        }


        public static readonly DependencyProperty DownloadButtonVisibilityProperty = DependencyProperty.Register(nameof(DownloadButtonVisibility), typeof(Visibility), typeof(AutomaticUpdatesCheckingWindow2));

        [Obfuscation(Exclude = true)]
        public Visibility DownloadButtonVisibility
        {
            // Falls back to Collapsed if the stored value is not a Visibility.
            get => GetValue(DownloadButtonVisibilityProperty) is Visibility v ? v : Visibility.Collapsed;
            private set => SetValue(DownloadButtonVisibilityProperty, value);
        }


        public static readonly DependencyProperty ReleaseNotesMessageTextProperty = DependencyProperty.Register(nameof(ReleaseNotesMessageText), typeof(string), typeof(AutomaticUpdatesCheckingWindow2));

        [Obfuscation(Exclude = true)]
        public string ReleaseNotesMessageText
        {
            get => GetValue(ReleaseNotesMessageTextProperty) as string;
            private set => SetValue(ReleaseNotesMessageTextProperty, value);
        }


        public static readonly DependencyProperty ReleaseNotesUriProperty = DependencyProperty.Register(nameof(ReleaseNotesUri), typeof(Uri), typeof(AutomaticUpdatesCheckingWindow2));

        [Obfuscation(Exclude = true)]
        public Uri ReleaseNotesUri
        {
            get => GetValue(ReleaseNotesUriProperty) as Uri;
            private set => SetValue(ReleaseNotesUriProperty, value);
        }


        public AutomaticUpdatesCheckingWindow2(IUpdateService getApplicationUpdateCommand)
        {
            _getApplicationUpdateCommand = getApplicationUpdateCommand;

            MessageText = Resources2.GetUpdateCheckingText();
            WindowTitleText = Resources2.GetDownloadText();
            // Starts hidden so the download link appears only after a check that found an update.
            DownloadButtonVisibility = Visibility.Collapsed;
            ReleaseNotesMessageText = Resources2.GetReleaseNotesText();
            ReleaseNotesUri = new Uri(Resources2.GetReleaseNotesUrl());
        }


        /// <summary>
        /// If the service throws, no property has changed yet. When no update is found, the button
        /// keeps its current visibility and DownloadUri is left as it was. So a later negative
        /// check after a positive one still shows the old link.
        /// </summary>
        public async Task CheckForUpdatesAsync()
        {
            var result = await _getApplicationUpdateCommand.CheckForUpdates();

            MessageText = result.IsUpdateAvailable ? Resources2.GetUpdateAvailableText() : Resources2.GetUpToDateText();
            if (result.IsUpdateAvailable)
            {
                DownloadButtonVisibility = Visibility.Visible;
                // Reached only when IsUpdateAvailable is true. LatestVersionChecker pairs that
                // with a non-empty version string, which BuildDownloadUrl requires.
                DownloadUri = _getApplicationUpdateCommand.BuildDownloadUrl(result.Version);
            }
        }
    }
}
