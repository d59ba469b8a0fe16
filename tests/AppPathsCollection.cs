using Xunit;

namespace SteelPlugin.Tests
{
    /// <summary>
    /// The tests on the plug-in's paths, its catalogue and its start. The plug-in's container is one for the process and
    /// reads the built-in catalogue from the path AppPaths give when it is first built, so the plug-in is started once,
    /// before any of these tests: the start's tests see the catalogue it was started with.
    /// </summary>
    [CollectionDefinition("AppPaths")]
    public class AppPathsCollection : ICollectionFixture<Start.StartedPlugin>
    {
    }
}
