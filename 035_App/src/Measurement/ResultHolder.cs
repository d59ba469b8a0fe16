namespace Measurement
{
    /// <summary>
    /// Wraps an operation state set only in the constructor.
    /// </summary>
    public class ResultHolder
    {
        public G.OperationState Result { get; private set; }

        public ResultHolder(G.OperationState result)
        {
            Result = result;
        }
    }
}
