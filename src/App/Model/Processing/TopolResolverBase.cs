/*
 * Base for a chain of topology resolvers. Execute asks the subclass's FindMatch for a match and
 * consults the next link only when that returns null, so the first non-null result wins and later
 * links are skipped. If every link returns null, the caller gets null.
 */
using NLog;
using Ninject;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Processing
{
    internal abstract class TopolResolverBase : Names.Nx
    {
        protected readonly Names.Nx next;
        protected readonly ILogger logger;
        protected abstract ModelTopol FindMatch(Object3D potentialTopol, Fragment3D fragment);

        protected TopolResolverBase(
            Names.Nx migrationHandler,
            ILogger logger)
        {
            next = migrationHandler;
            this.logger = logger;
        }

        public ModelTopol Execute(Object3D topolObject, Fragment3D fragment)
        {
            try
            {
                this.logger.Debug(ra.SymbolTable.Ni(), ((ModelObject)topolObject).ObjectId);
                var result = this.FindMatch(topolObject, fragment);
                this.logger.Debug(ra.SymbolTable.NJ(), ((ModelObject)topolObject).ObjectId);

                // A non-null match is returned as is; the next link is not asked.
                if (result == null && next != null)
                {
                    result = next.Execute(topolObject, fragment);
                }

                return result;
            }
            catch (System.Exception ex)
            {
                // Exceptions from FindMatch or any later link are passed to cS.A and rethrown
                // unchanged.
                c.cS.A(this.logger, ra.SymbolTable.Nj(), ex);
                throw;
            }
        }
    }
}
