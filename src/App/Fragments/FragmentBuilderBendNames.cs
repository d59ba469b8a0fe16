using ParameterDialogs;

namespace App.Fragments
{
    /// <summary>
    /// The bend builder's names on a post's builder (ApplyOrientations: model.Core().GetBend().GetDescriptor()): the
    /// bend of a post is its view settings, whose legend (BendDescriptor: the post's kind and its linked document) it
    /// re-reads for a measured post.
    /// </summary>
    public static class FragmentBuilderBendNames
    {
        public static ViewSettings GetBend(this FragmentBuilder builder) => builder.GetSettings();

        public static J.BendDescriptor GetDescriptor(this ViewSettings settings) => settings.GetLegend();
    }
}
