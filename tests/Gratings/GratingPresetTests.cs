/*
 * Fills a settings object through its setters, copies it into a favourite payload, sends that
 * payload through the store's JSON serializer and back, and applies the result to fresh settings.
 * The apply step is reached by reflection, because the extension class is internal to the plug-in.
 * The getters then must return each value that was set. A last check shows the applied edge list
 * is the settings' own copy and not the payload's.
 */
using System.Collections.Generic;
using k;
using Newtonsoft.Json;
using TFlex.Model;
using WELBETOR.RalreRio.Plugins.Grids.Controls.Favorite;
using Xunit;

namespace SteelPlugin.Tests.Gratings
{
    /// <summary>046's grating preset: the settings its editor builds, saved as the favourite's payload and applied back.</summary>
    public class GratingPresetTests
    {
        /// <summary>046's GridFavoriteExtensions.ApplyFavorite (internal to the plug-in).</summary>
        private static void Apply(FavoriteSettings settings, GridVarsFavoriteItemPayload payload) =>
            typeof(FavoriteSettings).Assembly.GetType("App.Settings.GridFavoriteExtensions").GetMethod("ApplyFavorite").Invoke(null, new object[] { settings, payload });

        [Fact]
        public void APresetIsReadBackThroughTheStoreAndAppliedAsTheEditorLoadsIt()
        {
            // the settings as the editor builds them from its panels (its setters)
            var built = new FavoriteSettings();
            // The numeric values 25, 1000, 600, 30, 34, 11, 2, 3 and 5 are all different, so a
            // getter that reads the wrong field fails its assert.
            built.SetKind(FavoriteSettings.GridKind.Template);
            built.SetMaterial(new FormatOption("S235"));
            built.SetEnableLeadingEdge((NullableCheckState)true);
            built.SetLeadingEdgeSize(new Parameter(25));
            built.SetGridWidth(new Parameter(1000));
            built.SetGridLength(new Parameter(600));
            built.SetGridHeight(new Parameter(30));
            built.SetMeshWidthMain(new Parameter(34));
            built.SetMeshWidthFiller(new Parameter(11));
            built.SetGapSize(new Parameter(2));
            built.SetMainRodThickness(new Parameter(3));
            built.SetFrameThickness(new Parameter(5));
            built.SetSymmetryRodMain((NullableCheckState)true);
            built.SetEnableGridAsTexture((NullableCheckState)false);
            built.SetSelectedEdges(new List<string> { "left", "top" });

            // Update copies the built settings into an empty payload, and that payload is what
            // gets serialized.
            var payload = new GridVarsFavoriteItemPayload();
            payload.Update(built);
            var serializer = new Storage.StoreJsonSerializer();
            var text = new System.IO.StringWriter();
            serializer.Serialize(text, payload);
            // payload is replaced here, so everything after this line works on the copy read back
            // from the JSON text, not on the object that Update filled.
            payload = serializer.Deserialize<GridVarsFavoriteItemPayload>(new JsonTextReader(new System.IO.StringReader(text.ToString())));

            // applied to new settings, read as the editor loads them (its getters)
            var read = new FavoriteSettings();
            // GetType and GetMethod return null when the name is not found, so a renamed class or
            // method ends in a NullReferenceException here and not in an assert.
            Apply(read, payload);
            Assert.Equal(FavoriteSettings.GridKind.Template, read.GetKind());
            Assert.Equal("S235", read.GetMaterial().GetText());
            Assert.True((bool)read.GetEnableLeadingEdge());
            Assert.Equal(25, read.GetLeadingEdgeSize().Value);
            Assert.Equal(1000, read.GetGridWidth().Value);
            Assert.Equal(600, read.GetGridLength().Value);
            Assert.Equal(30, read.GetGridHeight().Value);
            Assert.Equal(34, read.GetMeshWidthMain().Value);
            Assert.Equal(11, read.GetMeshWidthFiller().Value);
            Assert.Equal(2, read.GetGapSize().Value);
            Assert.Equal(3, read.GetMainRodThickness().Value);
            Assert.Equal(5, read.GetFrameThickness().Value);
            Assert.True((bool)read.GetSymmetryRodMain());
            Assert.False((bool)read.GetEnableGridAsTexture());
            // The order matters: left must come before top, as it was set.
            Assert.Equal(new[] { "left", "top" }, read.GetSelectedEdges());

            // the applied edge list is a copy: a later change of the preset does not reach the settings
            payload.SelectedEdges.Add("right");
            // The count is still 2 only if Apply gave the settings a list of their own.
            Assert.Equal(2, read.GetSelectedEdges().Count);
        }
    }
}
