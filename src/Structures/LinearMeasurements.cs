namespace Structures
{
    /// <summary>
    /// Settings of the beam-count method: how many beams, and the index the row starts from.
    /// </summary>
    public class LinearMeasurements
    {
        private int count = 10;
        private double startIndex;

        public int GetCount() => count;

        public void SetCount(int value) => count = value;

        public double GetStartIndex() => startIndex;

        public void SetStartIndex(double value) => startIndex = value;
    }
}
