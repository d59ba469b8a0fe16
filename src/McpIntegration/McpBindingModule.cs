/*
 * Ninject module that binds the contribution registrar as a singleton IDocumentHost and four
 * IMcpTool implementations in transient scope, so each resolution creates new tool instances.
 */
using WELBETOR.MCP.Core;
using Ninject;
using Ninject.Modules;

namespace McpIntegration
{
    [App.Selection.CommandMarker]
    internal class McpBindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<App.Commands.IDocumentHost>().To<McpContributionRegistrar>().InSingletonScope();

            Bind<IMcpTool>().To<CadStandardLookup.StandardSearchTool>().InTransientScope();
            Bind<IMcpTool>().To<CadStandardLookup.McpPointLcsTool>().InTransientScope();
            Bind<IMcpTool>().To<CadStandardLookup.McpPathEditTool>().InTransientScope();
            Bind<IMcpTool>().To<McpStatusTool>().InTransientScope();
        }
    }
}
