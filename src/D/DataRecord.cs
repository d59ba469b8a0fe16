namespace D
{
    /// <summary>
    /// A data record a holder carries (its one caller reads none of its members).
    /// </summary>
    public class DataRecord
    {
    }
}
