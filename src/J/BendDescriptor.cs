using System.Collections.Generic;
using Gui;
using TFlex.Model;

namespace J
{
    /// <summary>
    /// What a railing's posts are (a post's "legend"): its kind (Kind, also aYa: standard, designer, measured, flush,
    /// outer, ...), a designer post's document (aYB) and the expression made from it (aYb), the values read from that
    /// document (aYC), its variables as set in the post window (SetParameters/B, GetParameters), its label, nodes and size, and the
    /// flags the post windows keep (aYc, aYD, aYe; the designer-post names the favourites read and write).
    /// </summary>
    public class BendDescriptor
    {
        private Dictionary<string, object> variables = new Dictionary<string, object>();

        public BendKind Kind { get; set; } = BendKind.Standard;

        public BendKind aYa { get => Kind; set => Kind = value; }

        /// <summary>The designer post's document (its path).</summary>
        public string aYB { get; set; } = string.Empty;

        public string aYb { get; set; } = string.Empty;

        public BendMetrics aYC { get; } = new BendMetrics();

        public bool aYc { get; set; }

        public bool aYD { get; set; }

        public bool aYe { get; set; }

        /// <summary>Whether a designer post document is set.</summary>
        public bool HasDocument() => !string.IsNullOrEmpty(aYB);

        /// <summary>The post document's variables as set in the post window.</summary>
        public object B() => variables;

        public void SetParameters(Dictionary<string, object> values) => variables = values ?? new Dictionary<string, object>();

        public Dictionary<string, object> GetParameters() => variables;

        /// <summary>
        /// The name the manipulator's railing model (ParameterDialogs.FragmentBuilder) reads a
        /// designer post's fragment file by: the designer post's document (aYB), as the path model's same build
        /// (PathFragmentBuilder: kind B = Custom) takes aYB there; nothing sets a label of its own.
        /// </summary>
        public string Label { get => aYB; set => aYB = value; }

        public List<A.NodeTransfer> Nodes { get; set; } = new List<A.NodeTransfer>();

        public bool UseNodes { get; set; }

        public Parameter Size { get; set; } = new Parameter(0.0);

        public string DesignerPfosten_FullPath { get => aYB; set => aYB = value; }

        public Dictionary<string, object> DesignerPfosten_AlleParameter { get => variables; set => SetParameters(value); }

        public bool DesignerPfosten_WPFFormular { get; set; }

        public BendKind PfostenNutzen { get; set; }

        public bool PfostenNutzenSichtbar { get; set; }
    }
}
