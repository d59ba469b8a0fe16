using Stairs.Favorites;

namespace L
{
    /// <summary>
    /// What 009's panels recalculate a flight with after an edit (its callers hand
    /// it the flight as A(flight) or Recalculate(flight)): 057's model calculator (IApplier, bound to its
    /// StairsParameterCalculator).
    /// </summary>
    public class FavoriteContext
    {
        private readonly IApplier calculator;

        public FavoriteContext(IApplier calculator)
        {
            this.calculator = calculator;
        }

        public void A(StaircaseFavoriteState flight) => calculator.Apply(flight);

        public void Recalculate(StaircaseFavoriteState flight) => calculator.Apply(flight);
    }
}
