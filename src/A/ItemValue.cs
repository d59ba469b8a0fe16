namespace A
{
	/// <summary>A numbered value of an export record (other files: aG for the index, af for the value).</summary>
	public class ItemValue
	{
		public int Index { get; set; }

		public double Value { get; set; }

		public int aG { get => Index; set => Index = value; }

		public double af { get => Value; set => Value = value; }
	}
}
