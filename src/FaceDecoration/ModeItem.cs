/*
 * Immutable record of one selectable mode: an integer code with its icon and tooltip. All three
 * are set once in the constructor and exposed read-only for the mode selector's item list.
 */
using System.Reflection;
using System.Windows.Media;

namespace FaceDecoration
{
	internal class ModeItem
	{
		public ModeItem(int mode, ImageSource icon, string tooltip)
		{
			this.mode = mode;
			this.icon = icon;
			this.tooltip = tooltip;
		}

		[Obfuscation(Exclude = true)]
		public int Mode
		{
			get
			{
				return mode;
			}
		}

		[Obfuscation(Exclude = true)]
		public ImageSource Icon
		{
			get
			{
				return icon;
			}
		}

		[Obfuscation(Exclude = true)]
		public string Tooltip
		{
			get
			{
				return tooltip;
			}
		}

		private readonly int mode;

		private readonly ImageSource icon;

		private readonly string tooltip;
	}
}
