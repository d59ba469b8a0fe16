/*
 * Base type for connector handles; it holds no state.
 */
namespace App.Placement
{
  public class ConnectorHandle
  {
    public ConnectorHandle()
    {
    }
  }
}
