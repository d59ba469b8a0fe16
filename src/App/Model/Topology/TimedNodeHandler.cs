/*
 * Wraps a two-link node-processor chain in timing and logging. The constructor builds the chain
 * once, and each Execute runs it, logs before and after, and logs the elapsed time whether the run
 * succeeds or throws.
 */
using c;
using NLog;
using TFlex.Model.Model3D;
using ra;

namespace App.Model.Topology
{
    internal sealed class TimedNodeHandler : Processing.nT, Names.NX
    {
        private readonly cQ _container;
        private readonly ILogger _logger;
        private readonly Names.NX _migrationHandler;

        public void Execute(TFlex.Model.ModelObject modelObject, Fragment3D fragment)
        {
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            try
            {
                _logger.Debug(SymbolTable.nG());
                _migrationHandler.Execute(modelObject, fragment);
                _logger.Debug(SymbolTable.ng());
            }
            catch (System.Exception ex)
            {
                // The exception is logged here and rethrown unchanged to the caller.
                _logger.Error(ex, SymbolTable.nH());
                throw;
            }
            finally
            {
                // Sits in finally, so a failed run is timed too: its duration is logged after the
                // error and before the exception propagates.
                sw.Stop();
                _logger.Debug(SymbolTable.nh(), sw.Elapsed);
            }
        }

        public TimedNodeHandler(cQ container, ILogger logger)
        {
            this._container = container;
            this._logger = logger;
            // _container must already be set, because the chain builder reads it.
            _migrationHandler = CreateOriginalPluginTransformator();
        }

        private Names.NX CreateOriginalPluginTransformator()
        {
            // The first object gets null as its Names.NX argument and then becomes that argument
            // for the second. Only the second is kept and called.
            var innerHandler = _container.A<Names.NX>(
                SymbolTable.D(),
                new cp[] { new Bootstrap.TypedConstructorArgument<Names.NX>(null) });

            return _container.A<Names.NX>(
                SymbolTable.d(),
                new cp[] { new Bootstrap.TypedConstructorArgument<Names.NX>(innerHandler) });
        }
    }
}
