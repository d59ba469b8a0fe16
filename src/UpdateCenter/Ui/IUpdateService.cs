/*
 * Declares the update contracts: an internal checker that only queries for updates, and a public
 * service that also loads and saves settings and builds a download address per version.
 */
using WELBETOR.RalreRio.UpdateCenter;
using System;
using System.Threading.Tasks;

namespace UpdateCenter.Ui
{
    internal interface IUpdateChecker
    {
        Task<UpdateCheckResult> CheckForUpdates();
    }

    public interface IUpdateService
    {
        Task<UpdateCheckResult> CheckForUpdates();

        UpdateSettings GetSettings();

        UpdateSettings GetSettings(bool refresh);

        void SaveSettings(UpdateSettings settings);

        Uri BuildDownloadUrl(string version);
    }
}
