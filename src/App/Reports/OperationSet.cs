/*
 * Collects structure nodes under one Operation, which only the constructor sets, and keeps at most
 * one node per Id as nodes arrive through AddItem.
 */
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Data.ProductStructure;
using TFlex.Model.Model3D;

namespace App.Reports
{
    public class OperationSet
    {
        private Operation operation;
        private List<StructureNode2> items = new List<StructureNode2>();

        public Operation Operation()
        {
            return operation;
        }
        private void Operation(Operation value)
        {
            operation = value;
        }

        public IReadOnlyCollection<StructureNode2> Items()
        {
            // Returns a read-only wrapper over the live list, not a copy, so nodes added later
            // show through it.
            return items.AsReadOnly();
        }
        public void AddItem(StructureNode2 item)
        {
            var candidate = item;
            // A linear search by Id. A later node whose Id is already present is dropped silently
            // and the first one added is kept.
            if (items.Find((existing) => existing.Id == candidate.Id) != null)
            {
                return;
            }
            items.Add(candidate);
        }

        public OperationSet(Operation value)
        {
            Operation(value);
        }
    }
}
