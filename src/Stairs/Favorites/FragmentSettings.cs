/*
 * Keeps the full set of editable parameters for one stair configuration, mixing plain values,
 * TFlex parameters and nested setting objects (childItems, joints, limits) that the class copies,
 * compares and serialises by delegating to them. Several property setters call
 * RecalculateDimensions, which derives angle, pitch and extent, and either outerSize or height,
 * from the other fields, so those derived fields change whenever an input changes. CopyFrom and
 * CompareChanges work field by field against another instance, and CompareChanges returns a mask
 * of change flags. Settings persist through SaveToXml and LoadFromXml. ApplyFragment pulls values
 * from a 3D fragment's attributes group by group and then recalculates once.
 */
namespace Stairs.Favorites {
	/// <summary>
	/// An instance needs its model context at construction because Initialize already uses it for
	/// the default element lookup and for the joints object; every field holds a default before the
	/// constructor returns.
	/// </summary>
	[System.Reflection.Obfuscation( Exclude = false )]
	public class FragmentSettings {
		/// <summary>
		/// Stored without recalculation. XML writes it with ToString and reads it back through
		/// TextToPlateKind, while ApplyFragment sets it from an integer index that defaults to 0
		/// rather than to the current value.
		/// </summary>
		public App.Utilities.Offset Kind {
			get {
				return this.kind;
			}
			set {
				this.kind = value;
			}
		}
		
		/// <summary>
		/// Length feeds only the pitch in RecalculateDimensions: pitch is length divided by
		/// divisions plus one, so the default 3000 with 14 divisions gives 200.
		/// </summary>
		public TFlex.Model.Parameter Length {
			get {
				return this.length;
			}
			set {
				this.length = value;
				this.RecalculateDimensions();
			}
		}
		
		public TFlex.Model.Parameter Width {
			get {
				return this.width;
			}
			set {
				this.width = value;
				// Before recalculating, the handrail limits get half the width as their
				// SecondaryLength, so 2000 gives 1000. The value is written into the limits object
				// held at this moment, so a Limits object assigned later does not get it until
				// Width is set again.
				this.limits.SecondaryLength = new TFlex.Model.Parameter( global::App.Controls.ParameterExtensions.GetDoubleValue( value ) * 0.5 );
				this.RecalculateDimensions();
			}
		}
		
		/// <summary>
		/// Divisions is the divisor for the per-step angle in the High branch and for the pitch
		/// (divisions + 1). A value of -1 makes the pitch divisor zero, and the double division
		/// then yields infinity instead of throwing.
		/// </summary>
		public TFlex.Model.Parameter Divisions {
			get {
				return this.divisions;
			}
			set {
				this.divisions = value;
				this.RecalculateDimensions();
			}
		}
		
		/// <summary>
		/// Setting Depth does not recalculate, and no derived value in RecalculateDimensions reads
		/// it. ApplyFragment rebuilds it as the sum of two half attributes.
		/// </summary>
		public TFlex.Model.Parameter Depth {
			get {
				return this.depth;
			}
			set {
				this.depth = value;
			}
		}
		
		/// <summary>
		/// Height is an input only while shape is Low. With shape High, the recalculation triggered
		/// here replaces the assigned value with one derived from outerSize, so the value just set
		/// does not survive.
		/// </summary>
		public TFlex.Model.Parameter Height {
			get {
				return this.height;
			}
			set {
				this.height = value;
				this.RecalculateDimensions();
			}
		}
		
		/// <summary>
		/// This is the mirror case of Height. With shape Low the recalculation overwrites outerSize
		/// with divisions times the step angle in degrees, so an assigned value sticks, and drives
		/// the step height, only under High.
		/// </summary>
		public TFlex.Model.Parameter OuterSize {
			get {
				return this.outerSize;
			}
			set {
				this.outerSize = value;
				this.RecalculateDimensions();
			}
		}
		
		/// <summary>
		/// Stored without recalculation. XML stores it through AlignmentToText and reads it with
		/// TextToSpecMode; ApplyFragment never leaves it at Low.
		/// </summary>
		public App.Utilities.Alignment Arrangement {
			get {
				return this.arrangement;
			}
			set {
				this.arrangement = value;
			}
		}
		
		/// <summary>
		/// Shape picks the RecalculateDimensions branch. Low derives angle and outerSize from
		/// height, and High derives angle and height from outerSize; any other value updates only
		/// pitch and extent.
		/// </summary>
		public App.Utilities.Orientation Shape {
			get {
				return this.shape;
			}
			set {
				this.shape = value;
				this.RecalculateDimensions();
			}
		}
		
		/// <summary>
		/// The Pitch, Extent and Angle setters store without recalculating. The next
		/// RecalculateDimensions overwrites all three (angle only when shape is Low or High), so
		/// assigned values last only until another recalculating setter runs.
		/// </summary>
		public double Pitch {
			get {
				return this.pitch;
			}
			set {
				this.pitch = value;
			}
		}
		
		public double Extent {
			get {
				return this.extent;
			}
			set {
				this.extent = value;
			}
		}
		
		public double Angle {
			get {
				return this.angle;
			}
			set {
				this.angle = value;
			}
		}
		
		public App.Utilities.Polarity Symmetry {
			get {
				return this.symmetry;
			}
			set {
				this.symmetry = value;
			}
		}
		
		/// <summary>
		/// When SurfaceType is Zero and a reference element exists, the step width in the
		/// recalculation comes from that element instead of clearance. Changing this setting can
		/// therefore change the radius and every derived value.
		/// </summary>
		public App.Core.Trend SurfaceType {
			get {
				return this.surfaceType;
			}
			set {
				this.surfaceType = value;
				this.RecalculateDimensions();
			}
		}
		
		public App.Utilities.Lock CoordinateSystem {
			get {
				return this.coordinateSystem;
			}
			set {
				this.coordinateSystem = value;
			}
		}
		
		/// <summary>
		/// Setting PartId alone neither looks up nor replaces the reference element. LoadFromXml
		/// and ReadStepSettings are where the id and the element are updated together.
		/// </summary>
		public System.Guid PartId {
			get {
				return this.partId;
			}
			set {
				this.partId = value;
			}
		}
		
