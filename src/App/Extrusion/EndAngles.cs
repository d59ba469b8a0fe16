namespace App.Extrusion
{
    /// <summary>The miter and twist angles (degrees) a segment of a bend is cut by at its start and end (049's BendOperation).</summary>
    public class EndAngles
    {
        private double startMiter;
        private double startTwist;
        private double endMiter;
        private double endTwist;

        public double GetStartMiter() => startMiter;

        public double GetStartTwist() => startTwist;

        public double GetEndMiter() => endMiter;

        public double GetEndTwist() => endTwist;

        public void SetStartMiter(double value) => startMiter = value;

        public void SetStartTwist(double value) => startTwist = value;

        public void SetEndMiter(double value) => endMiter = value;

        public void SetEndTwist(double value) => endTwist = value;
    }
}
