/*
 * ConnectorHandle subtype that ConnectorResolver.FindConnectorHandle creates for fragments
 * resolved to kind aHQ.
 */
using App.Placement;
using TFlex.Model.Model3D;

namespace Fragments
{
  public class FragmentConnectorHandle : ConnectorHandle
  {
    public FragmentConnectorHandle(Fragment3D fragment)
    {
    }
  }
}