		public string PartName {
			get {
				return this.partName;
			}
			set {
				this.partName = value;
			}
		}
		
		/// <summary>
		/// A new reference triggers a recalculation because, with SurfaceType Zero, its rotation
		/// flag selects whether its height or its width serves as the step width.
		/// </summary>
		public j.ElementHandle Reference {
			get {
				return this.reference;
			}
			set {
				this.reference = value;
				this.RecalculateDimensions();
			}
		}
		
		/// <summary>
		/// Clearance is the step width used in the recalculation unless SurfaceType is Zero with a
		/// non-null reference; in that case the element's size takes over.
		/// </summary>
		public TFlex.Model.Parameter Clearance {
			get {
				return this.clearance;
			}
			set {
				this.clearance = value;
				this.RecalculateDimensions();
			}
		}
		
		/// <summary>
		/// Stored without recalculation. In CompareChanges a different Repeat object raises four
		/// flags at once.
		/// </summary>
		public TFlex.Model.Parameter Repeat {
			get {
				return this.repeat;
			}
			set {
				this.repeat = value;
			}
		}
		
		public string Label {
			get {
				return this.label;
			}
			set {
				this.label = value;
			}
		}
		
		public TFlex.Model.Parameter Offset {
			get {
				return this.offset;
			}
			set {
				this.offset = value;
			}
		}
		
		public App.Utilities.Polarity Flip {
			get {
				return this.flip;
			}
			set {
				this.flip = value;
			}
		}
		
		/// <summary>
		/// The setter replaces the nested object, whereas CopyFrom, LoadFromXml and ReadRailing
		/// write into whichever object is held at that moment.
		/// </summary>
		public XmlSettings ChildItems {
			get {
				return this.childItems;
			}
			set {
				this.childItems = value;
			}
		}
		
		public App.Utilities.Polarity HasCap {
			get {
				return this.hasCap;
			}
			set {
				this.hasCap = value;
			}
		}
		
		public App.Utilities.Polarity Mirror {
			get {
				return this.mirror;
			}
			set {
				this.mirror = value;
			}
		}
		
		public App.Utilities.Polarity Closed {
			get {
				return this.closed;
			}
			set {
				this.closed = value;
			}
		}
		
		/// <summary>
		/// Replaced wholesale here, but CopyFrom, LoadFromXml, ReadBearing and the Width setter
		/// update the held object in place.
		/// </summary>
		public App.Utilities.HandrailSettings Limits {
			get {
				return this.limits;
			}
			set {
				this.limits = value;
			}
		}
		
		/// <summary>
		/// LoadFromXml sets this to true when the version text it ends up with differs from the
		/// current version, and Initialize resets it to false; apart from this setter, nothing else
		/// in the class clears it.
		/// </summary>
		public bool Modified {
			get {
				return this.modified;
			}
			set {
				this.modified = value;
			}
		}
		
		public App.Utilities.StairConfig Joints {
			get {
				return this.joints;
			}
			set {
				this.joints = value;
			}
		}
		
		private App.Utilities.Offset kind;
		
		private TFlex.Model.Parameter length;
		
		private TFlex.Model.Parameter width;
		
		private TFlex.Model.Parameter divisions;
		
		private TFlex.Model.Parameter depth;
		
		private TFlex.Model.Parameter height;
		
		private TFlex.Model.Parameter outerSize;
		
		private App.Utilities.Alignment arrangement;
		
		private App.Utilities.Orientation shape;
		
		private double pitch;
		
		private double extent;
		
		private double angle;
		
		private App.Utilities.Polarity symmetry;
		
		private App.Core.Trend surfaceType;
		
		private App.Utilities.Lock coordinateSystem;
		
		private System.Guid partId;
		
		private string partName;
		
		private j.ElementHandle reference;
		
		private TFlex.Model.Parameter clearance;
		
		private TFlex.Model.Parameter repeat;
		
		private string label;
		
		private TFlex.Model.Parameter offset;
		
		private App.Utilities.Polarity flip;
		
		private XmlSettings childItems;
		
		private App.Utilities.Polarity hasCap;
		
		private App.Utilities.Polarity mirror;
		
		private App.Utilities.StairConfig joints;
		
		private App.Utilities.Polarity closed;
		
		private App.Utilities.HandrailSettings limits;
		
		/// <summary>
		/// Only ever set to 0 in this class. SaveToXml therefore writes 0, and LoadFromXml marks
		/// the settings modified for any version text other than that.
		/// </summary>
		private int version = 0;
		
		private bool modified;
		
		/// <summary>
		/// Passed to every element lookup and to the joints object. The constructor assigns it
		/// before Initialize runs, because Initialize relies on it.
		/// </summary>
		private readonly D.ModelContext context;
		
		public FragmentSettings( D.ModelContext context ) {
			this.context = context;
			this.Initialize();
		}
		
		/// <summary>
		/// Order matters here: partId and partName are set before reference because the lookup uses
		/// both. The Guid constructor throws on resource text that is not a valid GUID. The closing
		/// RecalculateDimensions replaces angle, outerSize, pitch and extent. With the width and
		/// clearance defaults and no reference element, the step angle comes out near the 20.8
		/// stored above, and pitch and extent come out at 200 and 630.
		/// </summary>
		private void Initialize() {
			this.kind = App.Utilities.Offset.Zero;
			this.length = new TFlex.Model.Parameter( 3000.0 );
			this.width = new TFlex.Model.Parameter( 2000.0 );
			this.divisions = new TFlex.Model.Parameter( 14 );
			this.depth = new TFlex.Model.Parameter( 30.0 );
			this.height = new TFlex.Model.Parameter( 230.0 );
			this.outerSize = new TFlex.Model.Parameter( 234.42 );
			this.arrangement = App.Utilities.Alignment.Middle;
			this.shape = App.Utilities.Orientation.Low;
			this.pitch = 200.0;
			this.extent = 630.0;
			this.angle = 20.8;
			this.symmetry = App.Utilities.Polarity.High;
			this.surfaceType = App.Core.Trend.Zero;
			this.coordinateSystem = App.Utilities.Lock.Fixed;
			this.partId = new System.Guid( Resources.StringTable.LazyString489() );
			this.partName = h.DefaultStrings.DefaultMaterialName;
			// Find may return null, and every later use of reference in this class checks for
			// that.
			this.reference = e.ConnectorFactory.Find( this.partId.ToString(), this.context, this.partName, null );
			this.clearance = new TFlex.Model.Parameter( 133.0 );
			this.repeat = new TFlex.Model.Parameter( 3.0 );
			this.label = h.DefaultStrings.DefaultMaterialName;
			this.offset = new TFlex.Model.Parameter( 900.0 );
			this.flip = App.Utilities.Polarity.High;
			this.childItems = new XmlSettings();
			this.hasCap = App.Utilities.Polarity.High;
			this.mirror = App.Utilities.Polarity.High;
			this.joints = new App.Utilities.StairConfig( this.context );
			this.closed = App.Utilities.Polarity.High;
			this.limits = new App.Utilities.HandrailSettings();
			this.modified = false;
			this.version = 0;
			this.RecalculateDimensions();
		}
		
