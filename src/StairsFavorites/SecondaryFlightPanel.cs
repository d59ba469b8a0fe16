/*
 * Editor for the secondary flight, built like the primary one: it passes its own header and two
 * string-table texts, plus all given collaborators unchanged, to the StairsParameterEditor base.
 */
using A;
using App.Bindings;
using d;
using WELBETOR.RalreRio.Stairs.Favorites;
using L;
using Resources;
using StringTable = StairsFavorites.Resources.StringTable;

namespace StairsFavorites
{
    internal class SecondaryFlightPanel : StairsParameterEditor
    {
        public SecondaryFlightPanel(
            FavoriteCollection favorites,
            TFlex.Model.Parameter parameter,
            EventBus eventBus,
            FavoriteContext context,
            FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource
            ) : base(favorites, parameter, eventBus, context, Labels.SecondaryFlightHeader(), StringTable.Text294(), StringTable.Text295(), favoriteSource)
        {
        }
    }
}
