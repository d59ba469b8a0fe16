using D;
using TFlex.Model.Model3D;

namespace RalreRio.Commands.Lcs
{
    /// <summary>Builds one straight beam at its placement (used by the placement command).</summary>
    public class FeatureBuilder
    {
        private readonly PlacementParameters parameters;

        public FeatureBuilder(PlacementParameters parameters)
        {
            this.parameters = parameters;
        }

        public FeatureHandle Build()
        {
            // Falls back to a fresh EditContext when the parameters supply none, so the profile
            // and material reads never see a null context.
            EditContext context = parameters.GetContext()?.Clone() ?? new EditContext();
            var fragment = new Fragment3D(context.GetProfile()?.FilePath, parameters.GetDocument())
            {
                MaterialName = context.GetMaterial()
            };
            // Fixed at the same LCS the handle records.
            fragment.FixByFragmentLCS(null, parameters.GetLcs());
            fragment.GetAttributes().SetTextAttribute(G.StraightBeamAttributeNames.adf, global::D.StraightBeamTag.kO);
            return new FeatureHandle(fragment, parameters.GetLcs(), context, null);
        }
    }
}
