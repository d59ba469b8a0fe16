/*
 * Wraps one OperationState result, which is set only by the constructor.
 */
namespace Measurement
{
    public class ResultHolder
    {
        public App.Operations.OperationState Result { get; private set; }

        public ResultHolder(App.Operations.OperationState result)
        {
            Result = result;
        }
    }
}