		/// <summary>
		/// Copies every setting from other. TFlex parameters go through ParameterExtensions.Clone
		/// and the reference element through its own Clone; the three nested settings objects are
		/// updated in place by their own CopyFrom. Version and modified stay as they are, and no
		/// recalculation runs, so pitch, extent and angle arrive as other stored them. other must
		/// not be null.
		/// </summary>
		public void CopyFrom( FragmentSettings other ) {
			this.kind = other.kind;
			this.length = global::App.Controls.ParameterExtensions.Clone( other.length );
			this.width = global::App.Controls.ParameterExtensions.Clone( other.width );
			this.divisions = global::App.Controls.ParameterExtensions.Clone( other.divisions );
			this.depth = global::App.Controls.ParameterExtensions.Clone( other.depth );
			this.height = global::App.Controls.ParameterExtensions.Clone( other.height );
			this.outerSize = global::App.Controls.ParameterExtensions.Clone( other.outerSize );
			this.arrangement = other.arrangement;
			this.shape = other.shape;
			this.pitch = other.pitch;
			this.extent = other.extent;
			this.angle = other.angle;
			this.symmetry = other.symmetry;
			this.surfaceType = other.surfaceType;
			this.coordinateSystem = other.coordinateSystem;
			this.partId = other.partId;
			this.partName = other.partName;
			this.reference = ( other.reference ) == null ? null : other.reference.Clone();
			this.clearance = global::App.Controls.ParameterExtensions.Clone( other.clearance );
			this.repeat = global::App.Controls.ParameterExtensions.Clone( other.repeat );
			this.label = other.label;
			this.offset = global::App.Controls.ParameterExtensions.Clone( other.offset );
			this.flip = other.flip;
			this.childItems.CopyFrom( other.childItems );
			this.hasCap = other.hasCap;
			this.mirror = other.mirror;
			this.joints.CopyFrom( other.joints );
			this.closed = other.closed;
			this.limits.CopyFrom( other.limits );
		}
		
		/// <summary>
		/// Builds a bit mask of the areas that differ between the two instances, OR-ing fixed flags
		/// per field and merging the masks the nested objects return. TFlex parameters are compared
		/// by object identity through the object casts, not by value; strings and the Guid compare
		/// by value. Pitch, extent, angle, reference, version and modified are not compared.
		/// </summary>
		public App.Utilities.Options CompareChanges( FragmentSettings other ) {
			App.Utilities.Options result = App.Utilities.Options.None;
			if ( this.kind != other.kind ) {
				result |= App.Utilities.Options.Bit0;
			}
			if ( ( object ) this.length != ( object ) other.length ) {
				result |= App.Utilities.Options.Bit1;
			}
			if ( ( object ) this.width != ( object ) other.width ) {
				result |= App.Utilities.Options.Bit1;
			}
			if ( ( object ) this.divisions != ( object ) other.divisions ) {
				// Divisions sets Bit2 as well as Bit1. Two distinct divisions objects give Bit1 |
				// Bit2 even when both hold 14.
				result |= ( App.Utilities.Options.Bit1 | App.Utilities.Options.Bit2 );
			}
			if ( ( object ) this.depth != ( object ) other.depth ) {
				result |= App.Utilities.Options.Bit1;
			}
			if ( ( object ) this.height != ( object ) other.height ) {
				result |= App.Utilities.Options.Bit1;
			}
			if ( ( object ) this.outerSize != ( object ) other.outerSize ) {
				result |= App.Utilities.Options.Bit1;
			}
			if ( this.arrangement != other.arrangement ) {
				result |= App.Utilities.Options.Bit1;
			}
			if ( this.shape != other.shape ) {
				result |= App.Utilities.Options.Bit1;
			}
			if ( this.symmetry != other.symmetry ) {
				result |= App.Utilities.Options.Bit7;
			}
			if ( this.surfaceType != other.surfaceType ) {
				result |= App.Utilities.Options.Bit7;
			}
			if ( this.coordinateSystem != other.coordinateSystem ) {
				result |= App.Utilities.Options.Bit7;
			}
			if ( this.partId != other.partId ) {
				result |= App.Utilities.Options.Bit7;
			}
			if ( this.partName != other.partName ) {
				result |= App.Utilities.Options.Bit7;
			}
			if ( ( object ) this.clearance != ( object ) other.clearance ) {
				result |= App.Utilities.Options.Bit7;
			}
			if ( ( object ) this.repeat != ( object ) other.repeat ) {
				// A differing Repeat object sets four flags together: Bit7 plus Bit13, Bit14 and
				// Bit15.
				result |= ( App.Utilities.Options.Bit7 | App.Utilities.Options.Bit13 | App.Utilities.Options.Bit14 | App.Utilities.Options.Bit15 );
			}
			if ( this.label != other.label ) {
				result |= App.Utilities.Options.Bit7;
			}
			if ( ( object ) this.offset != ( object ) other.offset ) {
				result |= App.Utilities.Options.Bit7;
			}
			if ( this.flip != other.flip ) {
				result |= App.Utilities.Options.Bit8;
			}
			// The nested comparisons are merged with OR, so their flags may coincide with the ones
			// set here. The result shows which flags are set, not which field set them.
			result |= this.childItems.Compare( other.childItems );
			if ( this.hasCap != other.hasCap ) {
				result |= App.Utilities.Options.Bit9;
			}
			if ( this.mirror != other.mirror ) {
				result |= App.Utilities.Options.Bit10;
			}
			result |= this.joints.GetChanges( other.joints );
			if ( this.closed != other.closed ) {
				result |= App.Utilities.Options.Bit4;
			}
			result |= this.limits.GetChanges( other.limits );
			return result;
		}
		
