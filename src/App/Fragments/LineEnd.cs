/*
 * Describes one line end by a LineEndKind and a length, both set in the constructor and changeable
 * afterwards.
 */
namespace App.Fragments
{
	public class LineEnd
	{
		public enum LineEndKind
		{
			None,
			Dashed,
			Dotted
		}

		private LineEndKind kind;
		private double length;

		public LineEndKind GetKind()
		{
			return kind;
		}

		public void SetKind(LineEndKind b)
		{
			kind = b;
		}

		public double GetLength()
		{
			return length;
		}

		public void SetLength(double b)
		{
			length = b;
		}

		public LineEnd(LineEndKind b, double c)
		{
			kind = b;
			length = c;
		}

		/// <summary>
		/// Only the None kind counts as plain, and the length plays no part.
		/// </summary>
		public bool IsPlain()
		{
			return kind == LineEndKind.None;
		}
	}
}
