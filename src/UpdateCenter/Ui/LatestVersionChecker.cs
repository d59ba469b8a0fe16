/*
 * Fetches the latest published version as plain text from a remote address and compares it with
 * the running assembly's version. CheckForUpdates downloads and parses the text as a semantic
 * version. It flags an update when that version sorts after the one GetApplicationVersion builds
 * from the assembly.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Security.Authentication;
using System.Threading.Tasks;
using Logging;
using NLog;
using Semver;

namespace UpdateCenter.Ui
{
    internal class LatestVersionChecker : IUpdateChecker
    {
        private const SslProtocols Tls13 = (SslProtocols)12288;

        private readonly ILogger _logger;
        private readonly Uri _remoteUri;


        public LatestVersionChecker(ILogger logger, Uri remoteUri)
        {
            _logger = logger;
            _remoteUri = remoteUri;
        }


        public async Task<UpdateCheckResult> CheckForUpdates()
        {
            try
            {
                _logger.Debug("Executing GetApplicationUpdateCommand...");

                var requestUri = new Uri($"{_remoteUri.OriginalString}{SR.AppUpdatesVersionsListFileUriQueryStringText}");

                using (var httpClientHandler = new HttpClientHandler())
                {
                    // Limits the handler to the protocol set held in Tls13; a server that cannot
                    // negotiate it makes GetAsync throw.
                    httpClientHandler.SslProtocols = Tls13;

                    using (var httpClient = new HttpClient(httpClientHandler))
                    {
                        var httpResponseMessage = await httpClient.GetAsync(requestUri);
                        // A failed status is only logged. The body is still read and parsed, so an
                        // error page just fails to parse.
                        if (!httpResponseMessage.IsSuccessStatusCode)
                        {
                            _logger.Warn("GetApplicationUpdateQuery executing resulted in {0}", httpResponseMessage.StatusCode);
                        }
                        var responseContentText = await httpResponseMessage.Content.ReadAsStringAsync();
                        // Trim drops surrounding whitespace such as a trailing newline. Text that
                        // does not parse skips the return and ends in the no-update result below.
                        if (SemVersion.TryParse(responseContentText.Trim(), SemVersionStyles.Any, out var responseInformationVersion))
                        {
                            var applicationVersion = GetApplicationVersion();

                            var result = new UpdateCheckResult(
                                isUpdateAvailable: responseInformationVersion.CompareSortOrderTo(applicationVersion) > 0,
                                version: responseInformationVersion.ToString());

                            return result;
                        }
                    }
                }

                _logger.Debug("GetApplicationUpdateCommand has been succeeded");
            }
            catch (Exception exception)
            {
                var exceptionMessageText = "An error occurred while executing GetApplicationUpdateCommand";

                // Network and reading failures are logged, then rethrown wrapped in a plain
                // Exception with the same message.
                LoggerExtensions.LogError(_logger, exceptionMessageText, exception);

                throw new Exception(exceptionMessageText, exception);
            }

            return new UpdateCheckResult(
                isUpdateAvailable: false,
                version: string.Empty);
        }


        private SemVersion GetApplicationVersion()
        {
            _logger.Debug("Getting application version...");

            var version = Assembly.GetExecutingAssembly().GetName().Version;

            _logger.Debug("Getting application version has been succeeded");

            return new SemVersion(major: version.Major, minor: version.Minor, patch: version.Build);
        }
    }
}
