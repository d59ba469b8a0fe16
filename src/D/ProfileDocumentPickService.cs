using System;
using TFlex;
using TFlex.Model;

namespace D
{
    /// <summary>
    /// A pick service that works on the fragment file of its profile source (ProfileVariableCommand is one): the
    /// file is opened, hidden, as the document ProfileDocument when the service is made, the outline is worked out by Execute,
    /// and Dispose closes the document again.
    /// </summary>
    public abstract class ProfileDocumentPickService : IPickService, IDisposable
    {
        protected ProfileDocumentPickService(IProfileSource source)
        {
            string path = source?.GetItem()?.FilePath;
            if (!string.IsNullOrEmpty(path))
                ProfileDocument = Application.OpenDocument(path, new OpenDocumentOptions { Visible = false, ForceNewObject = true });
        }

        /// <summary>The profile's fragment document; null when its file cannot be opened.</summary>
        protected Document ProfileDocument { get; private set; }

        public abstract ContourSegment Execute(IProfileSource source);

        public ContourSegment A(IProfileSource source) => Execute(source);

        public void Dispose()
        {
            ProfileDocument?.Close();
            ProfileDocument = null;
        }
    }
}
