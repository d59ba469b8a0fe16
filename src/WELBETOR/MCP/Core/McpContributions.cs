using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace WELBETOR.MCP.Core
{
	/// <summary>
	/// Cross-plugin registration of extra MCP tools, without compile-time references between plugins.
	/// </summary>
	/// <remarks>
	/// <para><b>Registration:</b> call <see cref="Register"/> from your plugin bootstrap, or
	/// <see cref="RegisterFromAssembly"/> to collect every type implementing
	/// <see cref="IMcpTool"/> or <see cref="IMcpToolProvider"/> in that assembly.</para>
	/// <para><b>Merging:</b> built-ins are combined with contributions; names must match
	/// <see cref="IMcpTool.Name"/> exactly (ordinal comparison, no normalization).</para>
	/// <para>Subscribe to <c>McpContributions.ContributionsChanged</c> to be notified of changes.</para>
	/// </remarks>
	public static class McpContributions
	{
		private static readonly object Sync = new object();

		private static readonly Dictionary<string, IReadOnlyList<IMcpTool>> ByContributor =
			new Dictionary<string, IReadOnlyList<IMcpTool>>(StringComparer.Ordinal);

		/// <summary>Raised on the calling thread when contributions are registered or removed.</summary>
		public static event EventHandler ContributionsChanged;

		/// <summary>
		/// Registers or replaces batch <paramref name="tools"/> under <paramref name="contributorId"/>.
		/// </summary>
		public static void Register(string contributorId, IEnumerable<IMcpTool> tools)
		{
			if (string.IsNullOrWhiteSpace(contributorId))
				throw new ArgumentException("Contributor id required.", nameof(contributorId));
			if (tools == null)
				throw new ArgumentNullException(nameof(tools));

			// The tools are materialized now, so a lazy source is enumerated once, outside the
			// lock. Later merges then see a fixed list.
			var materialized = tools.Where(t => t != null && !string.IsNullOrWhiteSpace(t.Name))
				.ToList()
				.AsReadOnly();

			lock (Sync)
			{
				// A second call with the same id replaces the earlier batch rather than appending
				// to it.
				ByContributor[contributorId] = materialized;
			}

			// Listeners are raised outside the lock, so a handler can call Register or Merge
			// without deadlocking.
			RaiseChanged();
		}

		/// <summary>
		/// Discovers <see cref="IMcpTool"/> implementations (and <see cref="IMcpToolProvider"/>
		/// aggregators) in <paramref name="assembly"/> using public parameterless constructors, then
		/// calls <see cref="Register"/>.
		/// </summary>
		public static void RegisterFromAssembly(string contributorId, Assembly assembly)
		{
			if (assembly == null)
				throw new ArgumentNullException(nameof(assembly));

			// Discovery runs fully before Register. Constructors and GetTools are therefore
			// invoked on this thread and never under the lock.
			var discovered = McpContributionDiscovery.DiscoverContributableTools(assembly).ToList().AsReadOnly();
			Register(contributorId, discovered);
		}

		/// <summary>Removes a contributor if registered (no-op otherwise).</summary>
		public static void Unregister(string contributorId)
		{
			if (string.IsNullOrWhiteSpace(contributorId))
				throw new ArgumentException("Contributor id required.", nameof(contributorId));

			lock (Sync)
			{
				ByContributor.Remove(contributorId);
			}

			// Listeners are raised even when the id was not registered.
			RaiseChanged();
		}

		/// <summary>
		/// Merges built-in tools with contributions; built-ins always win on name collision,
		/// then the contributor with the ordinally first id wins.
		/// </summary>
		public static Dictionary<string, IMcpTool> MergeBuiltInsWithContributions(
			IDictionary<string, IMcpTool> builtInTools)
		{
			if (builtInTools == null)
				throw new ArgumentNullException(nameof(builtInTools));

			Dictionary<string, IReadOnlyList<IMcpTool>> snapshot;
			lock (Sync)
			{
				// The merge copies the registry under the lock and works on the copy. Tool Name
				// getters then run unlocked, and concurrent Register calls cannot change the set
				// mid-merge.
				snapshot = new Dictionary<string, IReadOnlyList<IMcpTool>>(ByContributor, StringComparer.Ordinal);
			}

			var merged = new Dictionary<string, IMcpTool>(StringComparer.Ordinal);
			foreach (var kv in builtInTools.OrderBy(kv => kv.Key, StringComparer.Ordinal))
				merged[kv.Key] = kv.Value;

			// These names are captured before any contribution is added. A clash with a built-in
			// can then be told apart from a clash between contributors.
			var builtInNames = new HashSet<string>(merged.Keys, StringComparer.Ordinal);

			// Contributors are visited in ordinal id order, so the winner of a name clash is
			// deterministic. For example, "A.Plugin" beats "B.Plugin". Within one contributor, the
			// first tool of a given name wins.
			foreach (var contributorId in snapshot.Keys.OrderBy(id => id, StringComparer.Ordinal))
			{
				foreach (var tool in snapshot[contributorId])
				{
					if (tool == null)
						continue;

					var name = tool.Name;
					if (string.IsNullOrWhiteSpace(name))
						continue;

					// Built-in keys are matched to contributed Name values ordinally, with no
					// trimming or case folding.
					if (builtInNames.Contains(name))
					{
						Trace.WriteLine(
							$"[WELBETOR.MCP.Core] Ignoring contributed tool '{name}' (" +
							$"{contributorId}) — matches a built-in tool name.");
						continue;
					}

					if (merged.ContainsKey(name))
					{
						Trace.WriteLine(
							$"[WELBETOR.MCP.Core] Ignoring contributed tool '{name}' (" +
							$"{contributorId}) — another contributor already registered this name.");
						continue;
					}

					merged[name] = tool;
				}
			}

			return merged;
		}

		private static void RaiseChanged()
		{
			try
			{
				// Raised with a null sender. One throwing handler stops the handlers after it and
				// is only logged, never rethrown to the registering caller.
				ContributionsChanged?.Invoke(null, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				Trace.WriteLine($"[WELBETOR.MCP.Core] ContributionsChanged handler failed: {ex}");
			}
		}
	}
}
