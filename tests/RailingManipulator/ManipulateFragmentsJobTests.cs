using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;
using Manipulator = App.Fragments.ManipulatorCommand;

namespace SteelPlugin.Tests.RailingManipulator
{
    /// <summary>
    /// 006's "manipulate fragments" from the start (RailingCommands.Execute: App.Fragments.ManipulatorCommand run by
    /// ProgressCommand): railing posts placed at picked points. Its properties window (PartPropertiesWindow) does not
    /// load under Mono (the posts tab's WPF mode control), so past it the test does what the window and the command's
    /// first step do: the points picked before the command are taken into its railing model, the posts tab's choice is
    /// set on that model and the window's change event runs the command's handler; the rebuild key goes through the
    /// host's key event.
    /// </summary>
    [Collection("AppPaths")]
    public class ManipulateFragmentsJobTests
    {
        private static readonly Assembly Plugin = typeof(MainPlugin).Assembly;
        private readonly StartedPlugin started;

        public ManipulateFragmentsJobTests(StartedPlugin started) => this.started = started;

        private static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        private static void Press(Manipulator command, KeyCode code) =>
            command.OnKeyPressed(new KeyEventArgs { Code = code, State = KeyEventArgs.KeyState.KeyUp });

        [Fact]
        public void DesignerPostsArePlacedAtThePickedPointsAndRebuiltWithAChangedValue()
        {
            // a 3D document with two points picked before the command starts
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            foreach (var point in new[] { new Point3D(0, 0, 0), new Point3D(1500, 0, 0) })
            {
                var node = new Node3D(document);
                node.Geometry.Point = point;
                document.Selection.Select(node);
            }
            string post = Path.Combine(Path.GetTempPath(), "post" + Guid.NewGuid().ToString("N") + ".grb");
            File.WriteAllText(post, string.Empty);
            Application.OpenDocument(post, false).CreateRealVariable("Height", 1000.0);

            // the command id as the host sends it: the command is made and stops at its window's WPF control
            int id = (int)Plugin.GetType("M.CommandIds").GetField("ManipulateFragments").GetValue(null);
            var stop = Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.Contains("PostsSettingsDialog", stop.Message);
            var host = started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "ParameterDialogs.RailingCommands");
            var command = (Manipulator)host.GetType().GetProperty("ActiveCommand").GetValue(host);
            var railing = (global::ParameterDialogs.FragmentBuilder)typeof(Manipulator).GetField("workingState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            Call(railing, "AddSelectedObjects");

            // posts tab: a designer post (its file and a value of its variable); the window tells the command
            var legend = railing.GetSettings().GetLegend();
            legend.aYa = Gui.BendKind.Custom;
            legend.aYc = true;
            legend.aYB = post;
            legend.SetParameters(new Dictionary<string, object> { { "Height", new Parameter(1100.0) } });
            Call(command, "OnContextChanged", null, EventArgs.Empty);
            Press(command, KeyCode.R);

            // a post at each point: the designer post's fragment fixed at the point, its value given, kept out of the BOM
            var posts = document.GetObjects().OfType<Fragment3D>().ToList();
            Assert.Equal(new[] { 0.0, 1500.0 }, posts.Select(p => p.TargetLCS.Geometry.Origin.X));
            Assert.All(posts, p => Assert.Equal(post, p.FilePath));
            Assert.All(posts, p => Assert.Equal(1100.0, p.GetVariables().Single(v => v.Name == "Height").RealValue.Value));
            Assert.All(posts, p => Assert.Equal(IncludeInBom.None, p.IncludeInNewBom));

            // a value changed in the tab: the posts are built again with it, the earlier ones dropped
            legend.GetParameters()["Height"] = new Parameter(1200.0);
            Call(command, "OnContextChanged", null, EventArgs.Empty);
            Press(command, KeyCode.R);
            posts = document.GetObjects().OfType<Fragment3D>().ToList();
            Assert.Equal(2, posts.Count);
            Assert.All(posts, p => Assert.Equal(1200.0, p.GetVariables().Single(v => v.Name == "Height").RealValue.Value));

            // Esc leaves the command: the unapplied posts are cancelled
            Press(command, KeyCode.Escape);
            Assert.Empty(document.GetObjects().OfType<Fragment3D>());
            File.Delete(post);
        }

        // A change in the window before any point is picked, then the rebuild key: the preview has no post to build
        // and the command goes on.
        [Fact]
        public void RebuildBeforeAnyPointIsPickedBuildsNoPost()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            int id = (int)Plugin.GetType("M.CommandIds").GetField("ManipulateFragments").GetValue(null);
            Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            var host = started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "ParameterDialogs.RailingCommands");
            var command = (Manipulator)host.GetType().GetProperty("ActiveCommand").GetValue(host);

            Call(command, "OnContextChanged", null, EventArgs.Empty);
            Press(command, KeyCode.R);

            Assert.Empty(document.GetObjects().OfType<Fragment3D>());
            Press(command, KeyCode.Escape);
        }
    }
}
