/*
 * Timing wrapper for the topology-resolver chain. The chain is built once in the constructor. Each
 * Execute passes the object and fragment through it and returns its result, which may be null,
 * while logging start, end, errors and elapsed time.
 */
using c;
using NLog;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ra;

namespace App.Model.Topology
{
    internal sealed class TimedTopolResolver : Processing.nu, Names.Nx
    {
        private readonly cQ _container;
        private readonly ILogger _logger;
        private readonly Names.Nx transformator;

        public ModelTopol Execute(Object3D topolObject, Fragment3D fragment)
        {
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            try
            {
                _logger.Debug(SymbolTable.nI());
                // The result is returned unchanged; a null from the chain reaches the caller as
                // null.
                var result = transformator.Execute(topolObject, fragment);
                _logger.Debug(SymbolTable.ni());
                return result;
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, SymbolTable.nH());
                throw;
            }
            finally
            {
                // Runs after a return and after a throw alike, so every call logs its duration.
                sw.Stop();
                _logger.Debug(SymbolTable.nJ(), sw.Elapsed);
            }
        }

        public TimedTopolResolver(cQ container, ILogger logger)
        {
            _container = container;
            _logger = logger;
            // Must follow the assignment of _container, which CreateOriginalPluginTransformator
            // reads.
            transformator = CreateOriginalPluginTransformator();
        }

        private Names.Nx CreateOriginalPluginTransformator()
        {
            // Three objects are created in a row. The first gets null as its Names.Nx argument,
            // and each later one gets the one before it. Only the last, built for SymbolTable.c(),
            // is stored and called. If all three are TopolResolverBase links, FindMatch is tried
            // on that one first, then on the SymbolTable.C() one, then on the SymbolTable.b() one.
            var firstResolver = _container.A<Names.Nx>(
                SymbolTable.b(),
                new cp[] { new Bootstrap.TypedConstructorArgument<Names.Nx>(null) });

            var secondResolver = _container.A<Names.Nx>(
                SymbolTable.C(),
                new cp[] { new Bootstrap.TypedConstructorArgument<Names.Nx>(firstResolver) });

            return _container.A<Names.Nx>(
                SymbolTable.c(),
                new cp[] { new Bootstrap.TypedConstructorArgument<Names.Nx>(secondResolver) });
        }
    }
}
