namespace BeamDistribution
{
    /// <summary>The model a beam row is made in: the command's document.</summary>
    internal static class ModelFactory
    {
        public static TFlex.Model.Document A(TFlex.Model.Document document) => document;
    }
}
