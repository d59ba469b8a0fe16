using TFlex.Model;

namespace App.ExternalImport
{
    /// <summary>What the factory gives back for a label: the result holding the label object made (Cut).</summary>
    internal class LabelResult
    {
        public LabelResult(ModelObject cut)
        {
            Result = new LabelOutcome(cut);
        }

        public LabelOutcome Result { get; }

        internal class LabelOutcome
        {
            public LabelOutcome(ModelObject cut)
            {
                Cut = cut;
            }

            public ModelObject Cut { get; }
        }
    }
}
