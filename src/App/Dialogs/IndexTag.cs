namespace App.Dialogs
{
	/// <summary>
	/// Tag of a numeric input of ParameterDialog and ParameterPanel:
	/// the resource key of the input's hint note, and the input's position in its list, which
	/// picks the settings value it writes.
	/// </summary>
	public class IndexTag
	{
		public IndexTag(string key)
		{
			this.Key = key;
		}

		/// <summary>The key of the input's hint note.</summary>
		public string Key { get; }

		/// <summary>The input's position in its list.</summary>
		public int Index { get; set; }
	}
}
