/*
 * Groups the posts, filling and handrail-corner payloads and the handrail beam for one railing
 * side, and hands each of them its section of a PostModel. Both methods fetch the same sections
 * and process them in the same order: posts, filling, handrail beam, then corners.
 */
using System.Reflection;
using App.Fragments;
using ParameterDialogs;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab
{
    [Obfuscation(ApplyToMembers = true, Exclude = true)]
    public class RailingsSideFavoriteItemPayload
    {
        public RailingsPostsFavoriteItemPayload Posts { get; set; } = new RailingsPostsFavoriteItemPayload();
        public RailingsFillingFavoriteItemPayload Filling { get; set; } = new RailingsFillingFavoriteItemPayload();
        public RailingsHandrailCornersFavoriteItemPayload HandrailCorners { get; set; } = new RailingsHandrailCornersFavoriteItemPayload();
        public BeamProfilePayload BeamHandlauf { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_HANDLAUF_GUID };

        public void UpdateFromModel(PostModel side, bool updatePostsHandrailValues = false)
        {
            if (side == null) return;
            #region Extract model values
            // Core, Markers and GetFuellungenVars are chained with ?., so a missing level gives
            // null. Posts and Filling then return without change, and without posts vars the
            // handrail heights are skipped even when updatePostsHandrailValues is true.
            var pfostenVars = side.Core()?.GetPostsVars();
            // The handrail heights live on the filling vars' Coating but are handed to Posts, not
            // to Filling.
            var postsHandrailValues = side.Markers()?.GetFuellungenVars()?.Coating();
            var handrailCornersValues = side.Graphics;
            #endregion

            Posts.UpdateFromModel(pfostenVars, postsHandrailValues, updatePostsHandrailValues);

            var fuellungenVars = side.Markers()?.GetFuellungenVars();
            Filling.UpdateFromModel(fuellungenVars);

            // The handrail beam hangs off the posts vars' tint, so it is exchanged only when posts
            // vars exist and the tint is not null.
            var handlaufVars = pfostenVars?.GetTint();
            if (handlaufVars != null)
            {
                BeamHandlauf.UpdateFromBeam(handlaufVars.LinkedObject, handlaufVars.GetNumericValue());
            }

            HandrailCorners.UpdateFromModel(handrailCornersValues);
        }

        public void ApplyToModel(PostModel side, bool updatePostsHandrailValues = false)
        {
            if (side == null) return;
            #region Extract model values
            var pfostenVars = side.Core()?.GetPostsVars();
            var postsHandrailValues = side.Markers()?.GetFuellungenVars()?.Coating();
            var handrailCornersValues = side.Graphics;
            #endregion

            Posts.ApplyToModel(pfostenVars, postsHandrailValues, updatePostsHandrailValues);

            var fuellungenVars = side.Markers()?.GetFuellungenVars();
            Filling.ApplyToModel(fuellungenVars);
            var handlaufVars = pfostenVars?.GetTint();
            if (handlaufVars != null)
            {
                BeamHandlauf.ApplyToHandrailBeam(handlaufVars);
            }

            HandrailCorners.ApplyToModel(handrailCornersValues);
        }
    }
}
