using App.Commands;
using App.Settings;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using Xunit;

namespace SteelPlugin.Tests.AppSettings
{
    [Collection("AppPaths")]
    public class GridCommandTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public GridCommandTests(StartedPlugin started) => this.started = started;

        [Fact]
        public void ExitingTheGridCommandReleasesTheStatusBarProgressLock()
        {
            var command = new GridCommand((MainPlugin)started.Plugin, started.Document, new CommandState());
            command.OnInitialize(new InitializeEventArgs());
            // The lock is taken after initialisation, so only OnExit can release it.
            Application.ActiveMainWindow.StatusBar.LockProgress();

            command.OnExit(new ExitEventArgs());

            Assert.False(Application.ActiveMainWindow.StatusBar.ProgressShown);
        }
    }
}
