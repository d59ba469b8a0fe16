/*
 * Vendor and customer details for a licence, together with its products. The matcher compares
 * VendorPublicCode with an unsigned code, so a negative value can never match.
 */
namespace WELBETOR.RalreRio.Services.License.Contracts
{
  using System.Collections.Generic;

  public class LicenseInfo
  {
    public int CurrentUpdate { get; set; }
    public int Flags { get; set; }
    public int FreeMemory { get; set; }
    public int LicenseId { get; set; }
    public int VendorPublicCode { get; set; }
    public int ProductsCount { get; set; }
    public string VendorCompanyName { get; set; }
    public string CustomerFirstName { get; set; }
    public string CustomerLastName { get; set; }
    public IEnumerable<Product> Products { get; set; }
  }
}
