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
            built.A(FavoriteSettings.GridKind.Template);
            built.a(new FormatOption("S235"));
            built.A((NullableCheckState)true);
            built.A(new Parameter(25));
            built.D(new Parameter(1000));
            built.d(new Parameter(600));
            built.c(new Parameter(30));
            built.e(new Parameter(34));
            built.E(new Parameter(11));
            built.F(new Parameter(2));
            built.G(new Parameter(3));
            built.H(new Parameter(5));
            built.B((NullableCheckState)true);
            built.c((NullableCheckState)false);
            built.A(new List<string> { "left", "top" });

            var payload = new GridVarsFavoriteItemPayload();
            payload.Update(built);
            var serializer = new Storage.StoreJsonSerializer();
            var text = new System.IO.StringWriter();
            serializer.Serialize(text, payload);
            payload = serializer.Deserialize<GridVarsFavoriteItemPayload>(new JsonTextReader(new System.IO.StringReader(text.ToString())));

            // applied to new settings, read as the editor loads them (its getters)
            var read = new FavoriteSettings();
            Apply(read, payload);
            Assert.Equal(FavoriteSettings.GridKind.Template, read.A());
            Assert.Equal("S235", read.l().B());
            Assert.True((bool)read.B());
            Assert.Equal(25, read.b().Value);
            Assert.Equal(1000, read.e().Value);
            Assert.Equal(600, read.F().Value);
            Assert.Equal(30, read.E().Value);
            Assert.Equal(34, read.G().Value);
            Assert.Equal(11, read.f().Value);
            Assert.Equal(2, read.g().Value);
            Assert.Equal(3, read.J().Value);
            Assert.Equal(5, read.K().Value);
            Assert.True((bool)read.h());
            Assert.False((bool)read.m());
            Assert.Equal(new[] { "left", "top" }, read.M());

            // the applied edge list is a copy: a later change of the preset does not reach the settings
            payload.SelectedEdges.Add("right");
            Assert.Equal(2, read.M().Count);
        }
    }
}
