/*
 * Holds a flat set of drawing settings: twenty-two double values and eleven boolean switches, each
 * exposed as a read-write property over its own private field. Nothing in the class computes,
 * validates or links one setting to another, so whatever a caller stores is returned unchanged.
 * The constructor gives every setting a known starting value, so a fresh instance can be read in
 * any order without first being set.
 */
namespace App.Ranges
{
	/// <summary>
	/// Instances are mutable and raise no change events, so code that keeps a value read from here
	/// will not learn of later writes.
	/// </summary>
	public class DrawingOptions
	{
		/// <summary>
		/// Setters accept any double, including negatives, NaN and infinities, and the numbered
		/// values carry no meaning inside this class, so any units or ranges are set by the code
		/// that reads them.
		/// </summary>
		public double Value1
		{
			get { return this.value1; }
			set { this.value1 = value; }
		}

		public double Value2
		{
			get { return this.value2; }
			set { this.value2 = value; }
		}

		public double Value3
		{
			get { return this.value3; }
			set { this.value3 = value; }
		}

		public double Value4
		{
			get { return this.value4; }
			set { this.value4 = value; }
		}

		public double Value5
		{
			get { return this.value5; }
			set { this.value5 = value; }
		}

		public double Value6
		{
			get { return this.value6; }
			set { this.value6 = value; }
		}

		public double Value7
		{
			get { return this.value7; }
			set { this.value7 = value; }
		}

		public double Value8
		{
			get { return this.value8; }
			set { this.value8 = value; }
		}

		public double Value9
		{
			get { return this.value9; }
			set { this.value9 = value; }
		}

		public double Value10
		{
			get { return this.value10; }
			set { this.value10 = value; }
		}

		public double Value11
		{
			get { return this.value11; }
			set { this.value11 = value; }
		}

		public double Value12
		{
			get { return this.value12; }
			set { this.value12 = value; }
		}

		public double Value13
		{
			get { return this.value13; }
			set { this.value13 = value; }
		}

		public double Value14
		{
			get { return this.value14; }
			set { this.value14 = value; }
		}

		public double Value15
		{
			get { return this.value15; }
			set { this.value15 = value; }
		}

		public double Value16
		{
			get { return this.value16; }
			set { this.value16 = value; }
		}

		public double Value17
		{
			get { return this.value17; }
			set { this.value17 = value; }
		}

		public double Value18
		{
			get { return this.value18; }
			set { this.value18 = value; }
		}

		public double Value19
		{
			get { return this.value19; }
			set { this.value19 = value; }
		}

		public double Value20
		{
			get { return this.value20; }
			set { this.value20 = value; }
		}

		public double Value21
		{
			get { return this.value21; }
			set { this.value21 = value; }
		}

		public double Value22
		{
			get { return this.value22; }
			set { this.value22 = value; }
		}

		/// <summary>
		/// The boolean switches are independent of each other and of the numbered values; for
		/// instance, setting SnapToGrid does not change ShowGrid.
		/// </summary>
		public bool ShowGrid
		{
			get { return this.showGrid; }
			set { this.showGrid = value; }
		}

		public bool ShowLabels
		{
			get { return this.showLabels; }
			set { this.showLabels = value; }
		}

		public bool ShowDimensions
		{
			get { return this.showDimensions; }
			set { this.showDimensions = value; }
		}

		public bool ShowHidden
		{
			get { return this.showHidden; }
			set { this.showHidden = value; }
		}

		public bool SnapToGrid
		{
			get { return this.snapToGrid; }
			set { this.snapToGrid = value; }
		}

		public bool AutoScale
		{
			get { return this.autoScale; }
			set { this.autoScale = value; }
		}

		public bool Highlight
		{
			get { return this.highlight; }
			set { this.highlight = value; }
		}

		public bool Mirror
		{
			get { return this.mirror; }
			set { this.mirror = value; }
		}

		/// <summary>
		/// Lock reads and writes the field isLocked, the one pairing here whose field name differs
		/// from its property name.
		/// </summary>
		public bool Lock
		{
			get { return this.isLocked; }
			set { this.isLocked = value; }
		}

		public bool Flip
		{
			get { return this.flip; }
			set { this.flip = value; }
		}

		public bool Rounded
		{
			get { return this.rounded; }
			set { this.rounded = value; }
		}

		/// <summary>
		/// Assigns through the properties rather than the fields, so any logic put into a setter
		/// also runs at construction; afterwards all 22 values read 0.0 and all 11 switches read
		/// false.
		/// </summary>
		public DrawingOptions()
		{
			this.Value1 = 0.0;
			this.Value2 = 0.0;
			this.Value3 = 0.0;
			this.Value4 = 0.0;
			this.Value5 = 0.0;
			this.Value6 = 0.0;
			this.Value7 = 0.0;
			this.Value8 = 0.0;
			this.Value9 = 0.0;
			this.Value10 = 0.0;
			this.Value11 = 0.0;
			this.Value12 = 0.0;
			this.Value13 = 0.0;
			this.Value14 = 0.0;
			this.Value15 = 0.0;
			this.Value16 = 0.0;
			this.Value17 = 0.0;
			this.Value18 = 0.0;
			this.Value19 = 0.0;
			this.Value20 = 0.0;
			this.Value21 = 0.0;
			this.Value22 = 0.0;
			this.ShowGrid = false;
			this.ShowLabels = false;
			this.ShowDimensions = false;
			this.ShowHidden = false;
			this.SnapToGrid = false;
			this.AutoScale = false;
			this.Highlight = false;
			this.Mirror = false;
			this.Lock = false;
			this.Flip = false;
			this.Rounded = false;
		}

		/// <summary>
		/// Backing fields, one per property; value1 through value22 back Value1 through Value22 in
		/// the same order.
		/// </summary>
		private double value1;

		private double value2;

		private double value3;

		private double value4;

		private double value5;

		private double value6;

		private double value7;

		private double value8;

		private double value9;

		private double value10;

		private double value11;

		private double value12;

		private double value13;

		private double value14;

		private double value15;

		private double value16;

		private double value17;

		private double value18;

		private double value19;

		private double value20;

		private double value21;

		private double value22;

		private bool showGrid;

		private bool showLabels;

		private bool showDimensions;

		private bool showHidden;

		private bool snapToGrid;

		private bool autoScale;

		private bool highlight;

		private bool mirror;

		private bool isLocked;

		private bool flip;

		private bool rounded;
	}
}
