using Stairs.Favorites;
using TFlex.Model;

namespace L
{
    /// <summary>
    /// A step element chosen for a flight: the element's width and height
    /// become the flight's step width and bearing bar height; the "none" choice (no element) leaves the flight.
    /// </summary>
    internal static class FavoriteUpdater
    {
        public static void ApplyStepElement(StaircaseFavoriteState flight, ChoiceItem choice)
        {
            var element = choice?.Element;
            if (element == null)
                return;
            flight.SetStepDimensions(new Parameter(element.Width), flight.StepDepth(), new Parameter(element.Height), flight.ScrewSpacing(), flight.DistanceScrewWithSlot());
        }
    }
}
