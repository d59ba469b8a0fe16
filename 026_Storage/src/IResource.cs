using System;

namespace Storage
{
    /// <summary>
    /// A resource that is released by Dispose (the store wrappers).
    /// </summary>
    public interface IResource : IDisposable
    {
    }
}
