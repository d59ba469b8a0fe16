using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// One exported record: its id and name, named text entries (Parameters), typed entries
	/// (Entries) and numbered values (Values). Other files name the same members aI, ag, ah and
	/// aH; GetParameterValue(name) and FindEntry(name) look an entry up by its name.
	/// </summary>
	public class ExportContext
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public List<ExportEntry> Entries { get; set; } = new List<ExportEntry>();

		public List<FileExportEntry> Parameters { get; set; } = new List<FileExportEntry>();

		public List<ItemValue> Values { get; set; } = new List<ItemValue>();

		public string aI { get => Id; set => Id = value; }

		public List<FileExportEntry> ag { get => Parameters; set => Parameters = value; }

		public List<ExportEntry> ah { get => Entries; set => Entries = value; }

		public List<ItemValue> aH { get => Values; set => Values = value; }

		/// <summary>The text of the named text entry; null when there is none.</summary>
		public string GetParameterValue(string name)
		{
			return Parameters?.Find(entry => entry.Name == name)?.Value;
		}

		/// <summary>The typed entry with the given label; null when there is none.</summary>
		public ExportEntry FindEntry(string name)
		{
			return Entries?.Find(entry => entry.Label == name);
		}

		public Dimensions Kind { get; set; }
	}
}
