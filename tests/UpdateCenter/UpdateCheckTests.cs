using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using App.Commands;
using Bootstrap;
using NLog;
using NLog.Targets;
using SteelPlugin.Tests.Start;
using TFlex;
using UpdateCenter.Ui;
using Xunit;
using Forms = System.Windows.Forms;

namespace SteelPlugin.Tests.UpdateCenter
{
    /// <summary>
    /// 048's overview and 014's update check, joined to the start by 048's marked module: the overview button, the
    /// check at session start, and behind the licence check the started container's update checker asking the update
    /// server (stubs/UpdateServer, started on the port the plug-in's settings name).
    /// </summary>
    [Collection("AppPaths")]
    public class UpdateCheckTests : IClassFixture<StartedPlugin>, IDisposable
    {
        private static readonly Assembly Plugin = typeof(IUpdateService).Assembly;
        private static readonly Version Own = Plugin.GetName().Version;
        private readonly StartedPlugin started;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"));

        public UpdateCheckTests(StartedPlugin started)
        {
            this.started = started;
            Directory.CreateDirectory(folder);
        }

        public void Dispose() => Directory.Delete(folder, true);

        private IDocumentHost Overview => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "OverviewPlugin");

        /// <summary>The update server on the plug-in's port, its versions list naming the latest version.</summary>
        private UpdateServer.UpdateServer Serve(string latest)
        {
            File.WriteAllText(Path.Combine(folder, "AppUpdatesVersionsListFileUriQueryStringText"), latest + "\n");
            return new UpdateServer.UpdateServer(folder, StartedPlugin.UpdateCenter.Port);
        }

        /// <summary>The started container's update checker, what the licence check guards (UpdateSettingsStore calls it when licensed).</summary>
        private Task<UpdateCheckResult> Check()
        {
            var checker = typeof(IResolver).GetMethod("Resolve").MakeGenericMethod(Plugin.GetType("UpdateCenter.Ui.IUpdateChecker")).Invoke(started.Container, null);
            return (Task<UpdateCheckResult>)checker.GetType().GetMethod("CheckForUpdates").Invoke(checker, null);
        }

        /// <summary>Runs an action, answering each message box it shows with Yes as a user would; gives how many were shown.</summary>
        private static int SayYes(Action action)
        {
            var asked = new HashSet<Forms.Form>();
            using (var timer = new Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var box in Forms.Application.OpenForms.Cast<Forms.Form>().Where(f => f.GetType().FullName.Contains("MessageBox")).ToArray())
                        if (asked.Add(box))
                            box.Controls.OfType<Forms.Button>().Single(b => b.Text == "Yes").PerformClick();
                };
                timer.Start();
                action();
            }
            return asked.Count;
        }

        [Fact]
        public void OverviewButtonStandsInTheLastGroupAndMenu_RefusedUnlicensed_OpensTheOverviewWindowBehindTheLicence()
        {
            int id = CommandCodes.Code03;
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(id, tab.Groups.Single(g => g.Caption == ResourceStrings.MessageText).Buttons);
            var menu = Application.ActiveMainWindow.PluginMenus.Values.Single();
            Assert.Contains(menu.SubMenus.Single(m => m.Caption == ResourceStrings.MessageText).Items, i => i.Key == id);
            Assert.False(started.Plugin.RunCommand(started.Document, id));

            // behind the check: the command id as the host sends it opens the overview window, which is WPF (as its
            // view model, UpdateCheckViewModel, on WPF's property metadata) and does not load here
            var stopped = Assert.Throws<FileNotFoundException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(started.Document, id));
            Assert.Contains("PresentationFramework", stopped.Message);
        }

        [Fact]
        public async Task FirstSessionStartAsksAndKeepsTheAnswer_UnlicensedTheCheckAsksNoServer()
        {
            string settings = (string)Plugin.GetType("UpdateCenter.Ui.Locations").GetField("UpdateSettingsFilePath").GetValue(null);
            if (File.Exists(settings))
                File.Delete(settings);
            var service = started.Container.Resolve<IUpdateService>();
            using (var server = Serve($"{Own.Major}.{Own.Minor + 1}.0"))
            {
                // a first start asks whether to check for updates automatically; the user says yes, and it is kept
                Assert.Equal(1, SayYes(() => Overview.OnSessionInitialized(new SessionInitializedEventArgs())));
                Assert.True(service.GetSettings().AutomaticUpdatesCheckingEnabled);

                // the next start asks no more and checks: unlicensed the check is refused before the server is asked
                Assert.Equal(0, SayYes(() => Overview.OnSessionInitialized(new SessionInitializedEventArgs())));
                await Assert.ThrowsAsync<UpdateCheckException>(() => service.CheckForUpdates());
                Assert.Empty(server.Requests);
            }
        }

        [Fact]
        public async Task BehindTheLicenceANewerVersionServedIsFoundAndNamed_ThePluginsOwnGivesNoUpdate()
        {
            string newer = $"{Own.Major}.{Own.Minor + 1}.0";
            using (var server = Serve(newer))
            {
                var found = await Check();
                Assert.True(found.IsUpdateAvailable);
                Assert.Equal(newer, found.Version);
                Assert.Equal(new[] { "AppUpdatesVersionsListFileUriQueryStringText" }, server.Requests);
            }
            using (Serve($"{Own.Major}.{Own.Minor}.{Own.Build}"))
                Assert.False((await Check()).IsUpdateAvailable);
        }

        [Fact]
        public async Task BehindTheLicenceWithTheServerDownTheFailureIsLogged_AndNothingIsFound()
        {
            var log = new MemoryTarget("update-tests") { Layout = "${level}|${message}" };
            LogManager.Configuration.AddRuleForAllLevels(log);
            LogManager.ReconfigExistingLoggers();
            try
            {
                var failed = await Assert.ThrowsAsync<Exception>(() => Check());
                Assert.Equal("An error occurred while executing GetApplicationUpdateCommand", failed.Message);
                Assert.Contains("Error|An error occurred while executing GetApplicationUpdateCommand", log.Logs);
            }
            finally
            {
                LogManager.Configuration.RemoveTarget(log.Name);
                LogManager.ReconfigExistingLoggers();
            }
        }
    }
}
