using NLog;

namespace l
{
    /// <summary>
    /// Runs a placing operation in the tools' open document change and hands back its result (020's tools
    /// take it from the container).
    /// </summary>
    internal class OperationExecutor
    {
        private readonly ILogger logger;

        public OperationExecutor(ILogger logger)
        {
            this.logger = logger;
        }

        public PlacingResult Execute(PlacingOperation operation)
        {
            G.ResultHandle handle = operation.Execute();
            if (handle == null)
                logger.Warn(nameof(OperationExecutor));
            return new PlacingResult(handle);
        }
    }
}
