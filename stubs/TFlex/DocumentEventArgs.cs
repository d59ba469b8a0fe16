// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex
{
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(TFlex.Model.Document document)
        {
            Document = document;
        }

        public TFlex.Model.Document Document { get; }

        /// <summary>Set by a plug-in that keeps a closing document open.</summary>
        public bool Cancel { get; set; }
    }
}
