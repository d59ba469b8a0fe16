namespace Geometry
{
    /// <summary>
    /// Search parameters of FeatureQuery.Query; the query reads none of them.
    /// </summary>
    public class FeatureSearchParameters
    {
    }
}
