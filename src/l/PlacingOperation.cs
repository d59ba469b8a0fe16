namespace l
{
    /// <summary>
    /// A placing of a catalogue profile in a document that the operation executor runs for
    /// 020's tools: it creates the profile's fragment and hands it back, or null when it cannot be placed.
    /// </summary>
    internal abstract class PlacingOperation
    {
        public abstract G.ResultHandle Execute();
    }
}
