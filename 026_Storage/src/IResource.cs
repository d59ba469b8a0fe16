using System;

namespace Storage
{
    /// <summary>
    /// A resource the owner disposes (written for the build: the interface is not in the repo; nothing calls more than Dispose).
    /// </summary>
    public interface IResource : IDisposable
    {
    }
}
