using System;
using System.IO;
using System.Linq;
using Ninject;
using Ninject.Modules;
using NLog;
using TFlex.Model;
using Xunit;
using Application = TFlex.Application;

namespace SteelPlugin.Tests.App056
{
    // The pick service of a profile (ProfileVariableCommand, as the container gives it by name to the operation
    // wrapper) writes the profile's sizes into its fragment file's document in a change block.
    public class PickServiceTests
    {
        private class LoggerModule : NinjectModule
        {
            public override void Load() => Bind<ILogger>().ToMethod(_ => LogManager.CreateNullLogger());
        }

        // A change block already running in the profile's document is its owner's: the service leaves it open. The
        // service's name is the hidden name CachedText000 (an accessor gives its own name).
        [Fact]
        public void PickLeavesARunningChangeBlockOfTheProfileDocumentOpen()
        {
            string file = Path.GetFullPath("pick-" + Guid.NewGuid().ToString("N") + ".grb");
            File.WriteAllText(file, string.Empty);
            try
            {
                var source = new D.LookupMatch(new Status.SteelSection(1, Guid.NewGuid(), file), "P", "P", "LCS");
                var service = new StandardKernel(new LoggerModule(), new Localization.PickModule())
                    .Get<D.IPickService>("CachedText000", new c.ServiceValue<D.IProfileSource>(source).Parameter);
                Document profile = Application.Documents.Single(d => d.FileName == file);
                profile.BeginChanges("outer");

                service.A(source);

                Assert.True(profile.IsChanging());
                profile.EndChanges();
                ((IDisposable)service).Dispose();
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
