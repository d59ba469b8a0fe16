/*
 * The root of a licence query. FindLicense scans Licenses in order and returns the first match, or
 * null.
 */
namespace WELBETOR.RalreRio.Services.License.Contracts
{
  using System.Collections.Generic;

  internal class LicenseModel
  {
    public int LicenseCount { get; set; }
    public IEnumerable<License> Licenses { get; set; }
    public int LmsCount { get; set; }
    public IEnumerable<object> Lms { get; set; }
  }
}
