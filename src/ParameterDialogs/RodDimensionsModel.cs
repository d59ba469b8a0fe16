/*
 * Holds six dialog values, an auto-scale switch and five sizes, each with a default. Every setter
 * raises PropertyChanged only when the new value differs, and names the property with a
 * string-table entry rather than the caller's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using App.Strings;

namespace ParameterDialogs
{
	public class RodDimensionsModel : INotifyPropertyChanged
	{
		private bool autoScale = true;
		private double gap = 2d;
		private double margin = 2d;
		private double height = 80d;
		private double width = 20d;
		private double depth = 10d;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool AutoScale
		{
			get { return autoScale; }
			set
			{
				// A double comparison: assigning the same number raises nothing, but NaN never
				// equals itself, so assigning NaN raises the event on every call.
				if (autoScale != value)
				{
					autoScale = value;
					OnPropertyChanged(StringTable.GetString516());
				}
			}
		}

		public double Gap
		{
			get { return gap; }
			set
			{
				if (gap != value)
				{
					gap = value;
					OnPropertyChanged(StringTable.GetString517());
				}
			}
		}

		public double Margin
		{
			get { return margin; }
			set
			{
				if (margin != value)
				{
					margin = value;
					OnPropertyChanged(StringTable.GetString518());
				}
			}
		}

		public double Height
		{
			get { return height; }
			set
			{
				if (height != value)
				{
					height = value;
					OnPropertyChanged(StringTable.GetString519());
				}
			}
		}

		public double Width
		{
			get { return width; }
			set
			{
				if (width != value)
				{
					width = value;
					OnPropertyChanged(StringTable.GetString520());
				}
			}
		}

		public double Depth
		{
			get { return depth; }
			set
			{
				if (depth != value)
				{
					depth = value;
					OnPropertyChanged(StringTable.GetString99());
				}
			}
		}

		/// <summary>
		/// The CallerMemberName default applies only when the caller passes no argument, and every
		/// setter here passes an explicit name.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// When no handler is subscribed, the null-conditional skips the call and nothing is
			// raised.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