		/// <summary>
		/// Derives the dependent values from the current inputs. The step width is clearance,
		/// unless SurfaceType is Zero and a reference exists; then it is the element's height if
		/// the element is rotated, otherwise its width.
		/// </summary>
		public void RecalculateDimensions() {
			double stepWidth = global::App.Controls.ParameterExtensions.GetDoubleValue( this.clearance );
			if ( this.surfaceType == App.Core.Trend.Zero && this.reference != null ) {
				stepWidth = this.reference.IsRotated( ) ? this.reference.GetHeight( ) : this.reference.GetWidth( );
			}
			double overhang = global::App.Controls.ParameterExtensions.GetDoubleValue( this.width ) * 0.5 - stepWidth * 0.5;
			// The overhang is half the width minus half the step width, and the radius lies 60
			// percent of the way out along it. With width 2000 and step width 133: overhang = 1000
			// - 66.5 = 933.5, and radius = 0.6 × 933.5 + 66.5 = 626.6.
			double radius = 0.6 * overhang + stepWidth * 0.5;
			if ( this.shape == App.Utilities.Orientation.Low ) {
				double stepHeight = global::App.Controls.ParameterExtensions.GetDoubleValue( this.height );
				// In the Low branch, each step subtends twice the arctangent of half the step
				// height over the radius. With height 230 and radius 626.6 that is 2 × atan(115 /
				// 626.6) ≈ 0.363 rad, about 20.8 after ToDegrees, stored rounded to five places.
				// 14 divisions give a total near 5.08 rad, about 291.2, stored in outerSize
				// rounded to two places.
				double stepAngle = 2.0 * System.Math.Atan( stepHeight * 0.5 / radius );
				double totalAngle = global::App.Controls.ParameterExtensions.GetDoubleValue( this.divisions ) * stepAngle;
				this.angle = System.Math.Round( B.AngleConverter.ToDegrees( stepAngle ), 5 );
				this.outerSize = new TFlex.Model.Parameter( System.Math.Round( B.AngleConverter.ToDegrees( totalAngle ), 2 ) );
			} else if ( this.shape == App.Utilities.Orientation.High ) {
				// The High branch reverses the Low case. The total angle in outerSize, converted
				// with ToRadians, is split evenly over divisions, and the step height is 2 ×
				// tan(half step angle) × radius; 291.2 over 14 divisions with radius 626.6 gives
				// back about 230. Zero divisions make this division produce infinity or NaN
				// without throwing.
				double stepAngle = B.AngleConverter.ToRadians( global::App.Controls.ParameterExtensions.GetDoubleValue( this.outerSize ) ) / global::App.Controls.ParameterExtensions.GetDoubleValue( this.divisions );
				double stepHeight = 2.0 * System.Math.Tan( stepAngle * 0.5 ) * radius;
				this.angle = System.Math.Round( B.AngleConverter.ToDegrees( stepAngle ), 5 );
				this.height = new TFlex.Model.Parameter( System.Math.Round( stepHeight, 2 ) );
			}
			// Pitch and extent are computed for every shape: pitch = length / (divisions + 1) and
			// extent = 2 × pitch + height. So 3000 and 14 give 200, and a height of 230 then gives
			// 630. When shape is High, height here is the value just derived.
			this.pitch = global::App.Controls.ParameterExtensions.GetDoubleValue( this.length ) / ( global::App.Controls.ParameterExtensions.GetDoubleValue( this.divisions ) + 1.0 );
			this.extent = 2.0 * this.pitch + global::App.Controls.ParameterExtensions.GetDoubleValue( this.height );
		}
		
