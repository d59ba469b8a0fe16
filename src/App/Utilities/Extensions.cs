/*
 * Helpers that build a catalog connector item from an element, pick a combo box item index with a
 * fallback, and push step dimensions from a source into a favourite state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using Stairs.Resources;
using Stairs.Favorites;

namespace App.Utilities
{
    [Obsolete]
    public static class ObsoleteModelExtensions
    {
        public static global::Stairs.Catalog.Dimension ToParameterSet(this j.ElementHandle element) => new global::Stairs.Catalog.CatalogConnectorItem(
            element.V(), element.K(), element.M(), StringTable.LazyString53());
    }
}
namespace App.Utilities
{
    public static class ComboBoxItemExtensions
    {
        public static int FindIndexOrZero(
            this IEnumerable<CustomComboBoxItemContract> items,
            Predicate<CustomComboBoxItemContract> matcher)
        {
            // An item whose Value is null never matches, and no item matches when matcher is null;
            // ToList copies the sequence so List.FindIndex can be used.
            int num = items.ToList().FindIndex(item =>
            {
                if (item?.Value != null)
                {
                    Predicate<CustomComboBoxItemContract> predicate = matcher;
                    return predicate != null && predicate(item);
                }
                return false;
            });
            // A miss falls back to 0, the first position; an empty list also gives 0, which is not
            // a valid index there.
            if (num < 0)
                num = 0;
            return num;
        }
    }
}
namespace App.Utilities
{
    public static class StairsParameterExtensions
    {
        public static void ApplyDimensionParameters(this StaircaseFavoriteState state, a.DimensionSource source)
        {
            // If either argument is null, the state is left unchanged and nothing is thrown.
            if (source == null || state == null)
                return;
            state.SetStepDimensions(new TFlex.Model.Parameter(source.Width), new TFlex.Model.Parameter(source.Depth), new TFlex.Model.Parameter(source.Height), new TFlex.Model.Parameter(source.ScrewDistance), new TFlex.Model.Parameter(source.ScrewDistance));
        }
    }
}
