using System.Linq;
using App.Commands;
using FragmentSelection;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.Commands
{
    /// <summary>051's "split rods", joined to the start as a sub-plug-in (its module marked, its plug-in an IDocumentHost).</summary>
    [Collection("AppPaths")]
    public class SplitRodsTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public SplitRodsTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "View3DPlugin");

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        [Fact]
        public void SplitRodsRunsFromTheStartBehindTheLicence()
        {
            int id = CommandCodes.Code01;
            // in the ribbon's rod group, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(id, tab.Groups.Single(g => g.Caption == ResourceStrings.TooltipText).Buttons);
            Assert.False(started.Plugin.RunCommand(started.Document, id));

            // behind the check: the command id as the host sends it, on a line, an arc and a spline rod (the plug-in's rod
            // operations, as 049 keeps them) and a selected operation that is no rod. The rods stand for their fragments and
            // stay selected; the other operation is taken out of the selection, and the selection command starts in the 3D
            // view. Its properties panel's caption controls are WPF, so the start ends there.
            var document = Document3D();
            var rods = new[] { G.OperationStatus.Line, G.OperationStatus.Arc, G.OperationStatus.Spline }
                .Select(kind => new ExternalOperation(new Rod(kind, new Fragment3D("rod.grb", document)), document, null)).ToArray();
            var other = new Fragment3D("other.grb", document);
            foreach (var operation in rods.Cast<ModelObject>().Append(other))
                document.Selection.Select(operation);
            Assert.Throws<System.IO.FileNotFoundException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.Equal(rods, document.Selection.GetAllObjects());
        }

        /// <summary>A rod operation of the plug-in as the host keeps it (049's rod operations are not in the build).</summary>
        private sealed class Rod : J.IBendHost
        {
            private readonly G.OperationStatus kind;
            private readonly Fragment3D fragment;

            public Rod(G.OperationStatus kind, Fragment3D fragment)
            {
                this.kind = kind;
                this.fragment = fragment;
            }

            public G.OperationStatus GetOperationKind() => kind;

            public ModelObject GetOperation() => null;

            public ModelObject[] GetDependentObjects() => new ModelObject[] { fragment };
        }

        [Fact]
        public void SplitRodsIsEnabledOnlyInA3DViewAndLeavesOtherCommands()
        {
            var in3D = new CommandUI(CommandCodes.Code01) { Document = Document3D() };
            Host.BindCommandUI(in3D);
            Assert.True(in3D.Enabled);

            var noView = new CommandUI(CommandCodes.Code01) { Document = Application.NewDocument() };
            Host.BindCommandUI(noView);
            Assert.False(noView.Enabled);

            var none = new CommandUI(CommandCodes.Code01) { Document = null };
            Host.BindCommandUI(none);
            Assert.False(none.Enabled);

            var other = new CommandUI(CommandCodes.Code02) { Document = null };
            Host.BindCommandUI(other);
            Assert.True(other.Enabled);
        }

        [Fact]
        public void SelectionSetDropsItemsOfRemovedFragmentsAndObjectsByTheirIds()
        {
            var document = Application.NewDocument();
            var rodA = new Fragment3D("a.grb", document);
            var rodB = new Fragment3D("b.grb", document);
            var plane = new Fragment3D("plane.grb", document);
            var set = new SelectionSet();
            set.AddItem(new i.FragmentItem(rodA, null));
            set.AddItem(new i.FragmentItem(rodB, null));
            set.AddObject(plane);
            set.AddObject(plane);
            Assert.Single(set.GetObjects());

            // removing a fragment drops its item, nulls are skipped, objects stay
            set.RemoveObjects(new ModelObject[] { rodA, null });
            Assert.Equal(new[] { rodB }, set.GetItems().Select(item => item.GetFragment()));
            Assert.Single(set.GetObjects());

            // removing an object drops it from the set
            set.RemoveObjectsAndNotify(new ModelObject[] { plane });
            Assert.Empty(set.GetObjects());
            Assert.Single(set.GetItems());
        }
    }
}
