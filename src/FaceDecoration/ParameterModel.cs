/*
 * Holds the list of Rod items being edited and a single Parameter created with 0. Items are
 * appended directly and removed by matching the ObjectId of a ModelObject.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace FaceDecoration
{
	internal class ParameterModel
	{
		public ParameterModel()
		{
			items = new List<global::f.Rod>();
			parameter = new Parameter(0);
		}

		public IEnumerable<global::f.Rod> GetItems()
		{
			return items;
		}

		public Parameter GetParameter()
		{
			return parameter;
		}

		public void AddItem(global::f.Rod item)
		{
			items.Add(item);
		}

		public void RemoveItemFor(ModelObject modelObject)
		{
			// Each item's C() is compared by ObjectId. SingleOrDefault yields null when nothing
			// matches, which makes the call a no-op, but it throws InvalidOperationException if
			// two items share that id.
			global::f.Rod item = items.SingleOrDefault((global::f.Rod candidate) => candidate.C().ObjectId == modelObject.ObjectId);
			if (item == null)
			{
				return;
			}
			items.Remove(item);
		}

		private readonly IList<global::f.Rod> items;

		private readonly Parameter parameter;
	}
}
