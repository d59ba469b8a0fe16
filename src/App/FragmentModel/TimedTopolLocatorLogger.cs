/*
 * Builds a three-link topology locator chain from named container registrations and serves lookups
 * through it. It works both as a TopolResolver through Locate and as an ITopolLocator through
 * Find, and both paths run the same code. Each lookup is logged and timed, and any exception is
 * logged and rethrown.
 */
using c;
using ObjectsConverter.Localization;
using System;
using System.Diagnostics;

namespace App.FragmentModel;

internal sealed class TimedTopolLocatorLogger : TopolResolver, ITopolLocator
{
    private readonly Bootstrap.IResolver container;
    private readonly NLog.ILogger logger;
    private readonly ITopolLocator locator;

    public TimedTopolLocatorLogger(Bootstrap.IResolver container, NLog.ILogger logger)
    {
        this.container = container;
        this.logger = logger;
        this.locator = CreateChain();
    }

    /// <summary>
    /// Links are resolved innermost first. The first locator has no next, the second wraps the
    /// first, and the third wraps the second. The third is returned and tried first. With
    /// TopolLocatorBase links, each later locator is asked only when the earlier one returns null.
    /// </summary>
    private ITopolLocator CreateChain()
    {
        var first = this.container.ResolveNamed<ITopolLocator>(
            StringStore.StringTable.StringAt3(),
            new Bootstrap.TypedConstructorArgument<ITopolLocator>(null)
        );

        var beginConverter = this.container.ResolveNamed<ITopolLocator>(
            StringStore.StringTable.StringAt4(),
            new Bootstrap.TypedConstructorArgument<ITopolLocator>(first)
        );

        return this.container.ResolveNamed<ITopolLocator>(
            StringStore.StringTable.StringAt5(),
            new Bootstrap.TypedConstructorArgument<ITopolLocator>(beginConverter)
        );
    }

    public TFlex.Model.Model3D.Geometry.ModelTopol Locate(TFlex.Model.Model3D.Object3D object3D, TFlex.Model.Model3D.Fragment3D fragment)
    {
        var stopwatch = new Stopwatch();
        stopwatch.Start();
        try
        {
            this.logger.Debug(StringStore.StringTable.StringAt1420());
            // A null result, meaning no link found anything, is returned to the caller as is.
            var modelTopol = this.locator.Find(object3D, fragment);
            this.logger.Debug(StringStore.StringTable.StringAt1421());
            return modelTopol;
        }
        catch (Exception e)
        {
            global::Logging.LoggerExtensions.LogError(this.logger, StringStore.StringTable.StringAt1418(), e);
            throw;
        }
        finally
        {
            stopwatch.Stop();
            // Runs whether the lookup returned or threw, so the elapsed time is always reported.
            this.logger.Debug(StringStore.StringTable.StringAt1422(), stopwatch.Elapsed);
        }
    }

    TFlex.Model.Model3D.Geometry.ModelTopol ITopolLocator.Find(TFlex.Model.Model3D.Object3D object3D, TFlex.Model.Model3D.Fragment3D fragment)
    {
        // The explicit interface method routes through Locate so that calls made through
        // ITopolLocator are also logged and timed.
        return Locate(object3D, fragment);
    }
}
