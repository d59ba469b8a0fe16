/*
 * Finds tool instances in an assembly by reflection: it scans public concrete classes in ordinal
 * full-name order, then either constructs each IMcpTool type directly or constructs each
 * IMcpToolProvider type and yields the tools it returns. Construction needs a public parameterless
 * constructor, and constructor failures and blank names are written to Trace and skipped instead
 * of thrown. Results are produced lazily, so constructors run only while the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace WELBETOR.MCP.Core
{
    internal static class McpContributionDiscovery
    {
        internal static IEnumerable<IMcpTool> DiscoverContributableTools(Assembly assembly)
        {
            if (assembly == null)
                yield break;

            IEnumerable<Type> types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException rtlex)
            {
                // When some types fail to load, the ones that did load are still scanned; the
                // failed ones show up as null entries and are dropped.
                types = rtlex.Types.Where(t => t != null).Cast<Type>().ToArray();
            }

            // Sorting by full name keeps the yield order stable, so when two tools share a name,
            // the one kept by later first-wins merging is the same on every run.
            foreach (var type in types.OrderBy(t => t.FullName, StringComparer.Ordinal))
            {
                // Nested types report IsPublic as false, so even public nested classes are skipped
                // here.
                if (type.IsAbstract || !type.IsClass || !type.IsPublic)
                    continue;

                foreach (var tool in InstantiateContributions(type))
                {
                    yield return tool;
                }
            }
        }

        private static IEnumerable<IMcpTool> InstantiateContributions(Type type)
        {
            // A type that implements both interfaces is handled only as a single tool, because the
            // yield break below skips the provider path.
            if (typeof(IMcpTool).IsAssignableFrom(type))
            {
                if (TryInstantiateConcreteTool(type, out var tool))
                    yield return tool;
                else
                    Trace.WriteLine(
                        $"[WELBETOR.MCP.Core] Skipping '{type.FullName}' — IMcpTool requires a public parameterless ctor (or use an IMcpToolProvider).");
                yield break;
            }

            if (!typeof(IMcpToolProvider).IsAssignableFrom(type))
                yield break;

            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public,
                null, Type.EmptyTypes, null);
            if (ctor == null)
            {
                Trace.WriteLine(
                    $"[WELBETOR.MCP.Core] Skipping '{type.FullName}' — IMcpToolProvider requires a public parameterless ctor.");
                yield break;
            }

            IMcpToolProvider provider;
            try
            {
                provider = (IMcpToolProvider)ctor.Invoke(Array.Empty<object>());
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"[WELBETOR.MCP.Core] Failed to instantiate '{type.FullName}': {ex.Message}");
                yield break;
            }

            if (provider == null)
                yield break;

            // A null result from GetTools counts as empty, and duplicate names pass through for
            // the merge to settle.
            foreach (var tool in provider.GetTools() ?? Enumerable.Empty<IMcpTool>())
            {
                if (tool != null && !string.IsNullOrWhiteSpace(tool.Name))
                    yield return tool;
            }
        }

        private static bool TryInstantiateConcreteTool(Type type, out IMcpTool tool)
        {
            tool = null;
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public,
                null, Type.EmptyTypes, null);
            if (ctor == null)
                return false;

            try
            {
                tool = (IMcpTool)ctor.Invoke(Array.Empty<object>());
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"[WELBETOR.MCP.Core] Failed to instantiate IMcpTool '{type.FullName}': {ex.Message}");
                return false;
            }

            // The name is read once, right after construction, and a blank name discards the
            // instance.
            if (string.IsNullOrWhiteSpace(tool.Name))
            {
                tool = null;
                Trace.WriteLine($"[WELBETOR.MCP.Core] Skipping '{type.FullName}' — empty Name.");
                return false;
            }

            return true;
        }
    }
}
