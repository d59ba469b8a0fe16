using TFlex.Model;

namespace Gui
{
    /// <summary>
    /// One end (corner) of a railing's handrail, written from the handrail-corner preset that reads and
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

        private Parameter radius;
        private Parameter overhang;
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
    }
}
