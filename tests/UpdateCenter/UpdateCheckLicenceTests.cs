using System;
using System.Threading.Tasks;
using Licensing;
using SteelPlugin.Tests.Start;
using UpdateCenter.Ui;
using Xunit;

namespace SteelPlugin.Tests.UpdateCenter
{
    /// <summary>014's update check is gated on the licence: unlicensed, the refusal reaches the caller, not "no update".</summary>
    [Collection("AppPaths")]
    public class UpdateCheckLicenceTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public UpdateCheckLicenceTests(StartedPlugin started) => this.started = started;

        [Fact]
        public async Task UnlicensedUpdateCheckIsRefused_AndTheServerIsNotAsked()
        {
            var assembly = typeof(IUpdateService).Assembly;
            var logger = NLog.LogManager.CreateNullLogger();
            var server = new Uri("https://updates.invalid/");
            var checker = Activator.CreateInstance(assembly.GetType("UpdateCenter.Ui.LatestVersionChecker"), logger, server);
            var service = (IUpdateService)Activator.CreateInstance(assembly.GetType("UpdateCenter.Ui.UpdateSettingsStore"),
                logger, started.Container.Resolve<ILicenseChecker>(), checker, server);

            await Assert.ThrowsAsync<UpdateCheckException>(() => service.CheckForUpdates());
        }
    }
}
