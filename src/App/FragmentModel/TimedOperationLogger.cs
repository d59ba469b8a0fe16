/*
 * Builds a two-link operation chain from named container registrations and runs it with debug
 * logging and timing. Execute forwards to the entry link, logs any exception before rethrowing it,
 * and logs the elapsed time in the finally block.
 */
using c;
using ObjectsConverter.Localization;

namespace App.FragmentModel;

internal sealed class TimedOperationLogger : IOperationExecutor, IModelOperation
{
    private readonly Bootstrap.IResolver container;
    private readonly NLog.ILogger logger;
    private readonly IModelOperation operation;

    public TimedOperationLogger(Bootstrap.IResolver container, NLog.ILogger logger)
    {
        this.container = container;
        this.logger = logger;
        operation = CreateChain();
    }

    /// <summary>
    /// The first operation resolved gets a null next, so it ends the chain. The second receives the
    /// first as its next and is returned as the entry point. With links that run themselves before
    /// next, as OperationBase does, the second runs before the first.
    /// </summary>
    private IModelOperation CreateChain()
    {
        var first = container.ResolveNamed<IModelOperation>(
            StringStore.StringTable.StringAt6(),
            new Bootstrap.TypedConstructorArgument<IModelOperation>(null)
        );

        return container.ResolveNamed<IModelOperation>(
            StringStore.StringTable.StringAt7(),
            new Bootstrap.TypedConstructorArgument<IModelOperation>(first)
        );
    }

    public void Execute(TFlex.Model.ModelObject modelObject, TFlex.Model.Model3D.Fragment3D fragment)
    {
        var stopwatch = new System.Diagnostics.Stopwatch();
        stopwatch.Start();
        try
        {
            logger.Debug(StringStore.StringTable.StringAt1416());
            operation.Execute(modelObject, fragment);
            logger.Debug(StringStore.StringTable.StringAt1417());
        }
        catch (System.Exception e)
        {
            global::Logging.LoggerExtensions.LogError(logger, StringStore.StringTable.StringAt1418(), e);
            throw;
        }
        finally
        {
            stopwatch.Stop();
            // Logged on success and on failure, so a failing run still reports how long it took.
            logger.Debug(StringStore.StringTable.StringAt1419(), stopwatch.Elapsed);
        }
    }
}
