namespace e
{
    /// <summary>
    /// Which end of a rod a plane or joint cuts: none (COi), the end (COj) or the start (COk).
    /// </summary>
    public enum CutEnd
    {
        COi,
        COj,
        COk
    }
}
