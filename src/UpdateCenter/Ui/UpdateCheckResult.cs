/*
 * Immutable outcome of an update check: whether a newer version exists and the version text
 * reported with it.
 */
namespace UpdateCenter.Ui
{
    public class UpdateCheckResult
    {
        private readonly bool _isUpdateAvailable;
        private readonly string _version;


        public UpdateCheckResult(bool isUpdateAvailable, string version)
        {
            _isUpdateAvailable = isUpdateAvailable;
            _version = version;
        }


        public bool IsUpdateAvailable => _isUpdateAvailable;


        public string Version => _version;
    }
}
