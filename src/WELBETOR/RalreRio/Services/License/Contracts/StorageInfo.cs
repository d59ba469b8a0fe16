/*
 * Holds only an untyped detachedIds array and contains no logic.
 */
namespace WELBETOR.RalreRio.Services.License.Contracts
{
  public class StorageInfo
  {
    public object[] detachedIds { get; set; }
  }
}
