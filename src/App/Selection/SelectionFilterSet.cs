/*
 * Holds an ordered list of selection filters and applies commands to all of them. The state
 * setters change every filter that matches a type or name, so one type can reach several filters
 * at once. HandleSelect and FindDescriptor stop at the first filter that answers. Subscribe
 * rebuilds a command's filter buttons from the list and HandleFilterClick lets each filter react
 * to a click, both with the command's notifications suspended.
 */
using App.Commands;
using System;
using System.Collections.Generic;
using System.Reflection;
using TFlex.Command;
using TFlex.Model;

namespace App.Selection
{
    [Obfuscation(Exclude = false)]
    public abstract class SelectionFilterSet : IObjectRegistry
    {
        /// <summary>
        /// Duplicates are not checked, so a filter registered twice is attached and asked twice.
        /// </summary>
        public void Register(SelectionFilter filter)
        {
            Items.Add(filter);
        }

        public void SetStateByType(ObjectType objectType, bool isActive = true)
        {
            Items.ForEach((filter) =>
            {
                if (filter.IsFor(objectType))
                    filter.IsActive = isActive;
            });

        }

        public void SetStateByName(string wordType, bool isActive = true)
        {
            Items.ForEach((filter) =>
            {
                if (filter.MatchesName(wordType))
                    filter.IsActive = isActive;
            });
        }

        /// <summary>
        /// Only shows matching filters; nothing in this class hides a filter again.
        /// </summary>
        public void SetObjectType(ObjectType objectType)
        {
            Items.ForEach((filter) =>
            {
                if (filter.IsFor(objectType))
                    filter.IsVisible = true;
            });
        }
        public void SetTitle(string wordType)
        {
            Items.ForEach((filter) =>
            {
                if (filter.MatchesName(wordType))
                    filter.IsVisible = true;
            });
        }

        public bool ContainsType(ObjectType objectType)
        {
            return Items.Find((filter) =>
            {
                return filter.IsFor(objectType);
            }) != null;
        }

        public bool ContainsName(string wordType)
        {
            return Items.Find((filter) =>
            {
                return filter.MatchesName(wordType);
            }) != null;
        }

        public SelectionFilter[] GetItems()
        {
            return Items.ToArray();
        }

        public virtual void HandleFilterClick(SelectionFilterButtonClickEventArgs e, SelectionCommand io)
        {
            io.SuspendSelectionFilterNotifications();
            // Every filter sees the click and checks for itself whether it is the target;
            // notifications stay suspended until all of them have run.
            Items.ForEach(filter => filter.HandleButtonClick(e, io));
            io.ResumeSelectionFilterNotifications();
        }

        /// <summary>
        /// Returns true as soon as any filter accepts the object, and false when the list is empty
        /// or no filter accepts it.
        /// </summary>
        public virtual bool HandleSelect(SelectEventArgs e)
        {
            Boolean res = false;
            var obj = e.Object;
            foreach (var item in Items)
            {
                res = item.CanAccept(obj);
                if (res)
                    break;
            }

            return res;
        }

        public void Subscribe(SelectionCommand io)
        {
            // Existing buttons are hidden and removed first, so after Subscribe only the buttons
            // of the registered filters remain.
            io.HideAllSelectionFilterButtons();
            io.RemoveFilterButtons();
            io.SuspendSelectionFilterNotifications();
            Items.ForEach(filter => filter.Attach(io));
            io.ResumeSelectionFilterNotifications();
        }

        public FilterDescriptor FindDescriptor(ModelObject InObj)
        {
            FilterDescriptor res = null;
            foreach (var item in Items)
            {
                var info = item.GetDescriptor(InObj);
                if (info != null)
                {
                    res = info;
                    break;
                }
            }
            return res;
        }

        private readonly List<SelectionFilter> Items = new List<SelectionFilter>();
    }
}
