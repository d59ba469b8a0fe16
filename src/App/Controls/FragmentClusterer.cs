/*
 * Splits a list of fragments into clusters of matching instances. BuildClusters walks the
 * fragments in order and takes a snapshot of each. A selected snapshot joins the first cluster
 * whose representative's snapshot is also selected and matches under AreSimilar, or else opens a
 * new cluster. A fragment whose snapshot is not selected gets a cluster of its own. SetFragments
 * or the list constructor must supply the fragments before BuildClusters runs.
 */
using System;
using System.Collections.Generic;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using App.Config;
using Dimensioning;

namespace App.Controls
{
  /// <summary>
  /// Фильтр – разделяет фрагменты на группы по одинаковым экземплярам.
  /// </summary>
  public class FragmentClusterer
  {
    /// <summary>
    /// Absolute tolerance for the floating-point fields in AreSimilar: originX values of 10.000004
    /// and 10.0 differ by 4e-6 and still match, while 10.00002 and 10.0 differ by 2e-5 and do not.
    /// </summary>
    public const double Tolerance = 1E-05;
    private List<FragmentCluster> clusters;
    private List<Fragment3D> fragments;

    public List<Fragment3D> Fragments() => this.fragments;

    public void SetFragments(List<Fragment3D> value) => this.fragments = value;

    public List<FragmentCluster> Clusters() => this.clusters;

    public int ClusterCount() => this.clusters.Count;

    public FragmentClusterer() => this.clusters = new List<FragmentCluster>();

    public FragmentClusterer(List<Fragment3D> fragments)
    {
      this.clusters = new List<FragmentCluster>();
      this.fragments = fragments;
    }

    public void BuildClusters()
    {
      // Clearing first makes a repeated call rebuild the clusters from scratch rather than append
      // to the old ones.
      this.clusters.Clear();
      List<ObjectSnapshot> source = new List<ObjectSnapshot>();
      foreach (Fragment3D fragment in this.fragments)
      {
        ObjectSnapshot snapshot = this.ToInfo(fragment);
        if (snapshot.isSelected)
        {
          bool flag = false;
          for (int index = 0; index < this.clusters.Count; ++index)
          {
            // The representative's snapshot is rebuilt on every comparison, and matching is tested
            // against the first fragment of each cluster only, not against its other members.
            ObjectSnapshot other = new ObjectSnapshot((Operation) this.clusters[index].Representative());
            if (other.isSelected && this.AreSimilar(snapshot, other))
            {
              this.clusters[index].AddMember(fragment);
              flag = true;
              break;
            }
          }
          if (!flag)
          {
            this.clusters.Add(new FragmentCluster(fragment));
            source.Add(snapshot.Clone());
          }
        }
        else
          this.clusters.Add(new FragmentCluster(fragment));
      }
    }

    public ObjectSnapshot ToInfo(Fragment3D fragment) => (object) fragment == null ? (ObjectSnapshot) null : new ObjectSnapshot((Operation) fragment);

    public double MeasureSize(Fragment3D fragment)
    {
      // Returns 0.0 when no LCS is found; otherwise it measures the fragment's bounds in that LCS
      // and returns their local width.
      LCS lcs = VectorMath.FindFragmentLcs(fragment, ((ModelObject) fragment).Document, TextResources.LabelTwo);
      if (lcs == null)
        return 0.0;
      OperationCollector collector = new OperationCollector((Operation) fragment);
      collector.Assign(lcs);
      return collector.SourceItem().GetLocalWidth();
    }

    public bool AreSimilar(ObjectSnapshot first, ObjectSnapshot second)
    {
      // Fields compared with != must match exactly, and the rest only within Tolerance; a null on
      // either side counts as not similar.
      if (first == (ObjectSnapshot) null || second == (ObjectSnapshot) null || first.category != second.category || first.title != second.title || first.offsetX2 != second.offsetX2 || first.originZ != second.originZ || first.scaleX != second.scaleX || first.offsetY != second.offsetY || first.offsetZ2 != second.offsetZ2 || first.scaleZ != second.scaleZ || first.name != second.name || Math.Abs(first.weight2 - second.weight2) > Tolerance || Math.Abs(first.originX - second.originX) > Tolerance || Math.Abs(first.originY - second.originY) > Tolerance || Math.Abs(first.depth - second.depth) > Tolerance || Math.Abs(first.ratio2 - second.ratio2) > Tolerance || Math.Abs(first.aspect - second.aspect) > Tolerance || Math.Abs(first.limitLow2 - second.limitLow2) > Tolerance || first.code != second.code || Math.Abs(first.limitHigh - second.limitHigh) > Tolerance || first.revision != second.revision)
        return false;
      return true;
    }
  }
}
