namespace P
{
    /// <summary>Makes the 2D drawing of a cut sheet's bar in a document.</summary>
    public static class BeamDrawingFactory
    {
        public static BeamDrawing Create(BeamDrawingProxy proxy, TFlex.Model.Document document) => new BeamDrawing(document, proxy);
    }
}
