using System;
using System.Collections.Generic;
using WELBETOR.MCP.Core;
using Text.Lookup;

namespace McpIntegration
{
    /// <summary>
    /// Registers the tools with the MCP host on startup and removes them again on dispose, under
    /// one shared contribution key.
    /// </summary>
    public class McpContributionRegistrar : M.ContributionBase
    {
        private const string ContributionId = "com.example.ralrerio";

        private readonly c.ServiceResolver serviceResolver;

        public McpContributionRegistrar(c.ServiceResolver kernel)
        {
            serviceResolver = kernel;
        }

        public override void Dispose()
        {
            // Must use the same key as RegisterTools, or the tools stay registered after the
            // contribution is gone.
            McpContributions.Unregister(StringTable.GetString0());
        }

        public override void RegisterTools()
        {
            // Passes every IMcpTool binding the resolver returns, so a tool bound in the module is
            // exposed without any change here.
            McpContributions.Register(StringTable.GetString0(), serviceResolver.a<IMcpTool>());
        }

        public override void OnCommandUi(TFlex.Command.CommandUI ui)
        {
        }

        public override void OnDocumentChanged(TFlex.Model.Document document, int  referenceId)
        {
        }

        public override IEnumerable<M.MenuEntry> GetMenuEntries()
        {
            return Array.Empty<M.MenuEntry>();
        }
    }
}
