namespace D
{
    /// <summary>
    /// A data record a holder carries (written for the build from its one caller, which reads none of its members).
    /// </summary>
    public class DataRecord
    {
    }
}
