using TFlex.Model;

namespace Gui
{
    /// <summary>
    /// One end (corner) of a railing's handrail, as the handrail-corner preset reads and
    /// sets it: the corner's radius and overhang (model lengths), its kind and the length choice shown
    /// for it.
    /// </summary>
    public class EdgeKind
    {
        /// <summary>The kinds of a handrail corner; B is the name the path builder compares a bent corner by.</summary>
        public enum EdgeKindValue
        {
            None, Length, Offset, Auto, SharpCut, Vertex, Symmetric, Bend,
            B = Bend,
        }

        // A new corner has no radius and no overhang (the path builder reads both for every corner; a preset sets the
        // sizes it holds).
        private Parameter radius = new Parameter(0.0);
        private Parameter overhang = new Parameter(0.0);
        private EdgeKindValue kind = EdgeKindValue.Bend;
        private BendConstants.ParameterChoice choice = BendConstants.ParameterChoice.None;

        public Parameter GetRadiusEcke() => radius;

        public void SetRadiusEcke(Parameter value) => radius = value;

        public Parameter GetUberstand() => overhang;

        public void SetÜberstand(Parameter value) => overhang = value;

        public EdgeKindValue GetHandlaufeckenTyp() => kind;

        public void SetHandlaufeckenTyp(EdgeKindValue value) => kind = value;

        public BendConstants.ParameterChoice GetComboBoxEckeIndex() => choice;

        public void SetComboBoxEckeIndex(BendConstants.ParameterChoice value) => choice = value;
    
        /// <summary>How much of the corner's fittings is built: none, the plain corner, or its basic, extended or full set.</summary>
        public enum OptionLevel
        {
            Off,
            On,
            Basic,
            Extended,
            Full,
        }

        private OptionLevel level = OptionLevel.On;
        private string text = string.Empty;
        private bool choiceSet;
        private bool textSet;
        private bool kindSet;

        // The names the railing dialogs and builders call the corner's members by (in declaration
        // order: radius, overhang, kind, its text, the length choice, the fittings' level; IsChoiceSet() whether a choice was set).
        public Parameter A() => radius;

        public Parameter a() => overhang;

        public EdgeKindValue B() => kind;

        public string GetText() => text;

        public BendConstants.ParameterChoice C() => choice;

        public OptionLevel GetLevel() => level;

        public bool IsChoiceSet() => choiceSet;

        public void A(BendConstants.ParameterChoice value) => choice = value;

        public void A(OptionLevel value) => level = value;

        /// <summary>The bend builder's name of the fittings' level setter.</summary>
        public void SetLevel(OptionLevel value) => level = value;

        public void SetText(string value) => text = value;

        public void SetChoiceSet(bool value) => choiceSet = value;

        public void SetTextSet(bool value) => textSet = value;

        public void SetKindSet(bool value) => kindSet = value;

        public bool IsTextSet() => textSet;

        public bool IsKindSet() => kindSet;
}
}
