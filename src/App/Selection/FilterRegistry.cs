/*
 * Stores filter descriptors that are unique by Name: Add ignores a descriptor whose Name is
 * already present, so the first one registered wins. Lookups by name or by Guid return the first
 * match, or null.
 */
using App.Commands;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Selection
{
    internal class FilterRegistry : IEntityRepository
    {
        private readonly List<FilterDescriptor> descriptors = new List<FilterDescriptor>();

        public void Add(FilterDescriptor descriptor)
        {
            if (descriptors.FirstOrDefault(item => item.Name == descriptor.Name) != null)
                return;
            descriptors.Add(descriptor);
        }

        public FilterDescriptor FindByName(string name)
        {
            return descriptors.FirstOrDefault(item => item.Name == name);
        }

        public FilterDescriptor FindById(Guid id)
        {
            return descriptors.FirstOrDefault(item => item.Guid == id);
        }

        public IEnumerable<FilterDescriptor> GetAll()
        {
            // Returns the underlying list itself, so callers see later additions.
            return descriptors;
        }
    }
}
