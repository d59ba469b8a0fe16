namespace A
{
	/// <summary>A typed entry of an export record: its label, value and kind of value.</summary>
	public class ExportEntry
	{
		public string Label { get; set; }

		public object Value { get; set; }

		public ExportValueKind ValueKind { get; set; }
	}
}
