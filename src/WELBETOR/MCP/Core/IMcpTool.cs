using System.Collections.Generic;

namespace WELBETOR.MCP.Core
{
    /// <summary>
    /// Managed plugins implement this (or aggregate several tools via
    /// <see cref="IMcpToolProvider"/>) to expose custom MCP tools
    /// through <see cref="McpContributions.RegisterFromAssembly"/> or
    /// <see cref="McpContributions.Register"/>.
    /// </summary>
    /// <remarks>
    /// Types with a public parameterless constructor are instantiated during discovery; contributions
    /// that need other setup should implement <see cref="IMcpToolProvider"/> and return prebuilt
    /// instances.
    /// </remarks>
    public interface IMcpTool
    {
        /// <summary>
        /// The tool name. Contributions that duplicate a built-in name are ignored.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Tool schema entry describing this tool.
        /// </summary>
        Dictionary<string, object> Descriptor();

        /// <summary>
        /// Executes the call with the given <paramref name="arguments"/> and returns its result.
        /// </summary>
        Dictionary<string, object> Invoke(Dictionary<string, object> arguments);
    }

    /// <summary>
    /// Optional aggregator for plugins that want several tools (or shared setup before
    /// <see cref="IMcpTool"/> instances exist).
    /// </summary>
    public interface IMcpToolProvider
    {
        /// <summary>
        /// All tools this provider exposes. Returned tools must be unique by <see cref="IMcpTool.Name"/>.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMcpTool> GetTools();
    }
}
