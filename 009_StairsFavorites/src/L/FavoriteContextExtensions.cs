using Stairs.Favorites;

namespace L
{
    /// <summary>
    /// 009's panels recalculate a flight through the model's calculator (FavoriteContext: 057's IApplier, bound to its
    /// StairsParameterCalculator) as A(flight) or Recalculate(flight) (written for the build).
    /// </summary>
    internal static class FavoriteContextExtensions
    {
        public static void A(this IApplier context, StaircaseFavoriteState flight) => context.Apply(flight);

        public static void Recalculate(this IApplier context, StaircaseFavoriteState flight) => context.Apply(flight);
    }
}
