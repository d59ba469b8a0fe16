/*
 * Holds the settings of one grating: six numeric Parameters and five Polarity switches, plus a
 * modified flag and a version. Values come from defaults, from another set, from a favourite
 * payload or from XML. WriteXml builds a wrapper element that ReadXml reads back when given that
 * element. GetChanges compares two sets, and the letter-named and Calculation properties give
 * other names for the same fields.
 */
namespace Stairs.Favorites {
	using System.Xml;
	using System.Globalization;
	using a;
	using App.Utilities;
	using WELBETOR.RalreRio.Stairs.Favorites;
	using Stairs.Resources;

	/// <summary>
	/// Settings of one grating. Parameter fields are replaced with new objects, never changed in
	/// place.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = false)]
	public class GridVariables
	{
		/// <summary>
		/// Never changed from 0 in this class; it is written as the version attribute and compared
		/// in ReadXml.
		/// </summary>
		private int version = 0;
		/// <summary>
		/// Set by ReadXml on a version mismatch or through SetIsModified, and cleared by
		/// ResetDefaults; CopyFrom and LoadFromFavorite leave it unchanged.
		/// </summary>
		private bool isModified = false;
		public TFlex.Model.Parameter MainRodThickness;
		public TFlex.Model.Parameter FillRodThickness;
		public TFlex.Model.Parameter EdgeRodThickness;
		public TFlex.Model.Parameter MainRodDistance;
		public TFlex.Model.Parameter FillRodDistance;
		/// <summary>
		/// Read and written in XML and compared in GetChanges, but not among the values
		/// GridFragmentBuilder writes as fragment attributes.
		/// </summary>
		public TFlex.Model.Parameter GridHeight;
		public Polarity GridAsTexture;
		public Polarity MainRodsSymmetry;
		public Polarity FillRodsSymmetry;
		public Polarity MeshSymbol;
		public Polarity MeshRotate90;

		public bool GetIsModified()
		{
			return isModified;
		}

		public void SetIsModified(bool b)
		{
			isModified = b;
		}

		/// <summary>
		/// A new set holds the defaults and starts unmodified, at version 0.
		/// </summary>
		public GridVariables()
		{
			ResetDefaults();
		}
		
		public void ResetDefaults()
		{
			// Defaults: thicknesses 3, main rod distance 38.1, fill rod distance 34.3, grid height
			// 30, and every switch Polarity.Middle.
			MainRodThickness = new TFlex.Model.Parameter(3d);
			FillRodThickness = new TFlex.Model.Parameter(3d);
			EdgeRodThickness = new TFlex.Model.Parameter(3d);
			MainRodDistance = new TFlex.Model.Parameter(38.1);
			FillRodDistance = new TFlex.Model.Parameter(34.3);
			GridHeight = new TFlex.Model.Parameter(30d);
			GridAsTexture = Polarity.Middle;
			MainRodsSymmetry = Polarity.Middle;
			FillRodsSymmetry = Polarity.Middle;
			MeshSymbol = Polarity.Middle;
			MeshRotate90 = Polarity.Middle;
			
			isModified = false;
			version = 0;
		}
		
		/// <summary>
		/// Parameters are copied through ParameterExtensions.Clone and flags by value. The modified flag
		/// and version of this set keep their values.
		/// </summary>
		internal void CopyFrom(GridVariables set)
		{
			// A null set throws NullReferenceException on the first line, before any field
			// changes.
			MainRodThickness = global::App.Controls.ParameterExtensions.Clone(set.MainRodThickness);
			FillRodThickness = global::App.Controls.ParameterExtensions.Clone(set.FillRodThickness);
			EdgeRodThickness = global::App.Controls.ParameterExtensions.Clone(set.EdgeRodThickness);
			MainRodDistance = global::App.Controls.ParameterExtensions.Clone(set.MainRodDistance);
			FillRodDistance = global::App.Controls.ParameterExtensions.Clone(set.FillRodDistance);
			GridHeight = global::App.Controls.ParameterExtensions.Clone(set.GridHeight);
			GridAsTexture = set.GridAsTexture;
			MainRodsSymmetry = set.MainRodsSymmetry;
			FillRodsSymmetry = set.FillRodsSymmetry;
			MeshSymbol = set.MeshSymbol;
			MeshRotate90 = set.MeshRotate90;
		}
		
