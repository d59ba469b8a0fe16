using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace FaceDecoration
{
	internal class ParameterModel
	{
		/// <summary>
		/// Starts with no items and a parameter of 0.
		/// </summary>
		public ParameterModel()
		{
			items = new List<f.PickedItem>();
			parameter = new Parameter(0);
		}

		public IEnumerable<f.PickedItem> GetItems()
		{
			return items;
		}

		public Parameter GetParameter()
		{
			return parameter;
		}

		public void AddItem(f.PickedItem item)
		{
			items.Add(item);
		}

		/// <summary>
		/// SingleOrDefault throws if two items share the object id. When no item matches, nothing
		/// is removed.
		/// </summary>
		public void RemoveItemFor(ModelObject modelObject)
		{
			f.PickedItem item = items.SingleOrDefault((f.PickedItem candidate) => candidate.C().ObjectId == modelObject.ObjectId);
			if (item == null)
			{
				return;
			}
			items.Remove(item);
		}

		private readonly IList<f.PickedItem> items;

		private readonly Parameter parameter;
	}
}
