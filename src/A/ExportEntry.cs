namespace A
{
	/// <summary>A typed entry of an export record: its label (ak), value (aK) and kind of value (aL).</summary>
	public class ExportEntry
	{
		public string ak { get; set; }

		public object aK { get; set; }

		public ExportValueKind aL { get; set; }
	}
}
