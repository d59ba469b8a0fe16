using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Commands;
using AppBootstrap;
using BeamDistribution;
using I;
using Newtonsoft.Json;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl;
using WELBETOR.RalreRio.Plugins.LinearMetalRodsArray.Controls.Favorite;
using WELBETOR.RalreRio.Favorites.Domain;
using Xunit;

namespace SteelPlugin.Tests.Commands
{
    /// <summary>047's "linear array of beams": the preset its favourites editor keeps.</summary>
    [Collection("AppPaths")]
    public class BeamArrayTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public BeamArrayTests(StartedPlugin started) => this.started = started;

        /// <summary>The command the host sent, running in a new 3D document (the host keeps no list of running commands: the plug-in's state stack holds it).</summary>
        private CommandState Send(Document document)
        {
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, CommandCodes.Code02);
            var host = started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "BeamDistribution.View3DCommandPlugin");
            var plugin = (MainPlugin)host.GetType().GetProperty("MainPlugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host);
            var states = (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            return (CommandState)states.Peek();
        }

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        /// <summary>The controls of the command's properties panel, through its frames and grids.</summary>
        private static IEnumerable<BaseControl> Controls(CommandState state)
        {
            var open = new Stack<BaseControl>(state.PropertiesWindow.Forms.SelectMany(f => f.Controls));
            while (open.Count > 0)
            {
                var control = open.Pop();
                yield return control;
                foreach (var child in (control as FrameControl)?.Children ?? new List<BaseControl>())
                    open.Push(child);
                if (control is GridControl grid)
                    for (int row = 0; row < grid.RowCount; row++)
                        for (int column = 0; column < grid.ColumnCount; column++)
                            if (grid.GetControl(row, column) != null)
                                open.Push(grid.GetControl(row, column));
            }
        }

        private static void Press(CommandState state, KeyCode code, ModelObject picked = null) =>
            state.OnKeyPressed(new KeyEventArgs { Code = code, State = KeyEventArgs.KeyState.KeyUp, SelectedObject = picked });

        [Fact]
        public void LinearBeamArrayRunsFromTheStartBehindTheLicence()
        {
            int id = CommandCodes.Code02;
            // in the ribbon's rod group, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(id, tab.Groups.Single(g => g.Caption == ResourceStrings.TooltipText).Buttons);
            Assert.False(started.Plugin.RunCommand(started.Document, id));

            // behind the check: the command id as the host sends it, on a document with a straight path 1 m long, the
            // catalogue holding a profile whose drawing holds a beam's length variable
            using (var profile = new StraightBeam.StraightBeamCommandTests.BeamProfile(started))
            {
                var document = Document3D();
                var path = new Path3D();
                path.Geometry.Contour = new ModelBodies(new ModelBody { Edges = new[] { new ModelEdge { Curve = new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(1, 0, 0))), Interval = new BaseInterval(0, 1) } } });
                var state = Send(document);

                // the path picked; in the panel: the profile, four beams by count, each 2500 mm long (the preview draws
                // them from the path up, 2.5 m)
                Press(state, KeyCode.None, path);
                var controls = Controls(state).ToList();
                var profiles = controls.OfType<SelectControl>().Single(c => c.Items.Any(i => i.Tag is Status.SteelSection));
                profiles.SelectedItem = profiles.Items.Single(i => ((Status.SteelSection)i.Tag).Guid == profile.Profile.Guid);
                var method = controls.OfType<SelectControl>().Single(c => c.Items.Any(i => i.Tag is DistanceSettings.DistanceMethod));
                // steps of at most 300 mm spread over the 1 m path: four equal steps, a beam between each two
                method.SelectedItem = method.Items.Single(i => (DistanceSettings.DistanceMethod)i.Tag == DistanceSettings.DistanceMethod.VariableDistance);
                controls.OfType<NumericInputControl>().Single(c => c.Label == "DistanceElementName").Value = 300;
                Assert.Equal(new[] { 0.25, 0.5, 0.75 }, DecorationManager.GetManager(document).Decorations.OfType<DecorationLine>().Select(line => Math.Round(line.Start.X, 6)).OrderBy(x => x));
                method.SelectedItem = method.Items.Single(i => (DistanceSettings.DistanceMethod)i.Tag == DistanceSettings.DistanceMethod.BeamCount);
                controls.OfType<NumericInputControl>().Single(c => c.Label == "ElementsCountParameterName").Value = 4;
                controls.OfType<NumericInputControl>().Single(c => c.Name == "UnnamedGroupingParameterName").Value = 2500;
                var preview = DecorationManager.GetManager(document).Decorations.OfType<DecorationLine>().ToList();
                Assert.Equal(new[] { 0.2, 0.4, 0.6, 0.8 }, preview.Select(line => Math.Round(line.Start.X, 6)).OrderBy(x => x));
                Assert.All(preview, line => Assert.Equal(new[] { line.Start.X, 0, 2.5f }, new[] { line.End.X, line.End.Y, line.End.Z }));

                // Enter makes the beams: one fragment of the profile each, fixed by a coordinate system standing up from
                // the path, spread over equal steps between the path's ends, its length variable the length given (mm)
                Press(state, KeyCode.ENTER);
                var beams = document.GetObjects().OfType<Fragment3D>().ToList();
                Assert.Equal(new[] { 0.2, 0.4, 0.6, 0.8 }, beams.Select(b => Math.Round(b.TargetLCS.Geometry.Origin.X, 9)).OrderBy(x => x));
                Assert.All(beams, b => Assert.Equal(1, b.TargetLCS.Geometry.DirectionX.Z));
                Assert.All(beams, b => Assert.Equal(profile.File, b.FilePath));
                Assert.All(beams, b => Assert.Equal(2500, StraightBeam.StraightBeamCommandTests.Length(b), 6));
                Press(state, KeyCode.ESCAPE);
            }
        }

        [Fact]
        public void AfterEnterThePanelSetsTheNextRow()
        {
            using (var profile = new StraightBeam.StraightBeamCommandTests.BeamProfile(started))
            {
                var document = Document3D();
                var path = new Path3D();
                path.Geometry.Contour = new ModelBodies(new ModelBody { Edges = new[] { new ModelEdge { Curve = new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(1, 0, 0))), Interval = new BaseInterval(0, 1) } } });
                var state = Send(document);
                // a row along the 1 m path: the path picked, then in the panel the profile and the count of beams
                void Row(int count)
                {
                    Press(state, KeyCode.None, path);
                    var controls = Controls(state).ToList();
                    var profiles = controls.OfType<SelectControl>().Single(c => c.Items.Any(i => i.Tag is Status.SteelSection));
                    profiles.SelectedItem = profiles.Items.Single(i => ((Status.SteelSection)i.Tag).Guid == profile.Profile.Guid);
                    var method = controls.OfType<SelectControl>().Single(c => c.Items.Any(i => i.Tag is DistanceSettings.DistanceMethod));
                    method.SelectedItem = method.Items.Single(i => (DistanceSettings.DistanceMethod)i.Tag == DistanceSettings.DistanceMethod.BeamCount);
                    controls.OfType<NumericInputControl>().Single(c => c.Label == "ElementsCountParameterName").Value = count;
                }
                Row(4);
                Press(state, KeyCode.ENTER);

                // the next row, set in the panel after Enter: two beams at the path's thirds, in the preview and made
                Row(2);
                Assert.Equal(new[] { 0.333333, 0.666667 }, DecorationManager.GetManager(document).Decorations.OfType<DecorationLine>().Select(line => Math.Round(line.Start.X, 6)).OrderBy(x => x));
                Press(state, KeyCode.ENTER);
                Assert.Equal(new[] { 0.2, 0.333333, 0.4, 0.6, 0.666667, 0.8 }, document.GetObjects().OfType<Fragment3D>().Select(b => Math.Round(b.TargetLCS.Geometry.Origin.X, 6)).OrderBy(x => x));
                Press(state, KeyCode.ESCAPE);
            }
        }

        [Fact]
        public void WithNothingPickedAcceptIsDisabledAndEnterMakesNoBeams()
        {
            var document = Document3D();
            var state = Send(document);
            var accept = state.Command.Automenu.Buttons.OfType<DefaultButton>().Single(b => b.ButtonKind == DefaultButton.Kind.Accept);
            Assert.Equal(Button.Style.Disabled, accept.ButtonStyle);

            Press(state, KeyCode.ENTER);
            Assert.Empty(document.GetObjects().OfType<Fragment3D>());
            Press(state, KeyCode.ESCAPE);
        }

        [Fact]
        public void PresetChosenInTheEditorIsShownAndItsEditsAreSavedBack()
        {
            // the editor's favourites store, under the name the command gives it (a hidden string)
            string storeName = (string)typeof(BeamDistributionExtensions).Assembly.GetType("App.Resources.ResourceStrings").GetMethod("GetString21").Invoke(null, null);
            var store = FavoriteRepositoryFactory.CreateRepository<BeamLinearDistributionFavoriteItemPayload>(started.Container, storeName);
            var payload = new BeamLinearDistributionFavoriteItemPayload { DistanceType = DistanceSettings.DistanceMethod.BeamCount, Length = new ModelParameter(1200d) };
            payload.BeamCountDistributeDistance.Count.Value = 3;
            foreach (var left in store.GetAll().Where(f => f.Name == "three").ToList())
                store.MoveUp(left);
            var preset = store.Add(new FavoriteItem<BeamLinearDistributionFavoriteItemPayload>("three", payload) { IsLastValues = true });
            try
            {
                // the command opens on the chosen preset: its panels show it
                var state = Send(Document3D());
                var controls = Controls(state).ToList();
                var count = controls.OfType<NumericInputControl>().Single(c => c.Label == "ElementsCountParameterName");
                Assert.Equal(3, count.Value);

                // edits in the panel (the count, the beams' rotation) are saved into the preset, and read back from the store
                count.Value = 5;
                var rotation = (NumericInputControl)controls.OfType<GridControl>().Single(g => (g.GetControl(0, 0) as StaticTextControl)?.Text == "CountElementName").GetControl(1, 0);
                rotation.Value = 30;
                Press(state, KeyCode.ESCAPE);
                var back = FavoriteRepositoryFactory.CreateRepository<BeamLinearDistributionFavoriteItemPayload>(started.Container, storeName).GetAll().Single(f => f.Name == "three");
                Assert.Equal(5, back.Payload.BeamCountDistributeDistance.Count.Value);
                Assert.Equal(1200, back.Payload.Length.Value);
                Assert.Equal(30, back.Payload.RotationAngle.Value);
            }
            finally
            {
                // (the repository's MoveUp takes an entry out of the store)
                store.MoveUp(preset);
            }
        }

        [Fact]
        public void TheOptionPanelsFirstToggleIsCaptionedByItsOptionNotByThePlugInsName()
        {
            // the panel of the count and the three toggles: the first toggle (row 2) shows its option's parameter name
            var state = Send(Document3D());
            var options = Controls(state).OfType<GridControl>().Single(g => (g.GetControl(0, 0) as StaticTextControl)?.Text == "CountElementName");
            Assert.Equal("IsArrangedByElementsParameterName", ((ToggleControl)options.GetControl(2, 0)).Text);
            Press(state, KeyCode.ESCAPE);
        }

        [Fact]
        public void LinearBeamArrayPresetIsReadBackFromTheFavourite()
        {
            var profile = started.Profiles[1];
            // The program's catalogue is one for the process: when it was loaded before, the profile joins it.
            var catalogue = started.Container.Resolve<Profiles.IRecordRepository>();
            if (catalogue.FindFirst(p => p.Guid == profile.Guid) == null)
                catalogue.Add(profile);
            var saved = new BeamLinearDistributionFavoriteItemPayload
            {
                AutoRotation = false, InverseDirection = true, ContourTrace = true, RotationAngle = new ModelParameter(45d),
                FixPoint = FixPointMode.Start, BeamProfileGuid = profile.Guid, Material = "steel", Length = new ModelParameter(2500d),
                DistanceType = DistanceSettings.DistanceMethod.BeamCount, ProjectDistances = true, DistributeToEnds = true,
                BeamDistributeDistanceType = DistanceType.BetweenAxesBeamsDistance,
            };
            saved.VariableDistributeDistance.Spacing.Value = 450;
            saved.FixedDistributeDistance.Length.Value = 600;
            saved.FixedDistributeDistance.Offset.Value = 20;
            saved.FixedDistributeDistance.MinDistance.Value = 50;
            saved.FixedDistributeDistance.MaxDistance.Value = 70;
            saved.BeamCountDistributeDistance.Count.Value = 7;
            saved.BeamCountDistributeDistance.StartIndex.Value = 2;

            // the editor applies the stored preset to the row's settings, with the profile from the program's catalogue,
            // and saves the settings back into a preset
            var parameters = new DistributionParameters();
            parameters.ApplyBeamDistribution(saved, started.Container);
            var read = new BeamLinearDistributionFavoriteItemPayload();
            read.Update(parameters);

            Assert.Equal("HEA 200", parameters.BeamProfile.Profile.Description.Name);
            Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(read));
        }
    }
}
