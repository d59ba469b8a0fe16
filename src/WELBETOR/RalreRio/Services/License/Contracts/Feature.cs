/*
 * Describes one feature of a product as plain data. The licence matcher reads only
 * FlagsAsFields.Expired from it.
 */
namespace WELBETOR.RalreRio.Services.License.Contracts
{
  public class Feature
  {
    public int Number { get; set; }
    public int Flags { get; set; }
    public int RemoteMode { get; set; }
    public int ConsumptionMode { get; set; }
    public int ValidFromDate { get; set; }
    public int ValidUpToDate { get; set; }
    public int RestOfLifeTime { get; set; }
    public int MaxRunCounter { get; set; }
    public int MaxConcurrentResource { get; set; }
    public int FloatingResource { get; set; }
    public int ReservedResource { get; set; }
    public int DetachedResource { get; set; }
    public int SessionsCount { get; set; }
    public int CurrentRunCounterValue { get; set; }
    public string Came { get; set; }
    public int LicenseType { get; set; }
    /// <summary>
    /// If any feature of a product has Expired set to true, that product cannot satisfy the
    /// vendor-code match. A null value here would make the matcher throw.
    /// </summary>
    public FeatureFlagsAsFields FlagsAsFields { get; set; }
  }
}
