/*
 * Holds a group of projection items led by a head item. Clone copies deeply: it clones the head
 * and then every item, so the copy's Head() is a separate object from its first item even when the
 * two were the same object in the source.
 */
using System;
using System.Collections.Generic;
using App.Fragments;

namespace App.Controls
{
  public class FragmentGroup
  {
    private ProjectionItem head;
    private List<ProjectionItem> items;

    public List<ProjectionItem> Items() => this.items;

    public ProjectionItem Head() => this.head;

    public int Count() => this.items.Count;

    public FragmentGroup(ProjectionItem item)
    {
      this.items = new List<ProjectionItem>();
      this.head = item;
      this.items.Add(item);
    }

    public void AddItem(ProjectionItem item) => this.items.Add(item);

    public FragmentGroup Clone()
    {
      FragmentGroup noneSettingElement = new FragmentGroup(this.head.Clone());
      noneSettingElement.items.Clear();
      this.items.ForEach((Action<ProjectionItem>) (p => noneSettingElement.items.Add(p.Clone())));
      return noneSettingElement;
    }
  }
}
