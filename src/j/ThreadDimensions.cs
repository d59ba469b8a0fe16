namespace j
{
    /// <summary>
    /// The dimensions of a threaded rod: head, shank, thread and root.
    /// </summary>
    public class ThreadDimensions
    {
        public double HeadDiameter { get; set; }

        public double HeadHeight { get; set; }

        public double ShankDiameter { get; set; }

        public double ShankLength { get; set; }

        public double ThreadPitch { get; set; }

        public double ThreadDepth { get; set; }

        public double RootDiameter { get; set; }

        public double RootLength { get; set; }
    }
}