		/// <summary>
		/// Reads settings from node, the element SaveToXml creates: first its version attribute,
		/// then each child element matched by name. Unknown names are ignored, and fields without a
		/// child element keep their current values. Numbers parse with the invariant culture and
		/// NumberStyles.Any. Parse errors are not caught, and fields read before the error keep
		/// their new values. No recalculation follows, so the saved pitch, extent, angle, height
		/// and outerSize are taken as stored.
		/// </summary>
		public void LoadFromXml( System.Xml.XmlNode node ) {
			string text = Resources.StringTable.LazyString53();
			// A missing attribute or attribute collection throws inside the try and is swallowed,
			// so text keeps its fallback.
			try {
				text = node.Attributes.GetNamedItem( Resources.StringTable.LazyString140( ) ).Value;
			} catch {
			}
			if ( text != this.version.ToString() ) {
				this.modified = true;
			}
			System.Collections.IEnumerator enumerator = node.ChildNodes.GetEnumerator();
			while ( enumerator.MoveNext() ) {
				System.Xml.XmlNode child = ( System.Xml.XmlNode ) enumerator.Current;
				string name = child.Name;
				if ( name == Resources.StringTable.LazyString236() ) {
					this.kind = App.Utilities.FragmentParameters.TextToPlateKind( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString230() ) {
					this.length = new TFlex.Model.Parameter( double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString491() ) {
					this.width = new TFlex.Model.Parameter( double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString94() ) {
					// Divisions is parsed as an integer, matching SaveToXml, which writes it
					// through GetIntValue.
					this.divisions = new TFlex.Model.Parameter( int.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString493() ) {
					this.depth = new TFlex.Model.Parameter( double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString492() ) {
					this.height = new TFlex.Model.Parameter( double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString238() ) {
					this.outerSize = new TFlex.Model.Parameter( double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString495() ) {
					this.arrangement = App.Utilities.FragmentParameters.TextToSpecMode( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString497() ) {
					this.shape = App.Utilities.FragmentParameters.TextToMaterial( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString490() ) {
					this.pitch = double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture );
				} else if ( name == Resources.StringTable.LazyString498() ) {
					this.extent = double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture );
				} else if ( name == Resources.StringTable.LazyString499() ) {
					this.angle = double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture );
				} else if ( name == Resources.StringTable.LazyString501() ) {
					this.symmetry = App.Utilities.FragmentParameters.TextToFlagMode( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString503() ) {
					this.surfaceType = App.Utilities.FragmentParameters.TextToStairSide( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString504() ) {
					this.coordinateSystem = App.Utilities.FragmentParameters.TextToOrientation( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString505() ) {
					this.partName = child.InnerText;
				} else if ( name == Resources.StringTable.LazyString500() ) {
					this.partId = System.Guid.Parse( child.InnerText );
					j.ElementHandle element = e.ConnectorFactory.Find( this.partId.ToString(), this.context, this.partName, null );
					if ( element != null ) {
						this.reference = element;
					} else if ( ( object ) this.reference != null ) {
						this.partId = this.reference.GetId();
					}
				} else if ( name == Resources.StringTable.LazyString506() ) {
					this.clearance = new TFlex.Model.Parameter( double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString508() ) {
					this.repeat = new TFlex.Model.Parameter( double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString507() ) {
					this.label = child.InnerText;
				} else if ( name == Resources.StringTable.LazyString494() ) {
					this.offset = new TFlex.Model.Parameter( double.Parse( child.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture ) );
				} else if ( name == Resources.StringTable.LazyString496() ) {
					this.flip = App.Utilities.FragmentParameters.TextToFlagMode( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString84() ) {
					// The nested objects load themselves in place from the whole child element.
					this.childItems.Load( child );
				} else if ( name == Resources.StringTable.LazyString509() ) {
					this.hasCap = App.Utilities.FragmentParameters.TextToFlagMode( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString510() ) {
					this.mirror = App.Utilities.FragmentParameters.TextToFlagMode( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString155() ) {
					this.joints.ReadFromXml( child );
				} else if ( name == Resources.StringTable.LazyString502() ) {
					this.closed = App.Utilities.FragmentParameters.TextToFlagMode( child.InnerText );
				} else if ( name == Resources.StringTable.LazyString460() ) {
					this.limits.LoadFromXml( child );
				}
			}
		}
		
		/// <summary>
		/// Appends one element under parent, named from a resource string plus suffix, carrying the
		/// version attribute and one child per field; the nested objects write their own children
		/// into it. Every node is created through parent.OwnerDocument, so parent must not be the
		/// XmlDocument itself, whose OwnerDocument is null. The element is attached only after all
		/// its children are built. Numbers use the invariant culture so that LoadFromXml can parse
		/// them regardless of machine culture.
		/// </summary>
		public void SaveToXml( System.Xml.XmlNode parent, string suffix = "" ) {
			System.Xml.XmlNode element = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString84( ) + suffix );
			System.Xml.XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute( Resources.StringTable.LazyString140( ) );
			versionAttribute.InnerText = this.version.ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.Attributes.Append( versionAttribute );
			System.Xml.XmlNode kindNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString236( ) );
			kindNode.InnerText = this.kind.ToString();
			element.AppendChild( kindNode );
			System.Xml.XmlNode lengthNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString230( ) );
			lengthNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.length ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( lengthNode );
			System.Xml.XmlNode widthNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString491( ) );
			widthNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.width ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( widthNode );
			System.Xml.XmlNode divisionsNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString94( ) );
			// Divisions is written as an integer, the form int.Parse expects on load.
			divisionsNode.InnerText = global::App.Controls.ParameterExtensions.GetIntValue( this.divisions ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( divisionsNode );
			System.Xml.XmlNode depthNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString493( ) );
			depthNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.depth ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( depthNode );
			System.Xml.XmlNode heightNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString492( ) );
			heightNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.height ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( heightNode );
			System.Xml.XmlNode outerSizeNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString238( ) );
			outerSizeNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.outerSize ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( outerSizeNode );
			System.Xml.XmlNode arrangementNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString495( ) );
			// Arrangement and coordinateSystem go through the text helpers below; the other enum
			// fields use ToString.
			arrangementNode.InnerText = FragmentSettings.AlignmentToText( this.arrangement );
			element.AppendChild( arrangementNode );
			System.Xml.XmlNode shapeNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString497( ) );
			shapeNode.InnerText = this.shape.ToString();
			element.AppendChild( shapeNode );
			System.Xml.XmlNode pitchNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString490( ) );
			pitchNode.InnerText = this.pitch.ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( pitchNode );
			System.Xml.XmlNode extentNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString498( ) );
			extentNode.InnerText = this.extent.ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( extentNode );
			System.Xml.XmlNode angleNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString499( ) );
			angleNode.InnerText = this.angle.ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( angleNode );
			System.Xml.XmlNode symmetryNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString501( ) );
			symmetryNode.InnerText = this.symmetry.ToString();
			element.AppendChild( symmetryNode );
			System.Xml.XmlNode surfaceTypeNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString503( ) );
			surfaceTypeNode.InnerText = this.surfaceType.ToString();
			element.AppendChild( surfaceTypeNode );
			System.Xml.XmlNode coordinateSystemNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString504( ) );
			coordinateSystemNode.InnerText = FragmentSettings.LockToText( this.coordinateSystem );
			element.AppendChild( coordinateSystemNode );
			// PartName is written before partId because LoadFromXml resolves the element while
			// reading the id, using the name it has already read.
			System.Xml.XmlNode partNameNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString505( ) );
			partNameNode.InnerText = this.partName;
			element.AppendChild( partNameNode );
			System.Xml.XmlNode partIdNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString500( ) );
			partIdNode.InnerText = this.partId.ToString();
			element.AppendChild( partIdNode );
			System.Xml.XmlNode clearanceNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString506( ) );
			clearanceNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.clearance ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( clearanceNode );
			System.Xml.XmlNode repeatNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString508( ) );
			repeatNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.repeat ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( repeatNode );
			System.Xml.XmlNode labelNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString507( ) );
			labelNode.InnerText = this.label;
			element.AppendChild( labelNode );
			System.Xml.XmlNode offsetNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString494( ) );
			offsetNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.offset ).ToString( System.Globalization.CultureInfo.InvariantCulture );
			element.AppendChild( offsetNode );
			System.Xml.XmlNode flipNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString496( ) );
			flipNode.InnerText = this.flip.ToString();
			element.AppendChild( flipNode );
			// Each nested object appends its own output to element, and the same resource string
			// is passed to each as its suffix.
			this.childItems.Save( element, Resources.StringTable.LazyString53( ) );
			System.Xml.XmlNode hasCapNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString509( ) );
			hasCapNode.InnerText = this.hasCap.ToString();
			element.AppendChild( hasCapNode );
			System.Xml.XmlNode mirrorNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString510( ) );
			mirrorNode.InnerText = this.mirror.ToString();
			element.AppendChild( mirrorNode );
			this.joints.WriteToXml( element, Resources.StringTable.LazyString53( ) );
			System.Xml.XmlNode closedNode = parent.OwnerDocument.CreateElement( Resources.StringTable.LazyString502( ) );
			closedNode.InnerText = this.closed.ToString();
			element.AppendChild( closedNode );
			this.limits.SaveToXml( element, Resources.StringTable.LazyString53( ) );
			parent.AppendChild( element );
		}
		
		/// <summary>
		/// Middle and High get their own texts. Every other value, Low included, maps to the
		/// fallback text that LockToText also uses.
		/// </summary>
		private static string AlignmentToText( App.Utilities.Alignment value ) {
			if ( value == App.Utilities.Alignment.Middle ) {
				return Resources.StringTable.LazyString31();
			}
			if ( value == App.Utilities.Alignment.High ) {
				return Resources.StringTable.LazyString32();
			}
			return Resources.StringTable.LazyString511();
		}
		
		/// <summary>
		/// Only Fixed has its own text; every other value gets the shared fallback text.
		/// </summary>
		private static string LockToText( App.Utilities.Lock value ) {
			if ( value == App.Utilities.Lock.Fixed ) {
				return Resources.StringTable.LazyString28();
			}
			return Resources.StringTable.LazyString511();
		}
		
		/// <summary>
		/// Pulls settings from the fragment's attributes in a fixed order (geometry, step settings,
		/// railing, mounting, bearing) and then recalculates once. logger may be null. A null
		/// fragment logs a warning and changes nothing. Any exception stops the sequence and is
		/// only logged with its message: fields read before the failure keep their new values, and
		/// RecalculateDimensions is skipped, so derived values can lag behind.
		/// </summary>
		public void ApplyFragment( TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document, NLog.ILogger logger ) {
			if ( logger != null ) {
				logger.Info( Resources.StringTable.LazyString512() );
			}
			if ( fragment == null ) {
				if ( logger != null ) {
					logger.Warn( Resources.StringTable.LazyString513() );
				}
				return;
			}
			try {
				this.ReadGeometry( fragment, document );
				this.ReadStepSettings( fragment );
				this.ReadRailing( fragment );
				this.ReadMounting( fragment );
				this.ReadBearing( fragment );
				this.RecalculateDimensions();
			} catch ( System.Exception ex ) {
				if ( logger != null ) {
					logger.Warn( Resources.StringTable.LazyString514() + ex.Message );
				}
			}
			if ( logger != null ) {
				logger.Info( Resources.StringTable.LazyString515() );
			}
		}
		
		/// <summary>
		/// Reads the main dimensions. Each ReadAttribute call falls back to the current value when
		/// its attribute is absent, except arrangement and kind, whose defaults are an empty string
		/// and index 0.
		/// </summary>
		private void ReadGeometry( TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document ) {
			this.length = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString230(), this.length );
			// When the fragment names a variable for the length and a document is available, the
			// length parameter is bound to that variable. If the length attribute was absent,
			// ReadAttribute returned the existing object, so that object is the one bound.
			string text = a.FragmentAttributes.GetVariableName( fragment, Resources.StringTable.LazyString230() );
			if ( !string.IsNullOrEmpty( text ) && document != null ) {
				this.length.Variable = new TFlex.Model.Variable( document, string.Empty, text );
			}
			this.width = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString231(), this.width );
			this.divisions = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString232(), this.divisions );
			// Depth arrives as two halves, each defaulting to half the current depth, and is
			// rebuilt as their sum. With depth 30 and only one half present at 20, the result is
			// 20 + 15 = 35.
			double firstHalf = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString234(), global::App.Controls.ParameterExtensions.GetDoubleValue( this.depth ) * 0.5 );
			double secondHalf = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString233(), global::App.Controls.ParameterExtensions.GetDoubleValue( this.depth ) * 0.5 );
			this.depth = new TFlex.Model.Parameter( firstHalf + secondHalf );
			this.height = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString239(), this.height );
			this.outerSize = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString238(), this.outerSize );
			this.arrangement = App.Utilities.FragmentParameters.TextToMode( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString235(), string.Empty ) );
			// A Low arrangement is promoted to Middle, so this method never leaves arrangement at
			// Low.
			if ( this.arrangement == App.Utilities.Alignment.Low ) {
				this.arrangement = App.Utilities.Alignment.Middle;
			}
			this.kind = App.Utilities.FragmentParameters.IndexToPlateKind( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString236(), 0 ) );
			// The shape is cast straight from the stored integer. An integer outside the enum's
			// named values is kept as it is and selects neither branch of RecalculateDimensions.
			this.shape = ( App.Utilities.Orientation ) FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString237(), ( int ) this.shape );
		}
		
		/// <summary>
		/// Reads step options and tries to replace the reference element. The name comes from one
		/// attribute, falling back to a second one whose default is the current partName. Only a
		/// successful lookup changes reference, partId and partName, and it changes all three
		/// together; an empty id or a failed lookup leaves all three alone.
		/// </summary>
		private void ReadStepSettings( TFlex.Model.Model3D.Fragment3D fragment ) {
			this.symmetry = App.Utilities.FragmentParameters.EnumOfFlag( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString240(), App.Utilities.FragmentParameters.FlagOf( this.symmetry ) ) );
			this.surfaceType = App.Utilities.FragmentParameters.IndexToStairSide( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString241(), App.Utilities.FragmentParameters.StairSideToIndex( this.surfaceType ) ) );
			this.clearance = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString242(), this.clearance );
			this.offset = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString244(), this.offset );
			string idText = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString516(), string.Empty );
			string nameText = FragmentSettings.ReadAttribute( fragment, e.AttributeKeys.NamePrefix + Resources.StringTable.LazyString517(), string.Empty );
			if ( string.IsNullOrEmpty( nameText ) ) {
				nameText = FragmentSettings.ReadAttribute( fragment, e.AttributeKeys.NamePrefix + Resources.StringTable.LazyString243(), this.partName );
			}
			if ( !string.IsNullOrEmpty( idText ) ) {
				j.ElementHandle element = e.ConnectorFactory.Find( idText, this.context, nameText, null );
				if ( element != null ) {
					this.reference = element;
					this.partId = element.GetId();
					this.partName = nameText;
				}
			}
			// Label follows the name whenever the name is non-empty, even when the lookup found no
			// element.
			if ( !string.IsNullOrEmpty( nameText ) ) {
				this.label = nameText;
			}
		}
		
		/// <summary>
		/// Fills childItems' kind, its header grid and its body payload in place, using one suffix
		/// for both, so their suffixed keys differ from those ReadBearing uses.
		/// </summary>
		private void ReadRailing( TFlex.Model.Model3D.Fragment3D fragment ) {
			this.childItems.Kind = App.Utilities.FragmentParameters.IndexToSideMode( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString211(), App.Utilities.FragmentParameters.SideModeToIndex( this.childItems.Kind ) ) );
			this.ReadGridVariables( fragment, this.childItems.Header, Resources.StringTable.LazyString210() );
			this.ReadPayload( fragment, this.childItems.Body, Resources.StringTable.LazyString210(), Resources.StringTable.LazyString245() );
		}
		
		/// <summary>
		/// Fills the joints object in place, and each value keeps its current setting when its
		/// attribute is absent. The step connection is read through a cast of the nested data to
		/// ConnectorParameters2. That cast throws if the object is another type, which ends
		/// ApplyFragment's sequence.
		/// </summary>
		private void ReadMounting( TFlex.Model.Model3D.Fragment3D fragment ) {
			this.hasCap = App.Utilities.FragmentParameters.EnumForFlag( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString253(), App.Utilities.FragmentParameters.FlagFrom( this.hasCap ) ) );
			this.mirror = App.Utilities.FragmentParameters.EnumFromFlagValue( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString254(), App.Utilities.FragmentParameters.FlagSource( this.mirror ) ) );
			this.joints.SetHeight( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString255(), this.joints.GetHeight() ) );
			this.joints.SetKind( ( App.Utilities.Rotation ) FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString256(), ( int ) this.joints.GetKind() ) );
			( ( App.Utilities.ConnectorParameters2 ) this.joints.GetNestedData() ).StepConnection = App.Utilities.FragmentParameters.IndexToStepConnection( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString257(), App.Utilities.FragmentParameters.StepConnectionToIndex( ( ( App.Utilities.ConnectorParameters2 ) this.joints.GetNestedData() ).StepConnection ) ) );
			// Each ReadConnector call pairs one element setter with one parameter setter on
			// joints, as written here. The first key feeds SetHeightElement and SetDepth, the
			// second SetDepthElement and SetOffset, and the third SetOffsetElement and
			// SetThickness.
			this.ReadConnector( fragment, Resources.StringTable.LazyString258(), ( j.ElementHandle element ) => {
				this.joints.SetHeightElement( element );
			}, ( TFlex.Model.Parameter parameter ) => {
				this.joints.SetDepth( parameter );
			} );
			this.ReadConnector( fragment, Resources.StringTable.LazyString259(), ( j.ElementHandle element ) => {
				this.joints.SetDepthElement( element );
			}, ( TFlex.Model.Parameter parameter ) => {
				this.joints.SetOffset( parameter );
			} );
			this.ReadConnector( fragment, Resources.StringTable.LazyString260(), ( j.ElementHandle element ) => {
				this.joints.SetOffsetElement( element );
			}, ( TFlex.Model.Parameter parameter ) => {
				this.joints.SetThickness( parameter );
			} );
			// GetDimensions is called for every read and write, so each assignment lands on
			// whatever object it returns at that moment.
			this.joints.GetDimensions().Length = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString261(), this.joints.GetDimensions().Length );
			this.joints.GetDimensions().Width = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString262(), this.joints.GetDimensions().Width );
			this.joints.GetDimensions().Height = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString263(), this.joints.GetDimensions().Height );
			this.joints.GetDimensions().Thickness = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString264(), this.joints.GetDimensions().Thickness );
		}
		
		/// <summary>
		/// Fills closed and the limits object in place, then the frame grid and profile payload
		/// under a second suffix.
		/// </summary>
		private void ReadBearing( TFlex.Model.Model3D.Fragment3D fragment ) {
			this.closed = App.Utilities.FragmentParameters.FlagToEnum( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString265(), App.Utilities.FragmentParameters.EnumToFlag( this.closed ) ) );
			this.limits.TotalLength = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString266(), this.limits.TotalLength );
			this.limits.SecondaryLength = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString267(), this.limits.SecondaryLength );
			this.limits.PoleCount = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString270(), this.limits.PoleCount );
			this.limits.Pitch = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString271(), this.limits.Pitch );
			this.limits.EndOffset = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString272(), this.limits.EndOffset );
			this.limits.StartOffset = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString273(), this.limits.StartOffset );
			this.ReadGridVariables( fragment, this.limits.FrameSettings, Resources.StringTable.LazyString268() );
			this.ReadPayload( fragment, this.limits.ProfileSettings, Resources.StringTable.LazyString268(), Resources.StringTable.LazyString269() );
		}
		
		/// <summary>
		/// Reads one connector group by key. Without an id attribute it returns before either
		/// callback, so the joint keeps both its element and its parameter. With an id, the element
		/// callback runs only if the lookup finds an element. The parameter callback always runs,
		/// falling back to a new zero parameter when its own attribute is missing.
		/// </summary>
		private void ReadConnector( TFlex.Model.Model3D.Fragment3D fragment, string key, System.Action<j.ElementHandle> setElement, System.Action<TFlex.Model.Parameter> setParameter ) {
			string text = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString293() + key, string.Empty );
			if ( string.IsNullOrEmpty( text ) ) {
				return;
			}
			string name = FragmentSettings.ReadAttribute( fragment, e.AttributeKeys.NamePrefix + key, ( string ) null );
			j.ElementHandle element = e.ConnectorFactory.Find( text, this.context, name, null );
			if ( element != null ) {
				setElement( element );
			}
			setParameter( FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString292() + key, new TFlex.Model.Parameter( 0.0 ) ) );
		}
		
		/// <summary>
		/// Reads the eleven grid fields from keys built as a resource prefix plus suffix, keeping
		/// each current value when its attribute is absent. The type of each field picks which
		/// ReadAttribute overload runs.
		/// </summary>
		private void ReadGridVariables( TFlex.Model.Model3D.Fragment3D fragment, GridVariables grid, string suffix ) {
			grid.MainRodThickness = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString127() + suffix, grid.MainRodThickness );
			grid.FillRodThickness = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString128() + suffix, grid.FillRodThickness );
			grid.EdgeRodThickness = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString129() + suffix, grid.EdgeRodThickness );
			grid.MainRodDistance = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString130() + suffix, grid.MainRodDistance );
			grid.FillRodDistance = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString131() + suffix, grid.FillRodDistance );
			grid.GridHeight = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString132() + suffix, grid.GridHeight );
			grid.MeshRotate90 = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString133() + suffix, grid.MeshRotate90 );
			grid.GridAsTexture = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString90() + suffix, grid.GridAsTexture );
			grid.MainRodsSymmetry = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString134() + suffix, grid.MainRodsSymmetry );
			grid.FillRodsSymmetry = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString135() + suffix, grid.FillRodsSymmetry );
			grid.MeshSymbol = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString136() + suffix, grid.MeshSymbol );
		}
		
		/// <summary>
		/// Reads the payload's connection kind from connectionKey, then its collar, plate and step
		/// connection values. The seven collar and plate keys carry no suffix, so the railing and
		/// bearing payloads read the same attributes for them; only the step connection keys
		/// include suffix. The cast to ConnectorParameters2 throws if payload is another type.
		/// </summary>
		private void ReadPayload( TFlex.Model.Model3D.Fragment3D fragment, FavoritePayload payload, string suffix, string connectionKey ) {
			( ( App.Utilities.ConnectorParameters2 ) payload ).StepConnection = App.Utilities.FragmentParameters.IndexToStepConnection( FragmentSettings.ReadAttribute( fragment, connectionKey, App.Utilities.FragmentParameters.StepConnectionToIndex( ( ( App.Utilities.ConnectorParameters2 ) payload ).StepConnection ) ) );
			payload.CollarDistance = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString246(), payload.CollarDistance );
			payload.CollarLength = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString247(), payload.CollarLength );
			payload.PlateDistance = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString248(), payload.PlateDistance );
			payload.PlateAngle = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString249(), payload.PlateAngle );
			payload.PlateHeight = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString250(), payload.PlateHeight );
			payload.PlateHoleDistance = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString251(), payload.PlateHoleDistance );
			payload.PlateThickness = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString252(), payload.PlateThickness );
			payload.StepConnection().Name = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString284() + suffix + Resources.StringTable.LazyString243(), payload.StepConnection().Name );
			payload.StepConnection().Distance = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString285() + suffix, payload.StepConnection().Distance );
			payload.StepConnection().Size = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString286() + suffix, payload.StepConnection().Size );
			payload.StepConnection().SizeText = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString287() + suffix, payload.StepConnection().SizeText );
			payload.StepConnection().Spacing = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString288() + suffix, payload.StepConnection().Spacing );
			payload.StepConnection().Count = FragmentSettings.ReadAttribute( fragment, Resources.StringTable.LazyString289() + suffix, payload.StepConnection().Count );
		}
		
		/// <summary>
		/// Each overload returns defaultValue when HasAttribute reports the key absent and
		/// otherwise reads the stored value, so an absent key never reaches the typed getters.
		/// Errors from those getters are not caught here.
		/// </summary>
		private static double ReadAttribute( TFlex.Model.Model3D.Fragment3D fragment, string key, double defaultValue ) {
			if ( !a.FragmentAttributes.HasAttribute( fragment, key, true ) ) {
				return defaultValue;
			}
			return a.FragmentAttributes.GetDouble( fragment, key, false, System.Array.Empty<string>() );
		}
		
		private static int ReadAttribute( TFlex.Model.Model3D.Fragment3D fragment, string key, int defaultValue ) {
			if ( !a.FragmentAttributes.HasAttribute( fragment, key, true ) ) {
				return defaultValue;
			}
			return a.FragmentAttributes.GetInt( fragment, key, false );
		}
		
		private static string ReadAttribute( TFlex.Model.Model3D.Fragment3D fragment, string key, string defaultValue ) {
			if ( !a.FragmentAttributes.HasAttribute( fragment, key, true ) ) {
				return defaultValue;
			}
			return a.FragmentAttributes.GetString( fragment, key );
		}
		
		/// <summary>
		/// When the key is absent, this overload returns defaultValue itself rather than a new
		/// parameter, which is why callers passing the current field keep the same object.
		/// </summary>
		private static TFlex.Model.Parameter ReadAttribute( TFlex.Model.Model3D.Fragment3D fragment, string key, TFlex.Model.Parameter defaultValue ) {
			if ( !a.FragmentAttributes.HasAttribute( fragment, key, true ) ) {
				return defaultValue;
			}
			return a.FragmentAttributes.GetParameter( fragment, key );
		}
		
		/// <summary>
		/// Polarity is stored as an integer: 1 gives High and any other stored number gives Middle,
		/// so a present attribute never yields Low.
		/// </summary>
		private static App.Utilities.Polarity ReadAttribute( TFlex.Model.Model3D.Fragment3D fragment, string key, App.Utilities.Polarity defaultValue ) {
			if ( !a.FragmentAttributes.HasAttribute( fragment, key, true ) ) {
				return defaultValue;
			}
			if ( a.FragmentAttributes.GetInt( fragment, key, false ) != 1 ) {
				return App.Utilities.Polarity.Middle;
			}
			return App.Utilities.Polarity.High;
		}
	}
}
