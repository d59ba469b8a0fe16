/*
 * Base for a chain of node processors. Execute logs, lets the subclass change the node through
 * ApplyToNode, logs again, and then always passes the same node and fragment to the next link.
 * Every link therefore runs in order, not just the first one that acts.
 */
using c;
using NLog;
using TFlex.Model;
using TFlex.Model.Model3D;
using ra;

namespace App.Model.Processing
{
    internal abstract class NodeProcessorBase : Names.NX
    {
        protected readonly Names.NX next;
        protected readonly ILogger logger;
        protected readonly nu topolResolver;

        protected NodeProcessorBase(
            Names.NX migrationHandler,
            ILogger logger,
            nu topolReferenceTransformator)
        {
            next = migrationHandler;
            this.logger = logger;

            this.topolResolver = topolReferenceTransformator;
        }

        public void Execute(ModelObject modelObject, Fragment3D fragment)
        {
            try
            {
                this.logger.Debug(SymbolTable.NH(), modelObject.ObjectId);
                this.ApplyToNode(modelObject, fragment);
                this.logger.Debug(SymbolTable.Nh(), modelObject.ObjectId);

                // A null next ends the chain after this link.
                if (next != null)
                {
                    this.next.Execute(modelObject, fragment);
                }
            }
            catch (System.Exception ex)
            {
                cS.A(this.logger, SymbolTable.NI(), ex);
                // An exception from this link or any later one is passed to cS.A with the logger
                // and rethrown by throw, which keeps the stack trace. Each enclosing link of this
                // kind handles it again.
                throw;
            }
        }

        protected abstract void ApplyToNode(ModelObject modelObject, Fragment3D fragment);
    }
}
