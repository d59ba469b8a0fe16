namespace Configuration
{
    /// <summary>
    /// What a layer of the pack is (ConnectorEntry): a part the bolt clamps, or a bore hole the bolt is set in, whose
    /// row shows the undefined bore-hole text.
    /// </summary>
    public enum ConnectorKind
    {
        Part,
        BoreHole
    }
}
