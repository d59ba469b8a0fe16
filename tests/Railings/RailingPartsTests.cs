using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using App.Fragments;
using NLog;
using TFlex.Model.Model3D.Geometry;
using WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.PostsTab.ModeControl;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    // Pieces of 006's railing model and dialogs that run on their own: joining path segments, the posts' mode
    // switch, and the restoring of the user's template copies.
    public class RailingPartsTests
    {
        private static I.CurveSegment Line(double x1, double y1, double x2, double y2, double z = 0) =>
            new j.LineEdgeWrapper(new Point3D(x1, y1, z), new Point3D(x2, y2, z));

        // Two paths are joined where the last segment of one meets the first of the other (a shared end point
        // first): both ends are set to that node and the other's segments are appended; paths that do not meet
        // stay as they were.
        [Fact]
        public void PathsAreJoinedAtTheirSharedNodeAndPathsApartAreNot()
        {
            var first = new PathJoiner(new List<I.CurveSegment> { Line(0, 0, 100, 0) }, null, null, null, false, null, 0);
            var next = new PathJoiner(new List<I.CurveSegment> { Line(100, 0, 100, 50), Line(100, 50, 0, 50) }, null, null, null, false, null, 0);
            var apart = new PathJoiner(new List<I.CurveSegment> { Line(300, 300, 300, 400, 100) }, null, null, null, false, null, 0);

            Assert.True((bool)Join(first, next));
            Assert.Equal(3, first.Segments.Count);
            Assert.Equal(100, first.Segments[0].a().X);
            Assert.Equal(50, first.Segments[2].A().Y);

            Assert.False((bool)Join(first, apart));
            Assert.Equal(3, first.Segments.Count);

            var selection = new TypeSelection();
            selection.SetSelectedItem(first.Segments[1]);
            Assert.Equal(Gui.CurveKind.Line, selection.GetSelectionKind());
            selection.SetSelectedItem(null);
            Assert.Equal(Gui.CurveKind.None, selection.GetSelectionKind());
        }

        private static object Join(PathJoiner path, PathJoiner other) =>
            typeof(PathJoiner).GetMethod("Join", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(path, new object[] { other });

        // The mode switch takes only a posts' kind; choosing the other mode changes it and tells the dialog once,
        // choosing the same mode again tells nobody.
        [Fact]
        public void PostsModeSwitchTakesOnlyAKindAndReportsAChangeOnce()
        {
            var model = new SelectPostsModeViewModel();
            var reported = new List<Gui.BendKind>();
            model.SelectedModeChanged += (s, kind) => reported.Add(kind);

            Assert.False(model.ChangeModeCommand.CanExecute("designer"));
            Assert.True(model.ChangeModeCommand.CanExecute(model.DesignerRadioTag));
            model.ChangeModeCommand.Execute(model.DesignerRadioTag);
            model.ChangeModeCommand.Execute(model.DesignerRadioTag);

            Assert.Equal(model.DesignerRadioTag, model.SelectedMode);
            Assert.Equal(Gui.BendKind.Designer, Assert.Single(reported));
        }

        // The user's template copies are compared with the installed originals by their SHA-256: a changed copy is
        // written over and made read-only, a deleted one copied back, a file of the user's own left alone. (The
        // files are found by the hidden search pattern, whose value is its accessor's name.)
        [Fact]
        public void ChangedOrDeletedTemplateCopiesAreRestoredFromTheOriginals()
        {
            Type files = typeof(PathJoiner).Assembly.GetType("A.Files");
            FieldInfo originals = files.GetField("DefaultTemplatesDirectory"), copies = files.GetField("FactoryTemplatesDirectory");
            object oldOriginals = originals.GetValue(null), oldCopies = copies.GetValue(null);
            string root = Path.Combine(Path.GetTempPath(), "rail006_" + Guid.NewGuid().ToString("N"));
            string originalDir = Path.Combine(root, "orig"), copyDir = Path.Combine(root, "user");
            Directory.CreateDirectory(originalDir);
            Directory.CreateDirectory(copyDir);
            originals.SetValue(null, originalDir);
            copies.SetValue(null, copyDir);
            try
            {
                File.WriteAllText(Path.Combine(originalDir, "GetString848"), "post template");
                File.WriteAllText(Path.Combine(copyDir, "GetString848"), "edited by the user");
                File.WriteAllText(Path.Combine(copyDir, "own"), "mine");
                object synchronizer = Activator.CreateInstance(typeof(PathJoiner).Assembly.GetType("App.Naming.TemplateSynchronizer"), new object[] { LogManager.CreateNullLogger() });
                MethodInfo synchronize = synchronizer.GetType().GetMethod("Synchronize");

                Assert.True((bool)synchronize.Invoke(synchronizer, null));
                string copy = Path.Combine(copyDir, "GetString848");
                Assert.Equal("post template", File.ReadAllText(copy));
                Assert.True(File.GetAttributes(copy).HasFlag(FileAttributes.ReadOnly));
                Assert.Equal("mine", File.ReadAllText(Path.Combine(copyDir, "own")));

                File.SetAttributes(copy, FileAttributes.Normal);
                File.Delete(copy);
                Assert.True((bool)synchronize.Invoke(synchronizer, null));
                Assert.Equal("post template", File.ReadAllText(copy));
            }
            finally
            {
                originals.SetValue(null, oldOriginals);
                copies.SetValue(null, oldCopies);
                foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(root, true);
            }
        }
    }
}

namespace SteelPlugin.Tests.Railings
{
    using WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab;

    // The handrail-corners preset: read from the model's two corners (lengths from model metres to millimetres)
    // and applied back; a preset without a side leaves that corner of the model as it is.
    public class HandrailCornerPresetTests
    {
        [Fact]
        public void CornersAreReadInMillimetresAndAppliedBackAndAMissingSideLeavesItsCorner()
        {
            var model = new Gui.DialogOptions();
            model.GetLeft().SetRadiusEcke(0.08);
            model.GetLeft().SetÜberstand(0.02);
            model.GetLeft().SetHandlaufeckenTyp(Gui.EdgeKind.EdgeKindValue.SharpCut);
            model.GetRight().SetRadiusEcke(0.05);
            model.GetRight().SetÜberstand(0.05);

            var preset = new RailingsHandrailCornersFavoriteItemPayload();
            preset.UpdateFromModel(model);
            Assert.Equal(80, preset.Left.Radius.Value, 6);
            Assert.Equal(20, preset.Left.Ueberstand.Value, 6);
            Assert.Equal(Gui.EdgeKind.EdgeKindValue.SharpCut, preset.Left.HandlaufeckenTyp);

            preset.Left.Radius = new D.Dimension(120);
            preset.Right = null;
            var target = new Gui.DialogOptions();
            target.GetRight().SetRadiusEcke(0.3);
            preset.ApplyToModel(target);
            Assert.Equal(0.12, target.GetLeft().GetRadiusEcke().Value, 6);
            Assert.Equal(0.02, target.GetLeft().GetUberstand().Value, 6);
            Assert.Equal(0.3, target.GetRight().GetRadiusEcke().Value, 6);
        }
    }
}
