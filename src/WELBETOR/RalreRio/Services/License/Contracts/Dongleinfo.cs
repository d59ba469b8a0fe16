/*
 * A plain set of integer properties that describes a dongle. It is reached through
 * License.DongleInfo, and none of the licensing code in this document reads its fields.
 */
namespace WELBETOR.RalreRio.Services.License.Contracts
{
  public class Dongleinfo
  {
    public int DongleId { get; set; }
    public int NetResource { get; set; }
    public int DetachedFromDongleId { get; set; }
    public int ContainerVersion { get; set; }
    public int ContainerActivationTime { get; set; }
    public int ContainerDeathTime { get; set; }
    public int DetachDeathTime { get; set; }
    public int DongleModel { get; set; }
    public int TypeFlags { get; set; }
    public int PublicCode { get; set; }
    public int DriverType { get; set; }
    public int DongleMemorySize { get; set; }
    public int FirmwareState { get; set; }
    public int FirmwareVersion { get; set; }
    public int FirmwareFeatures { get; set; }
    public int HwMcuVersion { get; set; }
  }
}
