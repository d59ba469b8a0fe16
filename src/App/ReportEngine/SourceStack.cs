using System.Collections.Generic;

namespace App.ReportEngine {
	public class SourceStack {
		/// <summary>
		/// Takes up to count items from the end and removes them. The result puts the newest first;
		/// for example, items a, b, c with count 2 give c, b. Fewer items are returned when the
		/// stack runs out.
		/// </summary>
		public IProductItem[] TakeLast(int count) {
			List<IProductItem> list = new List<IProductItem>();
			for (int i = 0; i < count; i++) {
				if (this.items.Count <= 0) {
					break;
				}
				list.Insert(0, this.items[this.items.Count - 1]);
				this.items.RemoveAt(this.items.Count - 1);
			}
			list.Reverse();
			return list.ToArray();
		}

		private List<IProductItem> items = new List<IProductItem>();

		public int Count {
			get { return this.items.Count; }
		}

		public SourceStack(IProductItem[] arrayForRead) {
			this.items.AddRange(arrayForRead);
		}
	

		/// <summary>PagesFrame's name for TakeLast.</summary>
		public IProductItem[] GetItems(int count) => TakeLast(count);
	}
}
