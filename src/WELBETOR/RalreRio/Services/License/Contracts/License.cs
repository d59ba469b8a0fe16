/*
 * One licence entry. The matcher requires IsBroken to equal 0, along with the checks on its flags
 * and LicenseInfo.
 */
namespace WELBETOR.RalreRio.Services.License.Contracts
{
  public class License
  {
    public int IsBroken { get; set; }
    public StorageInfo StorageInfo { get; set; }
    public Dongleinfo DongleInfo { get; set; }
    public FlagsAsFields FlagsAsFields { get; set; }
    public int SessionsCount { get; set; }
    public LicenseInfo LicenseInfo { get; set; }
    public int ProductsCount { get; set; }
  }
}
