/*
 * Declares a plain object descriptor struct and a store of filter descriptors that can be added,
 * listed, or looked up by name or Guid.
 */
using System;
using System.Collections.Generic;
using Ninject;
using TFlex.Model;

namespace App.Commands {
    public struct ObjectDescriptor {
        public ObjectType ObjectType;
        public string Label;
        public bool IsActive;
    }
    public interface IEntityRepository {
        void Add(FilterDescriptor p0);
        FilterDescriptor FindByName(string p0);
        FilterDescriptor FindById(Guid p0);
        IEnumerable<FilterDescriptor> GetAll();
    }
}
