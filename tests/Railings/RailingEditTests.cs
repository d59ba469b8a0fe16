using System;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using App.Fragments;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    /// <summary>
    /// 006's "edit railing" from the start: the command id sent behind the licence check on a 3D document holding a
    /// railing starts FragmentEditCommand, whose properties window (ObjectPropertiesWindow) is WPF and stops there; past
    /// it, the command's own handlers' steps on its builder: the railing's post picked as the prototype (its settings
    /// read back from the fragment), a setting changed in the model the window edits, the railing's path picked, and
    /// Apply's build: the railing's fragment along the path carries the changed setting and keeps the others.
    /// </summary>
    [Collection("AppPaths")]
    public class RailingEditTests
    {
        private static readonly Assembly Plugin = typeof(MainPlugin).Assembly;
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;

        private static string Text(string name) => (string)Plugin.GetType("App.Text.Railings.StringTable").GetMethod(name).Invoke(null, null);

        /// <summary>A fragment file of the library (an open document with the post's variables).</summary>
        private static Document Library(string file, params string[] variables)
        {
            File.WriteAllBytes(file, new byte[0]);
            var source = Application.OpenDocument(file);
            foreach (string variable in variables)
                new Variable(source, variable, 0.0);
            return source;
        }

        [Fact]
        public void EditRailing_FromTheStart_AChangedSettingIsWrittenToTheRailingsFragments()
        {
            string range = Text("GetString195"), layout = Text("GetString534");
            string folder = Path.Combine(Path.GetTempPath(), "edit006_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            // the post's configuration a straight segment of the posts' kind is built from (its relative name found in the
            // current folder, as the host finds a library file), and the railing's post file
            var config = Library(Path.Combine(folder, Gui.BendConstants.MainConfig4), range, layout);
            var postFile = Library(Path.Combine(folder, "post" + Text("GetString730") + ".grb"), range, layout);
            try
            {
                // the document: the railing's path (a polyline through two nodes, 1000 long, as the user draws it) and its
                // post, with the range and the layout (mirrored) the program wrote
                var document = Application.NewDocument();
                document.ActiveView = new View3D();
                var path = new PolylineSplinePath3D(document);
                foreach (double x in new[] { 0.0, 1000 })
                {
                    var node = new CoordinateNode3D(document) { X = new Parameter(x), Y = new Parameter(0), Z = new Parameter(0) };
                    node.Regenerate(false);
                    path.Points.Add(node.Geometry.Point);
                }
                path.Regenerate(false);
                var post = new Fragment3D(postFile.FileName, document);
                post.GetVariableValue(range, true).RealValue = new Parameter(900);
                post.GetVariableValue(layout, true).RealValue = new Parameter((double)Gui.BendConstants.LayoutKind.Mirrored);

                // behind the licence check: the command starts and stops where its WPF window is made
                int id = (int)Plugin.GetType("M.CommandIds").GetField("EditFragments").GetValue(null);
                var stop = Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
                // (ObjectSelectionDialog's controller, whose binder is 024's ControlBindings with a WPF handler field)
                Assert.Contains("at App.Fragments.ObjectSelectionDialog.", stop.StackTrace);
                object commands = Plugin.GetType("ParameterDialogs.RailingCommands").GetField("instance").GetValue(null);
                object command = commands.GetType().GetField("pendingCommand", Own).GetValue(commands);
                var builder = (ConnectorFragmentBuilder)command.GetType().GetField("builder", Own).GetValue(command);
                object display = command.GetType().GetField("displaySettings", Own).GetValue(command);

                // the prototype pick (SelectPrototype): the path is no railing part and is refused; the post's settings
                // are read back from it into the builder's settings, which the window shows
                MethodInfo prototype = typeof(BendLineBuilder).GetMethod("FindFragmentByPath", BindingFlags.Static | BindingFlags.NonPublic);
                Assert.Null(prototype.Invoke(null, new[] { path, builder.GetParameters(), false, display }));
                Assert.Same(post, prototype.Invoke(null, new[] { post, builder.GetParameters(), false, display }));
                var settings = builder.GetParameters().GetMainParameters();
                Assert.Equal(900, settings.GetRange());
                Assert.Equal(Gui.BendConstants.LayoutKind.Mirrored, settings.GetKind());

                // the range changed as the window's field does it (ParameterDialogController.OnValue7Changed), the
                // railing's path picked (SelectPath: AddPath), then Apply's build
                settings.Value7Set = true;
                settings.SetValue7(1100);
                typeof(ConnectorFragmentBuilder).GetMethod("AddPath", Own).Invoke(builder, new object[] { path, path, Gui.BendConstants.DimensionOptions.None });
                builder.BuildFragments(document, true);
                var railing = document.GetObjects().OfType<Fragment3D>().Where(f => f != post).ToList();
                Assert.Equal(config.FileName, Path.GetFullPath(railing.Single().FilePath));
                Assert.Equal(1100, railing.Single().GetVariableValue(range, false).RealValue.Value);
                Assert.Equal((double)Gui.BendConstants.LayoutKind.Mirrored, railing.Single().GetVariableValue(layout, false).RealValue.Value);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                config.Close();
                postFile.Close();
                Directory.Delete(folder, true);
            }
        }

        private static PolylineSplinePath3D Polyline(Document document, params double[] xy)
        {
            var path = new PolylineSplinePath3D(document);
            for (int i = 0; i < xy.Length; i += 2)
            {
                var node = new CoordinateNode3D(document) { X = new Parameter(xy[i]), Y = new Parameter(xy[i + 1]), Z = new Parameter(0) };
                node.Regenerate(false);
                path.Points.Add(node.Geometry.Point);
            }
            path.Regenerate(false);
            return path;
        }

        // Paths picked one after another, each followed by Apply's build: the first build makes the fragments of the
        // first path, each later one appends the fragments of the new path's segments (two straight paths of one
        // segment, then a path turning by 90 degrees at (400, 2000)); each fragment stands at its segment's start and
        // carries its own segment's end angle (90 at the turn, else 180).
        [Fact]
        public void EditRailing_PathsPickedAfterABuild_AreAppendedWithTheirOwnSegments()
        {
            string range = Text("GetString195"), layout = Text("GetString534"), endAngle = Text("GetString244");
            string folder = Path.Combine(Path.GetTempPath(), "edit006_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            var config = Library(Path.Combine(folder, Gui.BendConstants.MainConfig4), range, layout, endAngle);
            var postFile = Library(Path.Combine(folder, "post" + Text("GetString730") + ".grb"), range, layout);
            try
            {
                var document = Application.NewDocument();
                document.ActiveView = new View3D();
                var post = new Fragment3D(postFile.FileName, document);
                int id = (int)Plugin.GetType("M.CommandIds").GetField("EditFragments").GetValue(null);
                Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
                object commands = Plugin.GetType("ParameterDialogs.RailingCommands").GetField("instance").GetValue(null);
                object command = commands.GetType().GetField("pendingCommand", Own).GetValue(commands);
                var builder = (ConnectorFragmentBuilder)command.GetType().GetField("builder", Own).GetValue(command);
                object display = command.GetType().GetField("displaySettings", Own).GetValue(command);
                typeof(BendLineBuilder).GetMethod("FindFragmentByPath", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new[] { post, builder.GetParameters(), false, display });

                foreach (var path in new[] { Polyline(document, 0, 0, 1000, 0), Polyline(document, 0, 1000, 1000, 1000), Polyline(document, 0, 2000, 400, 2000, 400, 2700) })
                {
                    typeof(ConnectorFragmentBuilder).GetMethod("AddPath", Own).Invoke(builder, new object[] { path, path, Gui.BendConstants.DimensionOptions.None });
                    builder.BuildFragments(document, true);
                }

                var railing = document.GetObjects().OfType<Fragment3D>().Where(f => f != post).ToList();
                Assert.Equal(new[] { (0.0, 0.0), (0.0, 1.0), (0.0, 2.0), (0.4, 2.0) }, railing.Select(f => (Math.Round(f.TargetLCS.Geometry.Origin.X, 6), Math.Round(f.TargetLCS.Geometry.Origin.Y, 6))));
                Assert.Equal(new[] { 180.0, 180.0, 90.0, 180.0 }, railing.Select(f => f.GetVariableValue(endAngle, false).RealValue.Value));
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                config.Close();
                postFile.Close();
                Directory.Delete(folder, true);
            }
        }
    }
}
