/*
 * Sorts projection items into groups of matching instances. Group clears the groups and passes
 * each source item, in list order, to AddToGroups. AddToGroups converts the item to an
 * ObjectSnapshot and puts it into the first group whose head matches under AreSimilar, or starts a
 * new group with the item as head. Because only heads are compared, the result depends on order:
 * for items A, B and C where only B matches A, the groups are [A, B] and [C].
 */
using System;
using System.Collections.Generic;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using App.Fragments;
using Dimensioning;

namespace App.Controls
{
  public class FragmentGrouper
  {
    /// <summary>
    /// Absolute tolerance for the floating-point fields in AreSimilar, the same value that
    /// FragmentClusterer uses.
    /// </summary>
    public const double Epsilon = 1E-05;
    private List<ProjectionItem> sources;
    private List<FragmentGroup> groups;

    public List<ProjectionItem> Sources() => this.sources;

    public void SetSources(List<ProjectionItem> value) => this.sources = value;

    public List<FragmentGroup> Groups() => this.groups;

    public int GroupCount() => this.groups.Count;

    public FragmentGrouper(List<ProjectionItem> sources)
    {
      this.sources = sources;
      this.groups = new List<FragmentGroup>();
    }

    public void Group()
    {
      this.groups.Clear();
      this.sources.ForEach(new Action<ProjectionItem>(this.AddToGroups));
    }

    private bool AreSimilar(ObjectSnapshot first, ObjectSnapshot second)
    {
      // The checks match FragmentClusterer.AreSimilar field for field. Through the ProjectionItem
      // conversion, weight2, originX and originY carry the item's volume, weight and surface area,
      // so items group only when their measured sizes agree within Epsilon.
      if (first == (ObjectSnapshot) null || second == (ObjectSnapshot) null || first.category != second.category || first.title != second.title || first.offsetX2 != second.offsetX2 || first.originZ != second.originZ || first.scaleX != second.scaleX || first.offsetY != second.offsetY || first.offsetZ2 != second.offsetZ2 || first.scaleZ != second.scaleZ || first.name != second.name || Math.Abs(first.weight2 - second.weight2) > Epsilon || Math.Abs(first.originX - second.originX) > Epsilon || Math.Abs(first.originY - second.originY) > Epsilon || Math.Abs(first.depth - second.depth) > Epsilon || Math.Abs(first.ratio2 - second.ratio2) > Epsilon || Math.Abs(first.aspect - second.aspect) > Epsilon || Math.Abs(first.limitLow2 - second.limitLow2) > Epsilon || first.code != second.code || Math.Abs(first.limitHigh - second.limitHigh) > Epsilon || first.revision != second.revision)
        return false;
      return true;
    }

    private void AddToGroups(ProjectionItem item)
    {
      if ((ObjectSnapshot) item == (ObjectSnapshot) null)
        return;
      bool flag = false;
      for (int index = 0; index < this.groups.Count; ++index)
      {
        if (this.AreSimilar((ObjectSnapshot) item, (ObjectSnapshot) this.groups[index].Head()))
        {
          this.groups[index].AddItem(item);
          flag = true;
          break;
        }
      }
      if (flag)
        return;
      this.groups.Add(new FragmentGroup(item));
    }
  }
}
