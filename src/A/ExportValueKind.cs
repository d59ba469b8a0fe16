namespace A
{
	/// <summary>The kind of value an export entry holds.</summary>
	public enum ExportValueKind
	{
		Integer,
	}
}
