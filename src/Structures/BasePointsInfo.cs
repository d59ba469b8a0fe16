namespace Structures
{
    /// <summary>
    /// Settings of the variable distance method: the largest step allowed between beams.
    /// </summary>
    public class BasePointsInfo
    {
        private double basePoint = 300d;

        public double GetBasePoint() => basePoint;

        public void SetBasePoint(double value) => basePoint = value;
    }
}
