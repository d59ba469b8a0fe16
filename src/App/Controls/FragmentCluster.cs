/*
 * Holds one cluster of fragments: the constructor stores the first fragment as the representative
 * and also adds it to the member list, so a new cluster has a count of one and later members are
 * appended in call order.
 */
using System.Collections.Generic;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Controls
{
  public class FragmentCluster
  {
    private Fragment3D representative;
    private List<Fragment3D> members;

    public Fragment3D Representative()
    {
      return this.representative;
    }

    public List<Fragment3D> Members()
    {
      return this.members;
    }

    public int MemberCount()
    {
      return this.members.Count;
    }

    public FragmentCluster(Fragment3D fragment)
    {
      this.members = new List<Fragment3D>();
      this.representative = fragment;
      this.AddMember(fragment);
    }

    public void AddMember(Fragment3D fragment)
    {
      this.members.Add(fragment);
    }
  }
}
