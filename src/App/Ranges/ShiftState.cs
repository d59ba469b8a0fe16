/*
 * Holds a shift direction with start, end and spacing values. Every setter is private, so after
 * construction only SetSpacing and Reset can change them.
 */
namespace App.Ranges
{
	public class ShiftState
	{
		private ShiftState.ShiftKind kind;

		private ulong start;

		private ulong end;

		private ulong spacing;

		public ShiftState.ShiftKind Kind
		{
			get
			{
				return this.kind;
			}
			private set
			{
				this.kind = value;
			}
		}

		public ulong Start
		{
			get
			{
				return this.start;
			}
			private set
			{
				this.start = value;
			}
		}

		public ulong End
		{
			get
			{
				return this.end;
			}
			private set
			{
				this.end = value;
			}
		}

		public ulong Spacing
		{
			get
			{
				return this.spacing;
			}
			private set
			{
				this.spacing = value;
			}
		}

		/// <summary>
		/// Gives the same state as calling Reset: kind None and all three values 0.
		/// </summary>
		public ShiftState()
		{
			this.Reset();
		}

		/// <summary>
		/// Values are stored as given, and Start is not compared with End.
		/// </summary>
		public ShiftState(ShiftState.ShiftKind kind, ulong start, ulong end, ulong spacing)
		{
			this.Kind = kind;
			this.Start = start;
			this.End = end;
			this.Spacing = spacing;
		}

		public void SetSpacing(ulong spacing)
		{
			this.Spacing = spacing;
		}

		public void Reset()
		{
			this.Kind = ShiftState.ShiftKind.None;
			this.Start = (ulong)0;
			this.End = (ulong)0;
			this.Spacing = (ulong)0;
		}

		public enum ShiftKind
		{
			None,
			Left,
			Right
		}
	}
}
