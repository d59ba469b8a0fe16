// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Data.ProductStructure
{
    /// <summary>The scheme (column layout) a product structure was made after.</summary>
    public class Scheme
    {
        public Guid UID { get; set; }

        /// <summary>The file the scheme was loaded from.</summary>
        public string OriginalPath { get; set; }

        /// <summary>The columns of the scheme.</summary>
        public System.Collections.Generic.List<SchemeParameter> Parameters { get; } = new System.Collections.Generic.List<SchemeParameter>();

        /// <summary>The report generators the scheme offers.</summary>
        public System.Collections.Generic.List<ReportGeneratorWrapper> ReportGenerators { get; } = new System.Collections.Generic.List<ReportGeneratorWrapper>();
    }
}
