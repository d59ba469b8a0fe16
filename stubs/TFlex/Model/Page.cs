using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>A page of a document.</summary>
    public class Page : ModelObject
    {
        public Page(Document document) : base(document)
        {
        }

        public PageProperties Properties { get; } = new PageProperties();

        /// <summary>A new page in the document of the given page.</summary>
        public Page(Page page) : base(page.Document)
        {
        }

        public PageType PageType { get; set; }

        public Page(Document document, PageType pageType) : base(document)
        {
            PageType = pageType;
        }

        public double Scale { get; set; } = 1.0;

        public bool IsSelectedForPrinting { get; set; }

        public bool IsSelectedForExporting { get; set; }
    
        /// <summary>The page's identifier: its object id.</summary>
        public uint ID => (uint)ObjectId;
    }
}
