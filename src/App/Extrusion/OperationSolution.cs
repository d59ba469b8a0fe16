namespace App.Extrusion
{
    /// <summary>A target operation resolved for a hole pattern (049's hole pattern takes its coordinate system, origin and fallback distance from it).</summary>
    public class OperationSolution
    {
        private readonly OperationPosition position;

        public OperationSolution(OperationPosition position)
        {
            this.position = position;
        }

        public OperationPosition GetPosition() => position;
    }
}
