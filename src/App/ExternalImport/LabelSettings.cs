using System;
using System.Collections.Generic;
using D;
using TFlex.Model;

namespace App.ExternalImport
{
    /// <summary>
    /// A label as the converter rebuilds it from an imported label fragment
    /// (FragmentProcessor fills it, and the operation factory makes the label of it):
    /// its styles (the first one filled), kind and export kind, values, count, the two ends of its
    /// connection and the fragments linked at them, and its flag.
    /// </summary>
    internal class LabelSettings
    {
        private readonly IDocumentContext documentContext;

        public LabelSettings(IDocumentContext documentContext, LabelStyle style)
        {
            this.documentContext = documentContext;
            Styles.Add(style ?? new LabelStyle());
        }

        public List<LabelStyle> Styles { get; } = new List<LabelStyle>();

        public FragmentKind Kind { get; set; }

        public ExportKind Export { get; set; }

        public Parameter FirstValue { get; } = new Parameter(0.0);

        public Parameter SecondValue { get; } = new Parameter(0.0);

        public int Count { get; set; }

        public bool StartLinkRequested { get; set; }

        public bool EndLinkRequested { get; set; }

        public LabelConnection StartConnection { get; } = new LabelConnection();

        public LabelConnection EndConnection { get; } = new LabelConnection();

        /// <summary>A link to a fragment at the start is read when the label asks for one.</summary>
        public bool HasStartLink => StartLinkRequested;

        public bool HasEndLink => EndLinkRequested;

        public FragmentRecord StartSource { get; set; }

        public FragmentRecord EndSource { get; set; }

        public string StartName { get; set; }

        public string EndName { get; set; }

        public Guid StartGuid { get; set; }

        public Guid EndGuid { get; set; }

        public LabelFlags Flags { get; } = new LabelFlags();
    }
}
