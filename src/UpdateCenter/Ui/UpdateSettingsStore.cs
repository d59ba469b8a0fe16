/*
 * Implements IUpdateService by keeping the update settings in a JSON file and putting a license
 * check in front of the version check. One GetSettings overload reads the file. The other
 * overwrites it with a fresh value, and SaveSettings writes a given value; both writers use
 * SaveUpdateSettings. All settings methods log failures instead of throwing. CheckForUpdates
 * refuses unlicensed calls and otherwise delegates to the injected IUpdateChecker.
 * BuildDownloadUrl turns a reported version into an address under the same remote URI.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using WELBETOR.RalreRio.UpdateCenter;
using Logging;
using Licensing;
using NLog;
using Newtonsoft.Json;

namespace UpdateCenter.Ui
{
    internal class UpdateSettingsStore : IUpdateService
    {
        private readonly ILogger _logger;
        private readonly ILicenseChecker _getApplicationUpdateCheckLicenseQuery;
        private readonly IUpdateChecker _getApplicationUpdateQuery;
        private readonly Uri _remoteUri;
        /// <summary>
        /// Format string read once from SR; BuildDownloadUrl passes the release version to it as
        /// the only argument.
        /// </summary>
        private readonly string _appReleaseInfoRemoteUriQueryStringFormat;


        public UpdateSettingsStore(ILogger logger, ILicenseChecker getApplicationUpdateCheckLicenseQuery, IUpdateChecker getApplicationUpdateQuery, Uri remoteUri)
        {
            _logger = logger;
            _getApplicationUpdateCheckLicenseQuery = getApplicationUpdateCheckLicenseQuery;
            _getApplicationUpdateQuery = getApplicationUpdateQuery;
            _remoteUri = remoteUri;
            _appReleaseInfoRemoteUriQueryStringFormat = SR.AppReleaseInfoRemoteUriQueryStringFormat;
        }


        /// <summary>
        /// Returns null both when the file is absent and when reading or deserializing fails.
        /// </summary>
        public UpdateSettings GetSettings()
        {
            try
            {
                _logger.Debug("Getting update settings...");

                if (File.Exists(Locations.UpdateSettingsFilePath))
                {
                    using (var stream = File.Open(Locations.UpdateSettingsFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var streamReader = new StreamReader(stream))
                    using (var jsonTextReader = new JsonTextReader(streamReader))
                    {
                        var updateSettings = new JsonSerializer().Deserialize<UpdateSettings>(jsonTextReader);

                        _logger.Debug("Getting update settings has been succeeded");

                        return updateSettings;
                    }
                }

                _logger.Debug("Getting update settings has been succeeded");
            }
            catch (Exception exception)
            {
                LoggerExtensions.LogError(_logger, "An error occurred while getting the update settings", exception);
            }

            return null;
        }


        /// <summary>
        /// Overwrites the settings file with a new value holding only the given flag, creating the
        /// directory first. Returns that value, or null if anything fails.
        /// </summary>
        public UpdateSettings GetSettings(bool automaticUpdatesCheckingEnabled)
        {
            try
            {
                _logger.Debug("Setting update settings...");

                if (!Directory.Exists(Locations.UpdateSettingsBinDirectoryPath))
                {
                    Directory.CreateDirectory(Locations.UpdateSettingsBinDirectoryPath);
                }

                var updateSettings = new UpdateSettings
                {
                    AutomaticUpdatesCheckingEnabled = automaticUpdatesCheckingEnabled
                };
                SaveUpdateSettings(updateSettings);

                _logger.Debug("Setting update settings has been succeeded");

                return updateSettings;
            }
            catch (Exception exception)
            {
                LoggerExtensions.LogError(_logger, "An error occurred while settings the update settings", exception);
            }

            return null;
        }


        /// <summary>
        /// Errors are logged and swallowed. No directory is created here, so if it is missing
        /// File.Open throws and nothing is saved.
        /// </summary>
        public void SaveSettings(UpdateSettings updateSettings)
        {

            try
            {
                _logger.Debug("Updating update settings...");

                SaveUpdateSettings(updateSettings);

                _logger.Debug("Updating update settings has been succeeded");
            }
            catch (Exception exception)
            {
                LoggerExtensions.LogError(_logger, "An error occurred while updating the update settings", exception);
            }
        }


        /// <summary>
        /// A license refusal reaches the caller as UpdateCheckException. Any other failure,
        /// including the wrapped exception from the checker, is logged and becomes a no-update
        /// result with an empty version.
        /// </summary>
        public async Task<UpdateCheckResult> CheckForUpdates()
        {
            try
            {
                _logger.Debug("Executing GetApplicationUpdateCommand...");

                if (!_getApplicationUpdateCheckLicenseQuery.IsLicensed())
                {
                    _logger.Info("GetApplicationUpdateCommand execution restricted by the license. Throwing InvalidLicenseException...");
                    throw new UpdateCheckException();
                }

                var result = await _getApplicationUpdateQuery.CheckForUpdates();

                _logger.Debug("GetApplicationUpdateCommand has been succeeded");

                return result;
            }
            catch (UpdateCheckException)
            {
                // Caught first so the license refusal is neither logged as an error nor turned
                // into a no-update result.
                throw;
            }
            catch (Exception exception)
            {
                LoggerExtensions.LogError(_logger, "An error occurred while executing GetApplicationUpdateCommand", exception);
            }

            return new UpdateCheckResult(
                isUpdateAvailable: false,
                version: string.Empty);
        }


        public Uri BuildDownloadUrl(string updateReleaseVersion)
        {
            // Empty and whitespace-only versions are rejected too; the SR text becomes the
            // exception's parameter name.
            if (string.IsNullOrWhiteSpace(updateReleaseVersion))
            {
                throw new ArgumentNullException(SR.ArgumentNullExceptionUpdateReleaseVersionParameterText);
            }

            // Plain concatenation of the remote address text, the SR parameter text and the
            // formatted version, with no separators added.
            return new Uri($"{_remoteUri.OriginalString}{SR.DownloadingUriMpNameQueryStringParameterText}{string.Format(_appReleaseInfoRemoteUriQueryStringFormat, updateReleaseVersion)}");
        }


        private static void SaveUpdateSettings(UpdateSettings updateSettings)
        {
            // FileMode.Create truncates an existing file, so each save replaces the previous JSON;
            // FileShare.Read still lets readers open it.
            using (var stream = File.Open(Locations.UpdateSettingsFilePath, FileMode.Create, FileAccess.Write, FileShare.Read))
            using (var streamWriter = new StreamWriter(stream))
            using (var jsonTextWriter = new JsonTextWriter(streamWriter))
            {
                new JsonSerializer().Serialize(jsonTextWriter, updateSettings);
            }
        }
    }
}
