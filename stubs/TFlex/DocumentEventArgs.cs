// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model;

namespace TFlex
{
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
