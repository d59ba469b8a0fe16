using c;
using App.Localization;

namespace App.FragmentModel;

/// <summary>
/// Wraps the whole model operation chain with start, end, failure and elapsed-time logging.
/// </summary>
internal sealed class TimedOperationLogger : OP, IModelOperation
{
    private readonly IErrorSink container;
    private readonly NLog.ILogger logger;
    private readonly IModelOperation operation;

    public TimedOperationLogger(IErrorSink container, NLog.ILogger logger)
    {
        this.container = container;
        this.logger = logger;
        operation = CreateChain();
    }

    /// <summary>
    /// Builds two operations from the container; the first gets no successor, the second gets the
    /// first, so the second runs before it.
    /// </summary>
    private IModelOperation CreateChain()
    {
        var first = container.A<IModelOperation>(
            StringStore.StringTable.StringAt6(),
            new ServiceArgument<IModelOperation>(null)
        );

        return container.A<IModelOperation>(
            StringStore.StringTable.StringAt7(),
            new ServiceArgument<IModelOperation>(first)
        );
    }

    public void Execute(TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Fragment3D fragment)
    {
        var stopwatch = new System.Diagnostics.Stopwatch();
        stopwatch.Start();
        try
        {
            logger.Debug(StringStore.StringTable.StringAt1416());
            // Exceptions are logged and rethrown unchanged; the elapsed time is logged in every
            // case, including failure.
            operation.Execute(modelObject, fragment);
            logger.Debug(StringStore.StringTable.StringAt1417());
        }
        catch (System.Exception e)
        {
            ErrorLogger.A(logger, StringStore.StringTable.StringAt1418(), e);
            throw;
        }
        finally
        {
            stopwatch.Stop();
            logger.Debug(StringStore.StringTable.StringAt1419(), stopwatch.Elapsed);
        }
    }
}