		/// <summary>
		/// Builds new Parameter objects from the favorite payload. The modified flag is not touched.
		/// </summary>
		internal void LoadFromFavorite(StairsGridVariablesFavoriteItemPayload payload)
		{
			// Each payload number is wrapped in a fresh Parameter; the switches are copied as
			// values.
			MainRodThickness = new TFlex.Model.Parameter(payload.MainRodThickness);
			FillRodThickness = new TFlex.Model.Parameter(payload.FillRodThickness);
			EdgeRodThickness = new TFlex.Model.Parameter(payload.EdgeRodThickness);
			MainRodDistance = new TFlex.Model.Parameter(payload.MainRodDistance);
			FillRodDistance = new TFlex.Model.Parameter(payload.FillRodDistance);
			GridHeight = new TFlex.Model.Parameter(payload.GridHeight);
			GridAsTexture = payload.GridAsTexture;
			MainRodsSymmetry = payload.MainRodsSymmetry;
			FillRodsSymmetry = payload.FillRodsSymmetry;
			MeshSymbol = payload.MeshSymbol;
			MeshRotate90 = payload.MeshRotate90;
		}
		
		/// <summary>
		/// Parameters are compared by their numeric values, so a separate Parameter holding the
		/// same number is no change. Every difference sets the same bit, so the result is None only
		/// when all eleven fields match.
		/// </summary>
		public Options GetChanges(GridVariables set)
		{ 
			Options retVal = Options.None;

			// Equality is exact, so 38.1 against 38.10001 counts as a change.
			if (global::App.Controls.ParameterExtensions.GetDoubleValue(MainRodThickness) != global::App.Controls.ParameterExtensions.GetDoubleValue(set.MainRodThickness)) {
				retVal |= Options.Bit1;
			}

			if (global::App.Controls.ParameterExtensions.GetDoubleValue(FillRodThickness) != global::App.Controls.ParameterExtensions.GetDoubleValue(set.FillRodThickness)) {
				retVal |= Options.Bit1;
			}

			if (global::App.Controls.ParameterExtensions.GetDoubleValue(EdgeRodThickness) != global::App.Controls.ParameterExtensions.GetDoubleValue(set.EdgeRodThickness)) {
				retVal |= Options.Bit1;
			}

			if (global::App.Controls.ParameterExtensions.GetDoubleValue(MainRodDistance) != global::App.Controls.ParameterExtensions.GetDoubleValue(set.MainRodDistance)) {
				retVal |= Options.Bit1;
			}

			if (global::App.Controls.ParameterExtensions.GetDoubleValue(FillRodDistance) != global::App.Controls.ParameterExtensions.GetDoubleValue(set.FillRodDistance)) {
				retVal |= Options.Bit1;
			}

			if (global::App.Controls.ParameterExtensions.GetDoubleValue(GridHeight) != global::App.Controls.ParameterExtensions.GetDoubleValue(set.GridHeight)) {
				retVal |= Options.Bit1;
			}

			if (GridAsTexture != set.GridAsTexture) {
				retVal |= Options.Bit1;
			}

			if (MainRodsSymmetry != set.MainRodsSymmetry) {
				retVal |= Options.Bit1;
			}

			if (FillRodsSymmetry != set.FillRodsSymmetry) {
				retVal |= Options.Bit1;
			}

			if (MeshSymbol != set.MeshSymbol) {
				retVal |= Options.Bit1;
			}

			if (MeshRotate90 != set.MeshRotate90) {
				retVal |= Options.Bit1;
			}

			return retVal;
		}

