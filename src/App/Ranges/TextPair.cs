/*
 * Holds a caption and a note as freely settable strings, and both stay null until a caller assigns
 * them.
 */
using System;

namespace App.Ranges
{
	public class TextPair
	{
		private String caption;

		private String note;

		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				this.caption = value;
			}
		}

		public string Note
		{
			get
			{
				return this.note;
			}
			set
			{
				this.note = value;
			}
		}

		public TextPair()
		{
		}
	}
}
