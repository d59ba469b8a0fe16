/*
 * Boolean flags for one feature. The licence matcher reads only Expired.
 */
namespace WELBETOR.RalreRio.Services.License.Contracts
{
  public class FeatureFlagsAsFields
  {
    public bool Expired { get; set; }
    public bool VmForbidden { get; set; }
    public bool VtcForbidden { get; set; }
    public bool RdpForbidden { get; set; }
    public bool IsDetachable { get; set; }
    public bool IsDetachAllowed { get; set; }
  }
}
