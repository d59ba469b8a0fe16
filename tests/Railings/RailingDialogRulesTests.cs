using System.Collections.Generic;
using System.Linq;
using J;
using TFlex.Model;
using WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    // The rule the railing favourites rest on: the designer post's favourite payload (006's dialog table of fourteen
    // values, RailingParameterBinder, stands on 024's ControlBindings, which holds a WPF handler and doesn't load here).
    public class RailingDialogRulesTests
    {
        // Taken from a post: numbers and texts kept, other values dropped; given back: the post's values replaced
        // wholesale (a key in both ends as text), the path set with the formula flag.
        [Fact]
        public void DesignerPostPayloadKeepsNumbersAndTextsAndReplacesThePostsValues()
        {
            var post = new BendDescriptor { DesignerPfosten_FullPath = "post.grb" };
            post.DesignerPfosten_AlleParameter = new Dictionary<string, object> { ["h"] = new Parameter(1100.0), ["name"] = "P1", ["other"] = 3 };
            var payload = new DesignerPfostenFavoriteItemPayload();
            payload.UpdateFromModel(post);
            Assert.Equal("post.grb", payload.DesignerPfostenFullPath);
            Assert.Equal(new[] { "h" }, payload.NumericVariables.Keys);
            Assert.Equal(1100.0, payload.NumericVariables["h"].Value);
            Assert.Equal(new[] { "name" }, payload.TextVariables.Keys);

            payload.TextVariables["h"] = "text";
            var target = new BendDescriptor { DesignerPfosten_FullPath = "old.grb" };
            target.DesignerPfosten_AlleParameter = new Dictionary<string, object> { ["gone"] = "x" };
            payload.ApplyToModel(target);
            Assert.Equal("post.grb", target.DesignerPfosten_FullPath);
            Assert.True(target.DesignerPfosten_WPFFormular);
            Assert.Equal(new[] { "h", "name" }, target.DesignerPfosten_AlleParameter.Keys.OrderBy(k => k));
            Assert.Equal("text", target.DesignerPfosten_AlleParameter["h"]);
        }

        // An empty payload's path leaves the post's path and formula flag as they were; a missing post is ignored.
        [Fact]
        public void EmptyPayloadPathKeepsThePostsPath()
        {
            var target = new BendDescriptor { DesignerPfosten_FullPath = "old.grb" };
            var payload = new DesignerPfostenFavoriteItemPayload();
            payload.NumericVariables["w"] = new D.Dimension(40.0);
            payload.ApplyToModel(target);
            payload.ApplyToModel(null);
            payload.UpdateFromModel(null);
            Assert.Equal("old.grb", target.DesignerPfosten_FullPath);
            Assert.False(target.DesignerPfosten_WPFFormular);
            Assert.Equal(40.0, ((Parameter)target.DesignerPfosten_AlleParameter["w"]).Value);
        }
    }
}
