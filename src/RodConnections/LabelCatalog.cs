namespace RodConnections
{
    /// <summary>The captions of the profile connection's direction and flip choices: hidden strings (each its own name).</summary>
    public static class LabelCatalog
    {
        public static string HorizontalCaption => nameof(HorizontalCaption);

        public static string VerticalCaption => nameof(VerticalCaption);

        public static string NormalCaption => nameof(NormalCaption);

        public static string MirroredCaption => nameof(MirroredCaption);
    }
}