		public void ReadXml(XmlNode el)
		{
			// If the attribute lookup fails, this default text is what gets compared below.
			string versionValue = StringTable.LazyString53();
			
			try {
				// GetNamedItem returns null for a missing attribute, so .Value throws, and the
				// empty catch keeps the default.
				versionValue = el.Attributes.GetNamedItem(StringTable.LazyString140()).Value;
			} catch {
			}
			
			// Compared with the text of the version field, which is 0 here.
			if (versionValue != version.ToString()) {
				isModified = true;
			}

			// Children are read only when the version text is empty or equals the one accepted
			// value; any other version leaves every field as it was, though the modified flag may
			// already be set.
			if (versionValue != string.Empty && versionValue != StringTable.LazyString141()) {
				return;
			}
			
			// Unknown element names are skipped, a repeated name keeps its last value, and a
			// missing element leaves its field unchanged rather than reset.
			foreach (XmlNode node in el.ChildNodes) {
				string name = node.Name;
				if (name == StringTable.LazyString127()) {
					// Parsed with the invariant culture to match WriteXml; malformed text throws
					// FormatException out of ReadXml after earlier fields have already been
					// replaced.
					MainRodThickness = new TFlex.Model.Parameter(double.Parse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
				} else if (name == StringTable.LazyString520()) {
					FillRodThickness = new TFlex.Model.Parameter(double.Parse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
				} else if (name == StringTable.LazyString522()) {
					EdgeRodThickness = new TFlex.Model.Parameter(double.Parse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
				} else if (name == StringTable.LazyString523()) {
					MainRodDistance = new TFlex.Model.Parameter(double.Parse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
				} else if (name == StringTable.LazyString524()) {
					FillRodDistance = new TFlex.Model.Parameter(double.Parse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
				} else if (name == StringTable.LazyString132()) {
					GridHeight = new TFlex.Model.Parameter(double.Parse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
				} else if (name == StringTable.LazyString526()) {
					// Switch text is converted by FragmentParameters.TextToFlagMode.
					GridAsTexture = FragmentParameters.TextToFlagMode(node.InnerText);
				} else if (name == StringTable.LazyString519()) {
					MainRodsSymmetry = FragmentParameters.TextToFlagMode(node.InnerText);
				} else if (name == StringTable.LazyString521()) {
					FillRodsSymmetry = FragmentParameters.TextToFlagMode(node.InnerText);
				} else if (name == StringTable.LazyString525()) {
					MeshSymbol = FragmentParameters.TextToFlagMode(node.InnerText);
				} else if (name == StringTable.LazyString527()) {
					MeshRotate90 = FragmentParameters.TextToFlagMode(node.InnerText);
				}
			}
		}

		/// <summary>
		/// el must be a node inside a document, not the XmlDocument itself, whose OwnerDocument is
		/// null. The wrapper element's name is a fixed base plus tag; the default empty tag gives
		/// the bare base name.
		/// </summary>
		public void WriteXml(XmlNode el, string tag = "")
		{
			XmlNode variables = el.OwnerDocument.CreateElement(StringTable.LazyString453() + tag);
			XmlAttribute versionAttribute = el.OwnerDocument.CreateAttribute(StringTable.LazyString140());
			// The version attribute carries the version field, so ReadXml's comparison matches
			// what was written.
			versionAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
			variables.Attributes.Append(versionAttribute);

			XmlNode mainRodsThickness = el.OwnerDocument.CreateElement(StringTable.LazyString127());
			// Written with the invariant culture, so 38.1 becomes "38.1" whatever the user's
			// locale.
			mainRodsThickness.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(MainRodThickness).ToString(CultureInfo.InvariantCulture);
			variables.AppendChild(mainRodsThickness);

			XmlNode fillRodsThickness = el.OwnerDocument.CreateElement(StringTable.LazyString520());
			fillRodsThickness.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(FillRodThickness).ToString(CultureInfo.InvariantCulture);
			variables.AppendChild(fillRodsThickness);

			XmlNode edgeRodsThickness = el.OwnerDocument.CreateElement(StringTable.LazyString522());
			edgeRodsThickness.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(EdgeRodThickness).ToString(CultureInfo.InvariantCulture);
			variables.AppendChild(edgeRodsThickness);

			XmlNode mainRodsDistance = el.OwnerDocument.CreateElement(StringTable.LazyString523());
			mainRodsDistance.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(MainRodDistance).ToString(CultureInfo.InvariantCulture);
			variables.AppendChild(mainRodsDistance);

			XmlNode fillRodsDistance = el.OwnerDocument.CreateElement(StringTable.LazyString524());
			fillRodsDistance.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(FillRodDistance).ToString(CultureInfo.InvariantCulture);
			variables.AppendChild(fillRodsDistance);

			XmlNode gridHeight = el.OwnerDocument.CreateElement(StringTable.LazyString132());
			gridHeight.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(GridHeight).ToString(CultureInfo.InvariantCulture);
			variables.AppendChild(gridHeight);

			XmlNode gridAsTexture = el.OwnerDocument.CreateElement(StringTable.LazyString526());
			// Switches are written with the enum's ToString.
			gridAsTexture.InnerText = GridAsTexture.ToString();
			variables.AppendChild(gridAsTexture);

			XmlNode mainRodsSymmetry = el.OwnerDocument.CreateElement(StringTable.LazyString519());
			mainRodsSymmetry.InnerText = MainRodsSymmetry.ToString();
			variables.AppendChild(mainRodsSymmetry);

			XmlNode fillRodsSymmetry = el.OwnerDocument.CreateElement(StringTable.LazyString521());
			fillRodsSymmetry.InnerText = FillRodsSymmetry.ToString();
			variables.AppendChild(fillRodsSymmetry);

			XmlNode symbol = el.OwnerDocument.CreateElement(StringTable.LazyString525());
			symbol.InnerText = MeshSymbol.ToString();
			variables.AppendChild(symbol);

			XmlNode rotate90 = el.OwnerDocument.CreateElement(StringTable.LazyString527());
			rotate90.InnerText = MeshRotate90.ToString();
			variables.AppendChild(rotate90);

			// The wrapper is appended only after all eleven children are built, so el never holds
			// a partial set.
			el.AppendChild(variables);
		}

		// The letter names the version-1 payload reads these under (it assigns each to the value of its own name).
		public TFlex.Model.Parameter BVj => MainRodThickness;

		/// <summary>
		/// Each of these getters returns whatever object the field holds at the time of the call,
		/// so a later replacement of the field shows through.
		/// </summary>
		public TFlex.Model.Parameter BVK => FillRodThickness;

		public TFlex.Model.Parameter BVk => EdgeRodThickness;

		public TFlex.Model.Parameter BVL => MainRodDistance;

		public TFlex.Model.Parameter BVl => FillRodDistance;

		public TFlex.Model.Parameter BVM => GridHeight;

		public Polarity BVm => GridAsTexture;

		public Polarity BVN => MainRodsSymmetry;

		public Polarity BVn => FillRodsSymmetry;

		public Polarity BVO => MeshSymbol;

		public Polarity BVo => MeshRotate90;

		// 009's names (its grating page's StepsConfig): the five switches in the order they are declared.
		public Polarity CalculationTypes { get => GridAsTexture; set => GridAsTexture = value; }

		/// <summary>
		/// Both get and set go straight to the switch field, so a value written under either name
		/// is read back under both.
		/// </summary>
		public Polarity CalculationParamsWidth { get => MainRodsSymmetry; set => MainRodsSymmetry = value; }

		public Polarity CalculationParamsWall { get => FillRodsSymmetry; set => FillRodsSymmetry = value; }

		public Polarity CalculationParamsWidthW { get => MeshSymbol; set => MeshSymbol = value; }

		public Polarity CalculationParamsWallW { get => MeshRotate90; set => MeshRotate90 = value; }
	}
}
