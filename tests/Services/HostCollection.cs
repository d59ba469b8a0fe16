using Xunit;

namespace SteelPlugin.Tests.Services
{
    /// <summary>
    /// Tests that use the process-wide container and the host stand-in's open documents run alone,
    /// after the parallel ones.
    /// </summary>
    [CollectionDefinition(nameof(HostCollection), DisableParallelization = true)]
    public class HostCollection
    {
    }
}
