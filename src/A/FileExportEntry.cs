namespace A
{
	/// <summary>A named text entry of an export record (other files: al for the name, aM for the value).</summary>
	public class FileExportEntry
	{
		public string Name { get; set; }

		public string Value { get; set; }

		public string al { get => Name; set => Name = value; }

		public string aM { get => Value; set => Value = value; }
	}
}
