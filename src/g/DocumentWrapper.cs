namespace g
{
    /// <summary>
    /// A plate part's document read as an anchor-plate configuration before it is taken over (the bend builder's
    /// BuildDocumentSpan: ModelFactory.A(DocumentWrapper.ReadPlate(document))): ReadPlate(document) the configuration its variables
    /// hold, as a J.LoadedBendOperation (the form a configuration read from outside has).
    /// </summary>
    public static class DocumentWrapper
    {
        public static J.LoadedBendOperation ReadPlate(TFlex.Model.Document document) => ModelFactory.Read(new J.LoadedBendOperation(), document);
    }
}
