/*
 * Application module that hands the IMcpTool instances returned by the resolver to
 * McpContributions under one key when started, and removes them under that key when disposed. Its
 * command UI and document hooks do nothing, and GetMenuItems returns an empty array.
 */
using System;
using System.Collections.Generic;
using WELBETOR.MCP.Core;
using Text.Lookup;

namespace McpIntegration
{
    public class McpContributionRegistrar : App.Selection.ApplicationModule
    {
        private const string ContributionId = "com.example.ralrerio";

        private readonly Bootstrap.IResolver serviceResolver;

        public McpContributionRegistrar(Bootstrap.IResolver kernel)
        {
            serviceResolver = kernel;
        }

        public override void Dispose()
        {
            // Must use the same key as Start, or the tools stay registered after the
            // contribution is gone.
            McpContributions.Unregister(StringTable.GetString0());
        }

        public override void Start()
        {
            // ResolveAll runs once per Start, so the registered tools are the instances created
            // then; with transient bindings, each Start gets new ones.
            McpContributions.Register(StringTable.GetString0(), serviceResolver.ResolveAll<IMcpTool>());
        }

        public override void BindCommandUI(TFlex.Command.CommandUI ui)
        {
        }

        public override void OpenDocument(TFlex.Model.Document document, int  referenceId)
        {
        }

        public override IEnumerable<App.Selection.ToolbarEntry> GetMenuItems()
        {
            return Array.Empty<App.Selection.ToolbarEntry>();
        }
    }
}
