using System.Linq;
using ParameterDialogs;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.RodConnections
{
    /// <summary>
    /// 050's command host: the change block it opens for a rod-connection command keeps what the command made when
    /// the command is finished, drops it when the command is cancelled, and leaves alone a block opened elsewhere.
    /// </summary>
    [Collection("AppPaths")]
    public class CommandHostTests
    {
        [Fact]
        public void ACommandsChanges_AreKeptWhenFinished_DroppedWhenCancelled_AndABlockOpenedElsewhereIsLeft()
        {
            Document document = Application.NewDocument();

            var finished = new CommandHost(null, document);
            finished.StartChanges();
            var kept = new Workplane(document);
            finished.FinishCommand();
            Assert.Contains(kept, document.GetObjects());
            Assert.False(document.IsChanging());

            var cancelled = new CommandHost(null, document);
            cancelled.StartChanges();
            var dropped = new Workplane(document);
            cancelled.FinishCommand(true, true);
            Assert.DoesNotContain(dropped, document.GetObjects());

            document.BeginChanges("elsewhere");
            var outside = new CommandHost(null, document);
            outside.StartChanges();
            var made = new Workplane(document);
            outside.FinishCommand(true, true);
            Assert.True(document.IsChanging());
            document.EndChanges();
            Assert.Contains(made, document.GetObjects());
        }
    }
}
