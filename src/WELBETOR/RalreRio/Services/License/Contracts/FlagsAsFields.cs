/*
 * Boolean flags for a whole licence. Of these, the licence matcher reads only Expired, and an
 * expired licence never matches. The other flags are carried as data and are not checked by the
 * licensing code in this document.
 */
namespace WELBETOR.RalreRio.Services.License.Contracts
{
  public class FlagsAsFields
  {
    public bool BindHardware { get; set; }
    public bool BindOs { get; set; }
    public bool IsDemoLicense { get; set; }
    public bool IsRehostAllowed { get; set; }
    public bool IsDetachable { get; set; }
    public bool IsDetachAllowed { get; set; }
    public bool IsDetached { get; set; }
    public bool IsTrial { get; set; }
    public bool IsTrialLicenseExpired { get; set; }
    public bool TimerError { get; set; }
    public bool LowBattery { get; set; }
    public bool IsVtcSupported { get; set; }
    public bool ExternalMicroSd { get; set; }
    public bool Driverless { get; set; }
    public bool Expired { get; set; }
    public bool Inaccessible { get; set; }
    public bool Remote { get; set; }
    public bool IsVtcEnabled { get; set; }
  }
}
