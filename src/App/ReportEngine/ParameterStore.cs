using System.Collections.Generic;
using App.Reports.Strings;

namespace App.ReportEngine {
	public class ParameterStore {
		private Dictionary<string, object> values = new Dictionary<string, object>();

		public object this[string key] {
			get {
				// A missing key yields the sentinel text instead of null or an exception, so
				// callers must test for it.
				if (!this.values.ContainsKey(key)) {
					return StringTable.GetText30();
				}
				return this.values[key];
			}
		}

		/// <summary>
		/// Adds or overwrites; a key is never removed.
		/// </summary>
		public void SetValue(string key, object value) {
			if (!this.values.ContainsKey(key)) {
				this.values.Add(key, null);
			}
			this.values[key] = value;
		}
	

        /// <summary>ReportBuilder2's name for the indexer.</summary>
        public object A(string key) => this[key];
	}
}
