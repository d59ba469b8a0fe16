using System;
using TFlex.Model.Model3D;

namespace D
{
    /// <summary>
    /// A profile operation the converter made (ExternalOperationImporter keeps the handles of its run
    /// and disposes them at its end): the fragment made; disposing lets it go.
    /// </summary>
    public class OperationHandle : IDisposable
    {
        public OperationHandle(Fragment3D fragment)
        {
            Fragment = fragment;
        }

        public Fragment3D Fragment { get; private set; }

        public void Dispose()
        {
            Fragment = null;
        }
    }
}
