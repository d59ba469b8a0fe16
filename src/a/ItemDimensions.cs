using Status;

namespace a
{
    /// <summary>
    /// The dimensions of a catalogue item: 022's SectionDimensions, built from the same nine values.
    /// </summary>
    public class ItemDimensions : SectionDimensions
    {
        public ItemDimensions(double height, double width, double barWidth, double flangeThickness, double flangeTransitionRadius, double flangeRadius, double flangeGradient, double radius, double diameter)
            : base(height, width, barWidth, flangeThickness, flangeTransitionRadius, flangeRadius, flangeGradient, radius, diameter)
        {
        }
    }
}
