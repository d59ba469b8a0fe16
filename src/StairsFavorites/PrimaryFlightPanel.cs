/*
 * Editor for the primary flight: it only supplies the header and two string-table texts, and hands
 * the parameter, bus, context and favorite source unchanged to StairsParameterEditor.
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
    internal class PrimaryFlightPanel : StairsParameterEditor
    {
        public PrimaryFlightPanel(
            FavoriteCollection favorites,
            TFlex.Model.Parameter parameter,
            EventBus eventBus,
            FavoriteContext context,
            FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource
            ) : base(favorites, parameter, eventBus, context, Labels.PrimaryFlightHeader(), StringTable.Text292(), StringTable.Text293(), favoriteSource)
        {
        }
    }
}
