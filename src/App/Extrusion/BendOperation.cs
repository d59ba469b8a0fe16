/*
 * Sweeps a section profile along the first contour body of a 3D path and keeps one named-property
 * set per path edge: origin and axis points, length, arc radius and angle, miter, twist and
 * extension values. Generate builds one fragment per edge on a point-defined LCS whose nodes and
 * attributes are bound to those property names, so each regeneration moves the fragments. That
 * regeneration runs MakeGeometry, which calls BuildFrames, ValidateGeometry, ApplyGeometry and
 * UpdateTrimProperties in that order. An LcsStore keeps one entry per fragment with its join mode
 * and trim results; neighbouring segments are trimmed against each other only while the reversed
 * flag is set. Write and Read persist the state in one fixed field order, and the two property
 * dictionaries answer GetRealProp and GetTextProp.
 */
using ProfileInfo = Status.SteelSection;
using GeneralInfo = Status.SectionDescription;
using ProfileKind = Status.StatusCode;
using MaterialSort = A.MaterialSort;
using BaseEdges = TFlex.Model.Model3D.Geometry.BodyEdges;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using A;
using a;
using b;
using B;
using c;
using C;
using D;
using E;
using e;
using f;
using G;
using I;
using i;
using j;
using J;
using App.Extrusion.Strings;

using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
	/// <summary>
	/// Uses Operation reference slots by fixed index: 1 holds the path, 3 the geometric direction
	/// reference, 4 the suppression variable and 5 the parameter variable. LoadReferences reads the
	/// same indices back.
	/// </summary>
	public class BendOperation : ProxyOperation, FragmentObject
	{
		/// <summary>
		/// Object id of the first fragment made by Generate; zero means no fragment, and
		/// GetFirstObject then returns null.
		/// </summary>
		private uint _firstElementId;
		/// <summary>
		/// Set by nearly every mutator and cleared only at the end of MakeGeometry; IsReallyChanged
		/// reports it.
		/// </summary>
		private bool _hasChanges;
		/// <summary>
		/// Suppression state held as a number because it may come from Variable.RealValue; only the
		/// exact value 1 counts as suppressed, both in GetSuppression and in the icon choice.
		/// </summary>
		private double _suppress;
		private double _angle;
		/// <summary>
		/// Cached value of _parameter; BuildFrames rotates the first frame about the first edge's
		/// tangent by its negation.
		/// </summary>
		private double _parameterValue;
		/// <summary>
		/// Path cached by LoadReferences from reference 1; it is null when that reference is
		/// missing or is not a Path3D.
		/// </summary>
		private Path3D contour;
		private BendData _profileData;
		/// <summary>
		/// Reference direction for the first frame: a model direction from reference 3, a direction
		/// set directly, or the base LCS Z axis as fallback.
		/// </summary>
		private BaseDirection _normal;
		/// <summary>
		/// Copy of a non-model direction. Write stores it as a zero vector when null, and Read
		/// turns an all-zero vector back into null.
		/// </summary>
		private Direction _alternativeLcs;
		private Parameter _parameter;
		private LcsStore _lcsStore;
		private bool rotatedChangeDirection;
		private Guid uniqueId = Guid.Empty;
		/// <summary>
		/// Two-dimensional profile outline. GetBounds uses it for the radius check, each
		/// EdgeSegment receives it, and it is persisted point by point.
		/// </summary>
		private List<PlanarOffset> _localPointsContur = new List<PlanarOffset>();
		/// <summary>
		/// Frames from the last BuildFrames run, one per edge; GetEntries hands out a copy.
		/// </summary>
		private List<EdgeFrame> _sketch = new List<EdgeFrame>();
		/// <summary>
		/// Named numeric values written as single "key separator value" strings by Write and parsed
		/// back by ReadRealPropDict.
		/// </summary>
		private readonly Dictionary<string, double> _realProp = new Dictionary<string, double>();
		private readonly Dictionary<string, string> _stringProp = new Dictionary<string, string>();
		/// <summary>
		/// Bindings collected by CollectBindings and attached to every per-edge LCS in
		/// BuildLcsList.
		/// </summary>
		private List<AttributeBinding> _bindings = new List<AttributeBinding>();
		/// <summary>
		/// Fragments, placement LCSs and nodes made by the last Generate call; Generate clears all
		/// three lists before refilling them.
		/// </summary>
		private List<Fragment3D> _calculatedElements = new List<Fragment3D>();
		private List<LCS> _listClosingElements = new List<LCS>();
		private List<Node3D> _listPlacementNodes = new List<Node3D>();
		/// <summary>
		/// Switched between 1002 and 1003 by ApplyGeometry according to the suppression state.
		/// </summary>
		private int _iconId = 1002;

		private LcsStore Store
		{
			get { return _lcsStore; }
			set { _lcsStore = value; }
		}

		/// <summary>
		/// Stays Guid.Empty until Generate assigns a new value on each successful run.
		/// </summary>
		public Guid GetGuid()
		{
			return uniqueId;
		}

		protected override int IconID
		{
			get { return _iconId; }
		}

		protected override string TypeName
		{
			get { return ChangeDescriptions.TypeName(); }
		}

		protected override int TypeID
		{
			get { return 1002; }
		}

		protected override int Version
		{
			get { return 1; }
		}

		/// <summary>
		/// Loads the references lazily, so the first call on an attached operation reads reference
		/// 1; without an Operation it stays null.
		/// </summary>
		public Path3D GetPath()
		{
			if (contour == null)
				LoadReferences();
			return contour;
		}

		public BendData GetData()
		{
			return _profileData;
		}

		internal void SetData(BendData data)
		{
			_profileData = data;
		}

		public BaseDirection GetDirection()
		{
			return _normal;
		}

		/// <summary>
		/// Null while the object has no Operation, which is also one of the conditions checked by
		/// CanGenerate.
		/// </summary>
		public Document GetDocument()
		{
			if (Operation == null)
				return null;
			return Operation.Document;
		}

		public Parameter GetParameter()
		{
			return _parameter;
		}

		/// <summary>
		/// A variable in reference 4 wins over the stored flag; with no Operation, or with no
		/// Variable in that slot, the flag is used, where only the value 1 means suppressed.
		/// </summary>
		public TFlex.Model.Model3D.Suppression GetSuppression()
		{
			if (Operation == null)
				return new TFlex.Model.Model3D.Suppression(_suppress == 1);

			ModelObject obj = Operation.GetReference(4);
			if (obj == null || !(obj is Variable))
				return new TFlex.Model.Model3D.Suppression(_suppress == 1);

			return new TFlex.Model.Model3D.Suppression(obj as Variable);
		}

		public string GetDisplayName()
		{
			if (Operation == null)
				return base.TypeName;
			return Operation.DisplayName;
		}

		public bool GetReversed()
		{
			return rotatedChangeDirection;
		}

		public void SetReversed(bool reversed)
		{
			rotatedChangeDirection = reversed;
		}

		public BendOperation()
		{
			SetReversed(false);
		}

		public BendOperation(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// With a variable and an attached Operation, only the reference is stored and _suppress
		/// keeps its old value until LoadReferences reads it. Without an Operation, the variable's
		/// current value is copied in. Without a variable, the reference is cleared and the flag is
		/// stored as 1 or 0.
		/// </summary>
		public void SetSuppression(TFlex.Model.Model3D.Suppression suppress)
		{
			if (suppress.Variable != null)
			{
				if (Operation != null)
				{
					Operation.SetReference(4, suppress.Variable);
				}
				else
				{
					_suppress = suppress.Variable.RealValue;
				}
			}
			else
			{
				if (Operation != null)
					Operation.SetReference(4, null);
				_suppress = suppress.Suppress ? 1 : 0;
			}

			// Generate binds each fragment's suppression expression to this property, so the value
			// written here reaches every fragment.
			SetRealProp(StringTable.Text7(), _suppress);

			_hasChanges = true;
		}

		/// <summary>
		/// Stores a clone made through ICloneable and rereads the outline points at
		/// ProfileOptions.Dimension(). When the profile has no description, the previous points are
		/// kept and an error diagnostic is added if an Operation is attached.
		/// </summary>
		public void SetDataCopy(BendData profileData)
		{
			_profileData = (BendData)((ICloneable)profileData).Clone();
			if (_profileData.GetDescription() != null)
			{
				_localPointsContur.Clear();
				foreach (PlanarOffset item in _profileData.GetDescription().GetPoints(ProfileOptions.Dimension()))
				{
					_localPointsContur.Add(new PlanarOffset(item.GetX(), item.GetY()));
				}
			}
			else if (Operation != null)
			{
				Operation.Document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error,
					Messages.ProfileNotFound(), Operation));
			}

			UpdateProfileProperties();
			if (Operation != null)
				Operation.MarkChanged();
			_hasChanges = true;
		}

		/// <summary>
		/// A model direction goes into geometric reference 3 and is picked up later by
		/// LoadReferences, so _normal is not changed here. Any other direction is copied into
		/// _normal and _alternativeLcs, and reference 3 is cleared so LoadReferences keeps the
		/// copy.
		/// </summary>
		public void SetDirection(BaseDirection direction)
		{
			if (Operation != null)
			{
				if (direction is ModelDirection)
				{
					Operation.SetGeomReference(3, direction as ModelDirection);
					_alternativeLcs = null;
					Operation.MarkChanged();
				}
				else
				{
					Direction someDirection = GetPlaneDirection(new Direction(direction));
					_normal = new Direction(direction);
					_alternativeLcs = someDirection;

					Operation.SetGeomReference(3, null);
					Operation.MarkChanged();
				}
			}
			else
			{
				Direction someDirection = GetPlaneDirection(new Direction(direction));
				_normal = new Direction(direction);
				_alternativeLcs = someDirection;
			}

			_hasChanges = true;
		}

		/// <summary>
		/// Returns a fresh Direction built from the given one.
		/// </summary>
		private Direction GetPlaneDirection(Direction value)
		{
			return new Direction((BaseDirection) value);
		}

		/// <summary>
		/// Does nothing without an Operation; the contour cache is refreshed only by the next
		/// LoadReferences call.
		/// </summary>
		public void SetPath(Path3D path)
		{
			if (Operation == null)
				return;

			Operation.SetReference(1, path);
			Operation.MarkChanged();

			_hasChanges = true;
		}

		/// <summary>
		/// Stores the integer as a real under the key StringTable.Text8() plus the index.
		/// ApplyGeometry reads it back per edge: zero applies the builder offset, any other value
		/// uses (0,0). For example, SetIntValue(2, 1) keeps edge 2 on its original line.
		/// </summary>
		public void SetIntValue(int key, int value)
		{
			SetRealProp(StringTable.Text8() + key.ToString(), (double) value);
		}

		/// <summary>
		/// Returns true only when reference 1 holds a Path3D. Any exception is logged and
		/// swallowed, and the method then returns false, though fields set before the exception
		/// keep their new values.
		/// </summary>
		private bool LoadReferences()
		{
			bool result = false;

			if (Operation != null)
			{
				try
				{
					ModelObject contur = Operation.GetReference(1);
					ModelObject referenceParameter = Operation.GetReference(5);
					var dir = Operation.GetGeomReference(3);
					ModelObject sup = Operation.GetReference(4);

					if (sup != null && sup is Variable)
					{
						_suppress = (sup as Variable).RealValue;
					}

					if (contur != null
					    && contur is Path3D)
					{
						// Reference 3 wins when it is a ModelDirection. Otherwise a _normal set
						// earlier is kept, and only a missing one falls back to the Z axis of the
						// document's base LCS.
						if (dir != null && dir is ModelDirection)
						{
							_normal = (dir as ModelDirection);
						}
						else if (_normal == null)
						{
							LCS planeLCS = DocumentScale.GetBaseLcs(Operation.Document);
							if (planeLCS != null)
								_normal = planeLCS.Geometry.DirectionZ;
						}
						contour = (contur as Path3D);
						result = true;
					}
					else
					{
						contour = null;
					}

					// A variable in reference 5 replaces the cached parameter and refreshes its
					// numeric value.
					if (referenceParameter != null && referenceParameter is Variable)
					{
						_parameter = (referenceParameter as Variable);
						_parameterValue = ParameterValues.GetValue(_parameter);
					}
					else
					{
						_parameter = _parameterValue;
					}
				}
				catch (Exception ex)
				{
					Log.Write(Log.Severity.Error, StringTable.Text9() + ex.Message);
				}
			}

			return result;
		}

		/// <summary>
		/// Field order, which Read must match exactly: normal XYZ (0,0,1 when there is no
		/// direction), alternative XYZ (0,0,0 when null), suppression, reversed flag, angle,
		/// parameter value, first element id, point count and X/Y pairs, real properties, string
		/// properties, and finally the LCS store.
		/// </summary>
		protected override void Write(Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			var normalDirectionX = (GetDirection() != null ? GetDirection().X : 0);
			var normalDirectionY = (GetDirection() != null ? GetDirection().Y : 0);
			var normalDirectionZ = (GetDirection() != null ? GetDirection().Z : 1);

			var alternativeNormalDirectionX = (_alternativeLcs != null ? _alternativeLcs.X : 0);
			var alternativeNormalDirectionY = (_alternativeLcs != null ? _alternativeLcs.Y : 0);
			var alternativeNormalDirectionZ = (_alternativeLcs != null ? _alternativeLcs.Z : 0);

			writer.Write(normalDirectionX);
			writer.Write(normalDirectionY);
			writer.Write(normalDirectionZ);
			writer.Write(alternativeNormalDirectionX);
			writer.Write(alternativeNormalDirectionY);
			writer.Write(alternativeNormalDirectionZ);
			writer.Write(_suppress);
			writer.Write(GetReversed());
			writer.Write(_angle);
			writer.Write(_parameterValue);
			writer.Write(_firstElementId);
			writer.Write(_localPointsContur.Count);
			foreach (PlanarOffset item in _localPointsContur)
			{
				writer.Write(item.GetX());
				writer.Write(item.GetY());
			}
			// Each property is written as one string, the key and the value joined by
			// StringTable.Text10(), with the value formatted by ToString; ReadRealPropDict parses
			// it back with Double.TryParse and drops entries that fail.
			writer.Write(_realProp.Count);
			foreach (KeyValuePair<string, double> kvp in _realProp)
				writer.Write(kvp.Key + StringTable.Text10() + kvp.Value.ToString());
			writer.Write(_stringProp.Count);
			foreach (var stringProp in _stringProp)
				writer.Write(stringProp.Key + StringTable.Text10() + stringProp.Value.ToString());

			// An empty store is created when needed, so the stream always ends with store data for
			// Read to consume.
			if (Store == null)
				Store = new LcsStore();

			Store.Write(stream);
		}

		/// <summary>
		/// The points are cleared before the version check. Any version other than 1 returns at
		/// once, so every other field keeps its current value.
		/// </summary>
		protected override void Read(Stream stream, int version)
		{
			BinaryReader reader = new BinaryReader(stream);

			_localPointsContur.Clear();

			if (version != 1)
				return;

			var normalDirectionX = reader.ReadDouble();
			var normalDirectionY = reader.ReadDouble();
			var normalDirectionZ = reader.ReadDouble();

			var alternativeNormalDirectionX = reader.ReadDouble();
			var alternativeNormalDirectionY = reader.ReadDouble();
			var alternativeNormalDirectionZ = reader.ReadDouble();

			_normal = new Direction(normalDirectionX, normalDirectionY, normalDirectionZ);
			// Mirrors Write, where a null alternative direction was stored as the zero vector.
			_alternativeLcs = ((alternativeNormalDirectionX == 0) && (alternativeNormalDirectionY == 0) && (alternativeNormalDirectionZ == 0))
				? null
				: new Direction(alternativeNormalDirectionX, alternativeNormalDirectionY, alternativeNormalDirectionZ);

			_suppress = reader.ReadDouble();
			SetReversed(reader.ReadBoolean());
			_angle = reader.ReadDouble();
			_parameterValue = reader.ReadDouble();
			_firstElementId = reader.ReadUInt32();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				_localPointsContur.Add(new PlanarOffset(reader.ReadDouble(), reader.ReadDouble()));
			}

			// The property dictionaries are always read so the store follows them in the stream;
			// the profile rebuilt from them is read only when an Operation is attached.
			ReadRealPropDict(stream, version);
			ReadStringPropDict(stream, version);
			if (Operation != null)
			{
				ReadCustomProperty();
			}

			// Read consumes the store section even without an Operation, so the stream position
			// stays consistent for the caller.
			if (Store == null)
				Store = new LcsStore();

			Store.Read(stream);

			// Reference loading needs an attached Operation, so a detached object ends with only
			// the fields read above.
			if (Operation == null)
				return;

			LoadReferences();
		}

		/// <summary>
		/// Rebuilds the profile from the properties UpdateProfileProperties stored. A missing
		/// string gives null, a missing number gives 0, and a missing or unparseable guid leaves
		/// Guid.Empty, because TryParse sets its output to Empty on failure.
		/// </summary>
		private void ReadCustomProperty()
		{
			string profileNameProp = GetStrProp(AttributeCodes.ProfileName);
			string description = GetStrProp(AttributeCodes.ProfileDescription);
			string source = GetStrProp(AttributeCodes.ProfileSource);
			string standart = GetStrProp(AttributeCodes.ProfileStandard);
			string dataName = GetStrProp(AttributeCodes.DataName);
			int typeId = (int)GetRealValue(AttributeCodes.ProfileTypeId);
			Guid guid = Guid.Empty;
			string guidProfile = GetStrProp(AttributeCodes.ProfileGuid);
			if (!string.IsNullOrEmpty(guidProfile))
			{
				Guid.TryParse(guidProfile, out guid);
			}

			double id = GetRealValue(AttributeCodes.ProfileId);
			double boundingLength = GetRealValue(AttributeCodes.BoundingLength);
			double boundingWidth = GetRealValue(AttributeCodes.BoundingWidth);
			double boundingHeight = GetRealValue(AttributeCodes.BoundingHeight);
			double perimeter = GetRealValue(AttributeCodes.Perimeter);
			double maxWall = GetRealValue(AttributeCodes.MaxWall);
			double unitMass = GetRealValue(AttributeCodes.UnitMass);
			double hanging = GetRealValue(AttributeCodes.Hanging);
			double square = GetRealValue(AttributeCodes.Square);
			double wallThickness = GetRealValue(AttributeCodes.WallThickness);
			string filePath = GetStrProp(AttributeCodes.FilePath);

			// Id and type id are truncated to int; a property holding 12.7 yields id 12.
			ProfileInfo desc = new ProfileInfo((int)id, guid, filePath)
			{
				Description = new GeneralInfo(profileNameProp, description, standart, (ProfileKind)typeId),
				Dimensions = new DimensionInfo(boundingLength, boundingWidth, hanging, square, perimeter, maxWall, unitMass, boundingHeight, wallThickness)
			};

			_profileData = new ProfileBendData(desc, source, (string)null, dataName);
		}

		/// <summary>
		/// Same lookup as GetRealProp: a missing key reads as 0, so absent and zero cannot be told
		/// apart.
		/// </summary>
		private double GetRealValue(string key)
		{
			double value;
			if (!_realProp.TryGetValue(key, out value))
			{
				return 0;
			}

			return value;
		}

		/// <summary>
		/// Returns null for a missing key, whereas GetTextProp returns StringTable.Text0() instead.
		/// </summary>
		private string GetStrProp(string key)
		{
			string value;
			if (!_stringProp.TryGetValue(key, out value))
			{
				return null;
			}

			return value;
		}

		protected override bool Edit(View view)
		{
			return base.Edit(view);
		}

		/// <summary>
		/// Collects the objects named by attributes whose name starts with
		/// FragmentKeys.LinkedIdPrefix. Values that do not parse as an ObjectId, or that name no
		/// object in the document, are skipped. The method reads Operation without a null check.
		/// </summary>
		protected override IEnumerable<ModelObject> GetMarkObjects()
		{
			var modelObjects = new List<ModelObject>();
			foreach (ModelAttribute modelAttribute in Operation.GetAttributes())
			{
				if (modelAttribute.Name.StartsWith(FragmentKeys.LinkedIdPrefix))
				{
					var id = modelAttribute.Value.ToString();
					ObjectId objectId = default(ObjectId);
					if (ObjectId.TryParse(id, out objectId))
					{
						ModelObject footing = Operation.Document.GetObjectById(objectId);
						if (footing != null)
							modelObjects.Add(footing);
					}
				}
			}

			return modelObjects;
		}

		protected override PropertyChange EditProperties()
		{
			return default(PropertyChange);
		}

		/// <summary>
		/// Replaces the string dictionary. Each record is split by the regex pattern
		/// StringTable.Text11(), and only records that split into exactly two parts are kept. A key
		/// that appears twice makes Dictionary.Add throw.
		/// </summary>
		private void ReadStringPropDict(Stream stream, int version)
		{
			_stringProp.Clear();

			BinaryReader reader = new BinaryReader(stream);

			int countStrProp = reader.ReadInt32();
			// A zero or negative count leaves the dictionary empty and reads nothing further.
			if (countStrProp <= 0)
				return;

			for (int i = 0; i < countStrProp; i++)
			{
				var strProps = Regex.Split(reader.ReadString(), StringTable.Text11());
				if (strProps.Length == 2)
					_stringProp.Add(strProps[0], strProps[1]);
			}
		}

		/// <summary>
		/// Uses the same record format as the string dictionary. A two-part record whose value does
		/// not parse as a double is dropped rather than stored.
		/// </summary>
		private void ReadRealPropDict(Stream stream, int version)
		{
			_realProp.Clear();

			BinaryReader reader = new BinaryReader(stream);

			int countRealProp = reader.ReadInt32();
			if (countRealProp <= 0)
				return;

			for (int i = 0; i < countRealProp; i++)
			{
				var realProps = Regex.Split(reader.ReadString(), StringTable.Text11());
				if (realProps.Length == 2)
				{
					double meaningdReal = -1;
					if (Double.TryParse(realProps[1], out meaningdReal))
						_realProp.Add(realProps[0], meaningdReal);
				}
			}
		}

		/// <summary>
		/// Removes every button from the popup toolbar set for this object.
		/// </summary>
		protected override void AdjustPopupToolBarButtonSet(View view, PopupToolBarButtonSet popupToolBarButtonSet)
		{
			popupToolBarButtonSet.RemoveAll();
		}

		/// <summary>
		/// The path, parameter, profile data, bindings list and LCS store are assigned by
		/// reference, so the clone and the original work on the same list and store. The
		/// alternative direction and each outline point are copied into new objects.
		/// </summary>
		protected override ProxyObject Clone(IntPtr parent)
		{
			BendOperation clone = base.Clone(parent) as BendOperation;
			clone.contour = contour;
			clone._parameter = _parameter;
			clone._angle = _angle;
			clone._parameterValue = _parameterValue;
			clone._profileData = _profileData;
			clone._bindings = _bindings;
			clone.SetReversed(GetReversed());
			clone.Store = Store;
			clone._firstElementId = _firstElementId;

			if (_alternativeLcs != null)
			{
				clone._alternativeLcs = new Direction((BaseDirection)_alternativeLcs);
			}

			_localPointsContur.ForEach(point => clone._localPointsContur.Add(new PlanarOffset(point)));
			return clone;
		}

		protected virtual bool AllowsEdit()
		{
			return true;
		}

		/// <summary>
		/// Exposes every stored key: real values as Real and string values as Text, each with
		/// StringTable.Text0() as the second argument.
		/// </summary>
		protected override void GetPropList(PropertyArray propList)
		{
			foreach (KeyValuePair<string, double> kvp in _realProp)
			{
				propList.Add(kvp.Key, StringTable.Text0(), PropertyArray.Type.Real);
			}

			foreach (KeyValuePair<string, string> kvp in _stringProp)
			{
				propList.Add(kvp.Key, StringTable.Text0(), PropertyArray.Type.Text);
			}
		}

		protected override bool OnDelete()
		{
			return base.OnDelete();
		}

		/// <summary>
		/// Geometry is applied even when validation fails; the validation result only becomes the
		/// return value. _sketch is replaced with this run's frames and _hasChanges is cleared
		/// last.
		/// </summary>
		protected override bool MakeGeometry()
		{
			LoadReferences();

			Tuple<EdgeFrame, double>[] lcss = BuildFrames();
			var result = ValidateGeometry(lcss);
			ApplyGeometry(lcss);
			UpdateTrimProperties();

			_sketch.Clear();
			_hasChanges = false;

			foreach (var item in lcss)
			{
				_sketch.Add(item.Item1);
			}
			return result;
		}

		/// <summary>
		/// Walks the edges of the path's first body and indexes lcss by edge position, so it relies
		/// on BuildFrames having produced one frame per edge in the same order. It writes each
		/// edge's placement properties and, when the Store exists, trims neighbouring segments
		/// according to their entries' join modes.
		/// </summary>
		protected void ApplyGeometry(Tuple<EdgeFrame, double>[] lcss)
		{
			UpdateProfileProperties();
			SetRealProp(StringTable.Text7(), _suppress);
			// Only the exact value 1 selects icon 1003; 0.5 or 2 keep icon 1002.
			_iconId = _suppress != 1 ? 1002 : 1003;

			if (GetPath() != null)
			{
				UnitConverter unitConverter = new UnitConverter(GetDocument());
				int i = 0;
				Curve exCurve = null;
				BaseInterval exInterval = null;
				EdgeSegment prevSegment = null;

				// Closure is taken from the first body only, just as the edges are.
				bool isClose = ((ModelBodies)GetPath().Geometry.Contour)[0].IsClosedIfWire;
				EdgeSegment firstSegment = null;
				Point3D rotatedPoint = null;
				foreach (ModelEdge item in ((ModelBodies)GetPath().Geometry.Contour)[0].Edges)
				{
					// Per-edge flag stored by SetIntValue; a missing key reads as 0, so the offset
					// is applied by default.
					int isHealAngle = (int)GetRealValue(StringTable.Text8() + i.ToString());

					// Line edge: the stored length is in property units, for example an edge of
					// length 500 with Scale 1000 stores 0.5.
					if (!(item.Geometry.Curve is BaseCircleCurve))
					{
						var lcs = lcss[i];
						string lengthName = StringTable.Text12() + i.ToString();
						double lineLength = item.Vertices[0].Point.Distance(item.Vertices[1].Point);
						double d1 = lineLength / unitConverter.Scale;
						SetRealProp(lengthName, d1);
						Point3D start = new Point3D(lcs.Item1.GetOrigin());
						TFlex.Drawing.Point negativeEnd = new TFlex.Drawing.Point(0, 0);
						// The builder offset is in property units and is scaled up here to
						// document units before shifting the frame origin.
						if (isHealAngle == 0)
							negativeEnd = GetData().GetBuilder().GetOffset();
						negativeEnd = new TFlex.Drawing.Point(negativeEnd.X * unitConverter.Scale,
							negativeEnd.Y * unitConverter.Scale);

						// The origin is shifted back along the frame's X and Y axes; an offset of
						// (10,5) at Scale 1 moves it 10 along negative X and 5 along negative Y.
						Point3D center = start
											- lcs.Item1.GetAxisX() * negativeEnd.X
											- lcs.Item1.GetAxisY() * negativeEnd.Y;
						// p0 and p1 lie one unit along Z and X from the shifted origin.
						// BuildLcsList binds origin, first and second nodes to the Text13–15,
						// Text16–18 and Text19–21 properties written below.
						Point3D p0 = center + lcs.Item1.GetAxisZ();
						Point3D p1 = center + lcs.Item1.GetAxisX();
						// The sweep line runs along the frame's Z axis through the shifted origin;
						// the interval is reversed when the edge runs against its curve.
						exCurve = new LineCurve(new Axis(center, lcs.Item1.GetAxisZ()));
						exInterval = new BaseInterval(0, lineLength);
						if (!item.Sense)
						{
							exInterval = new BaseInterval(lineLength, 0);
						}
						// Kept in document units before the three points are scaled down into
						// property units.
						rotatedPoint = new Point3D(center);

						center.X /= unitConverter.Scale;
						center.Y /= unitConverter.Scale;
						center.Z /= unitConverter.Scale;

						p0.X /= unitConverter.Scale;
						p0.Y /= unitConverter.Scale;
						p0.Z /= unitConverter.Scale;

						p1.X /= unitConverter.Scale;
						p1.Y /= unitConverter.Scale;
						p1.Z /= unitConverter.Scale;

						SetRealProp(StringTable.Text13() + i.ToString(), center.X);
						SetRealProp(StringTable.Text14() + i.ToString(), center.Y);
						SetRealProp(StringTable.Text15() + i.ToString(), center.Z);

						SetRealProp(StringTable.Text16() + i.ToString(), p0.X);
						SetRealProp(StringTable.Text17() + i.ToString(), p0.Y);
						SetRealProp(StringTable.Text18() + i.ToString(), p0.Z);

						SetRealProp(StringTable.Text19() + i.ToString(), p1.X);
						SetRealProp(StringTable.Text20() + i.ToString(), p1.Y);
						SetRealProp(StringTable.Text21() + i.ToString(), p1.Z);
					}
					else
					{
						ModelPoint3D startPoint = (item.Vertices[0] as ModelVertex).Geometry.Point;
						ModelPoint3D endPoint = (item.Vertices[1] as ModelVertex).Geometry.Point;
						ModelPoint3D middlePoint = item.Geometry.MiddlePoint;

						if (startPoint != null
						    && endPoint != null
						    && middlePoint != null)
						{
							BaseCircleCurve baseCircle = item.Curve as BaseCircleCurve;
							CircleCurve curves = new CircleCurve(baseCircle.Radius,
								new Point3D(baseCircle.Center),
								new Direction(baseCircle.Normal),
								new Direction(baseCircle.SemiAxis));
							if (curves != null)
							{
								var lcs = lcss[i];
								double arcRadius = curves.Radius / unitConverter.Scale;

								// Folds the angle into [0,360): -270 becomes 90. GetArcAngle
								// subtracts two values each raised to zero or above, so a single
								// +360 covers the negative case.
								double angle180 = GetArcAngle(curves, startPoint, endPoint);

								if (angle180 < 0)
								{
									angle180 = 360 + angle180;
								}
								while (angle180 >= 360)
								{
									angle180 -= 360;
								}

								// The rotation property is always written as zero here;
								// UpdateTrimProperties may overwrite it for reversed operations.
								int gedriht = 0;
								double angle = lcss[i].Item2;

								string arcRadiusP = StringTable.Text22() + i.ToString();
								string endAngleP = StringTable.Text23() + i.ToString();
								string rotationP = StringTable.Text24() + i.ToString();
								string angleP = StringTable.Text25() + i.ToString();

								Point3D tmpPointS = new Point3D(startPoint);
								// Unit radial direction from the centre through the start point;
								// tmpPointEA is the start point moved one unit outward, in
								// property units.
								Direction dr = (startPoint - curves.Center).NormalizedVector();

								tmpPointS.X = startPoint.X / unitConverter.Scale;
								tmpPointS.Y = startPoint.Y / unitConverter.Scale;
								tmpPointS.Z = startPoint.Z / unitConverter.Scale;

								Point3D tmpPointEA = new Point3D(0, 0, 0);
								tmpPointEA.X = (startPoint.X + dr.X) / unitConverter.Scale;
								tmpPointEA.Y = (startPoint.Y + dr.Y) / unitConverter.Scale;
								tmpPointEA.Z = (startPoint.Z + dr.Z) / unitConverter.Scale;

								// startPointD is the start point plus the tangent at the interval
								// start, both reduced to property units.
								Direction start = new Direction(item.Curve.Tangent(item.Interval.Start));
								Point3D startPointD = new Point3D(0, 0, 0);
								startPointD.X = tmpPointS.X + start.X / unitConverter.Scale;
								startPointD.Y = tmpPointS.Y + start.Y / unitConverter.Scale;
								startPointD.Z = tmpPointS.Z + start.Z / unitConverter.Scale;

								string abscissaParameterCenterName = StringTable.Text13() + i.ToString();
								string ordinateParameterCenterName = StringTable.Text14() + i.ToString();
								string parameterApplicateCenterName = StringTable.Text15() + i.ToString();

								string abscissaParameterWidthStartName = StringTable.Text16() + i.ToString();
								string ordinateParameterWidthStartName = StringTable.Text17() + i.ToString();
								string parameterApplicateWidthStartName = StringTable.Text18() + i.ToString();

								string abscissaParameterWidthEndName = StringTable.Text19() + i.ToString();
								string ordinateParameterWidthEndName = StringTable.Text20() + i.ToString();
								string parameterApplicateWidthEndName = StringTable.Text21() + i.ToString();

								TFlex.Drawing.Point currPoint = new TFlex.Drawing.Point(0, 0);
								if (isHealAngle == 0)
								{
									currPoint = GetData().GetBuilder().GetOffset();
								}

								// The offset is rotated by the negative frame angle and turned
								// into a 3D shift, sd = X*(-y) + Y*x. All three arc points move by
								// -sd, and the radius shrinks by the rotated x: radius 100 with a
								// rotated offset of (4,2) gives 96.
								PlanarOffset p = new PlanarOffset(currPoint.X, currPoint.Y);
								p = p.Rotate(new PlanarOffset(0, 0), -AngleConverter.ToRadians(lcss[i].Item2));

								Direction sd = lcs.Item1.GetAxisX() * -p.GetY() + lcs.Item1.GetAxisY() * p.GetX();

								Point3D extraPoint = tmpPointS - sd;
								Point3D extraPointEnd = startPointD - sd;
								Point3D extraPointEA = tmpPointEA - sd;

								double newRadius = arcRadius - p.GetX();
								// Back in document units; the common frame below is placed at this
								// point.
								rotatedPoint = new Point3D(extraPoint) * unitConverter.Scale;
								SetRealProp(arcRadiusP, newRadius);
								SetRealProp(endAngleP, angle180);
								SetRealProp(rotationP, (double) gedriht);
								SetRealProp(angleP, angle);
								SetRealProp(abscissaParameterCenterName, extraPoint.X);
								SetRealProp(ordinateParameterCenterName, extraPoint.Y);
								SetRealProp(parameterApplicateCenterName, extraPoint.Z);

								SetRealProp(abscissaParameterWidthStartName, extraPointEnd.X);
								SetRealProp(ordinateParameterWidthStartName, extraPointEnd.Y);
								SetRealProp(parameterApplicateWidthStartName, extraPointEnd.Z);

								SetRealProp(abscissaParameterWidthEndName, extraPointEA.X);
								SetRealProp(ordinateParameterWidthEndName, extraPointEA.Y);
								SetRealProp(parameterApplicateWidthEndName, extraPointEA.Z);

								// Rebuilds the circle from the shifted start point, its tangent,
								// the original normal, the outward direction and the reduced
								// radius, and takes the centre from that circle.
								CircleCurveWrapper wrapper = new CircleCurveWrapper(extraPoint * unitConverter.Scale,
									Vectors.Normalize(extraPointEnd - extraPoint),
									baseCircle.Normal,
									Vectors.Normalize(extraPointEA - extraPoint),
									newRadius * unitConverter.Scale);

								exCurve = new CircleCurve(newRadius * unitConverter.Scale, new Point3D(wrapper.GetCenter()),
									new Direction(baseCircle.Normal), new Direction(baseCircle.SemiAxis));

								// The edge's own interval is used, swapped when the edge runs
								// against its curve.
								exInterval = item.Interval;
								if (!item.Sense)
									exInterval = new BaseInterval(item.Interval.End, item.Interval.Start);
							}
						}
					}

					// The frame copy takes rotatedPoint as its origin; if this edge set none, the
					// previous edge's point (null on the first) is used.
					int prevI = i - 1;
					EdgeFrame CE = new EdgeFrame(lcss[i].Item1);
					CE.SetOrigin(rotatedPoint);

					// Arc frames get 90 minus the BuildFrames angle; an angle of 30 gives 60.
					if (exCurve is BaseCircleCurve)
					{
						double zz = 90 - lcss[i].Item2;
						CE.SetAngle(zz);
					}

					EdgeSegment Ssw = new EdgeSegment((ModelObject)null, _localPointsContur, exCurve, exInterval, CE, (BasePoint3D)null);
					// Joins need a curve, an interval and a store; the segment still becomes
					// prevSegment when these are missing.
					if (exCurve != null
						&& exInterval != null
						&& Store != null)
					{
						if (isClose && i == 0)
						{
							firstSegment = Ssw;
						}
						// With prevI = i - 1 below the edge count, this holds exactly from the
						// second edge onward.
						if (((ModelBodies)GetPath().Geometry.Contour)[0].Edges.Length > prevI && prevI >= 0)
						{
							Ssw.SetDelta(0);
							// Entries come from Generate, one per fragment in edge order, so entry
							// i belongs to edge i and entry i-1 to the edge before it.
							LcsEntry currCeD = Store.GetEntry(i);
							LcsEntry prevCeD = Store.GetEntry(i - 1);

							if (prevSegment != null && currCeD != null)
							{
								SegmentIntersection intersectionCurve = ArcSolver.Intersect(Ssw, prevSegment);

								// The join mode picks the trimming planes: Miter uses the bisector
								// for both segments, Butt the two inner planes, Lap the two outer
								// planes. Any other mode leaves the pair untrimmed.
								if (currCeD.GetJoinType() == JoinMode.Miter)
								{
									SetBorderSnap(intersectionCurve.GetBisector(), intersectionCurve.GetBisector(), Ssw, prevSegment,
										intersectionCurve, currCeD, prevCeD);
								}
								else if (currCeD.GetJoinType() == JoinMode.Butt)
								{
									SetBorderSnap(intersectionCurve.GetFirstInner(), intersectionCurve.GetSecondInner(), Ssw, prevSegment,
										intersectionCurve, currCeD, prevCeD);
								}
								else if (currCeD.GetJoinType() == JoinMode.Lap)
								{
									SetBorderSnap(intersectionCurve.GetFirstOuter(), intersectionCurve.GetSecondOuter(), Ssw, prevSegment,
										intersectionCurve, currCeD, prevCeD);
								}
							}
						}
					}

					prevSegment = Ssw;
					i++;
				}

				// a closed profile also joins the last segment with the first one
				if (isClose && firstSegment != null && prevSegment != null)
				{
					// Entry 0 supplies the join mode, and the entry of the last edge stands in as
					// the previous one.
					EdgeSegment firstspCGE = firstSegment;
					LcsEntry firstCeD = Store.GetEntry(0);
					LcsEntry prevCeD = Store.GetEntry(
						((ModelBodies)GetPath().Geometry.Contour)[0].Edges.Length - 1);

					if (firstspCGE != null && prevSegment != null && firstCeD != null)
					{
						SegmentIntersection intersectionCurve = ArcSolver.Intersect(firstspCGE, prevSegment);

						if (firstCeD.GetJoinType() == JoinMode.Miter)
						{
							SetBorderSnap(intersectionCurve.GetBisector(), intersectionCurve.GetBisector(), firstspCGE, prevSegment,
								intersectionCurve, firstCeD, prevCeD);
						}
						else if (firstCeD.GetJoinType() == JoinMode.Butt)
						{
							SetBorderSnap(intersectionCurve.GetFirstInner(), intersectionCurve.GetSecondInner(), firstspCGE, prevSegment,
								intersectionCurve, firstCeD, prevCeD);
						}
						else if (firstCeD.GetJoinType() == JoinMode.Lap)
						{
							SetBorderSnap(intersectionCurve.GetFirstOuter(), intersectionCurve.GetSecondOuter(), firstspCGE, prevSegment,
								intersectionCurve, firstCeD, prevCeD);
						}
					}
				}
			}

			_hasChanges = true;
		}

		/// <summary>
		/// Trims both segments only while the reversed flag is set; otherwise it just marks a
		/// change. On success it copies the trimmed and original interval and curve into the
		/// current entry, together with the miter and twist of the trimmed end. The previous entry
		/// gets its trim data even when its own trim failed, but its angles only on success. Any
		/// exception becomes warning StringTable.Text26().
		/// </summary>
		private void SetBorderSnap(BasePlane currentPlane, BasePlane prevPlane,
			EdgeSegment spCGE, EdgeSegment exSegment, SegmentIntersection intersectionCurve,
			LcsEntry currCeD, LcsEntry prevCeD)
		{
			if (GetReversed())
			{
				try
				{
					ArcResult currentResult = spCGE.Trim(currentPlane, 0);
					ArcResult prevResult = exSegment.Trim(prevPlane, 0);

					if (currentResult != ArcResult.Failed && currentResult != ArcResult.Outside)
					{
						currCeD.SetTrimmed(spCGE.GetTrimmedInterval());
						currCeD.SetTrimmed(spCGE.GetTrimmedCurve());
						currCeD.SetOriginal(spCGE.GetOriginalInterval());
						currCeD.SetOriginal(spCGE.GetOriginalCurve());

						if (spCGE.GetCurve() is BaseLineCurve)
						{
							switch (currentResult)
							{
								case ArcResult.AtStart:
									currCeD.GetAngles().SetStartMiter(spCGE.GetAngles().GetStartMiter());
									currCeD.GetAngles().SetStartTwist(spCGE.GetAngles().GetStartTwist());
									break;
								case ArcResult.AtEnd:
									currCeD.GetAngles().SetEndMiter(spCGE.GetAngles().GetEndMiter());
									currCeD.GetAngles().SetEndTwist(spCGE.GetAngles().GetEndTwist());
									break;
							}
						}
						else if (spCGE.GetCurve() is BaseCircleCurve)
						{
							switch (currentResult)
							{
								case ArcResult.AtStart:
									currCeD.GetAngles().SetEndMiter(spCGE.GetAngles().GetEndMiter());
									currCeD.GetAngles().SetEndTwist(spCGE.GetAngles().GetEndTwist());
									break;
								case ArcResult.AtEnd:
									currCeD.GetAngles().SetStartMiter(spCGE.GetAngles().GetStartMiter());
									currCeD.GetAngles().SetStartTwist(spCGE.GetAngles().GetStartTwist());
									break;
							}
						}
					}

					if (prevCeD != null)
					{
						prevCeD.SetTrimmed(exSegment.GetTrimmedInterval());
						prevCeD.SetTrimmed(exSegment.GetTrimmedCurve());
						prevCeD.SetOriginal(exSegment.GetOriginalInterval());
						prevCeD.SetOriginal(exSegment.GetOriginalCurve());

						if (prevResult != ArcResult.Failed && prevResult != ArcResult.Outside)
						{
							if (exSegment.GetCurve() is BaseLineCurve)
							{
								switch (prevResult)
								{
									case ArcResult.AtStart:
										prevCeD.GetAngles().SetStartMiter(exSegment.GetAngles().GetStartMiter());
										prevCeD.GetAngles().SetStartTwist(exSegment.GetAngles().GetStartTwist());
										break;
									case ArcResult.AtEnd:
										prevCeD.GetAngles().SetEndMiter(exSegment.GetAngles().GetEndMiter());
										prevCeD.GetAngles().SetEndTwist(exSegment.GetAngles().GetEndTwist());
										break;
								}
							}
							else if (exSegment.GetCurve() is BaseCircleCurve)
							{
								switch (prevResult)
								{
									case ArcResult.AtStart:
										prevCeD.GetAngles().SetEndMiter(exSegment.GetAngles().GetEndMiter());
										prevCeD.GetAngles().SetEndTwist(exSegment.GetAngles().GetEndTwist());
										break;
									case ArcResult.AtEnd:
										prevCeD.GetAngles().SetStartMiter(exSegment.GetAngles().GetStartMiter());
										prevCeD.GetAngles().SetStartTwist(exSegment.GetAngles().GetStartTwist());
										break;
								}
							}
						}
					}
				}
				catch (Exception)
				{
					AddDiagnosticsMessage(new DiagnosticsMessage(DiagnosticsMessageType.Warning, StringTable.Text26(), Operation));
				}
			}

			_hasChanges = true;
		}

		/// <summary>
		/// Writes each Store entry's miter, twist and extension properties. Reversed operations
		/// take the angles from the entry (zeros when none) and derive the extensions from the
		/// trims; all others zero them. Needs an attached Operation for the unit converter.
		/// </summary>
		private void UpdateTrimProperties()
		{
			if (Store != null)
			{
				UnitConverter unitConverter = new UnitConverter(Operation.Document);
				foreach (LcsEntry entry in Store.GetEntries())
				{
					string startMiterName = StringTable.Text27() + entry.GetIndex().ToString();
					string startTwistName = StringTable.Text28() + entry.GetIndex().ToString();
					string endMiterName = StringTable.Text29() + entry.GetIndex().ToString();
					string endTwistName = StringTable.Codes() + entry.GetIndex().ToString();

					if (GetReversed())
					{
						BaseInterval trimmedInterval = entry.GetTrimmedInterval();
						CircleCurveHelper trimmedCurve = entry.GetTrimmedCurve();
						CircleCurveHelper originalCurve = entry.GetOriginalCurve();
						BaseInterval originalInterval = entry.GetOriginalInterval();

						if (entry.GetAngles() != null)
						{
							SetRealProp(startMiterName, entry.GetAngles().GetStartMiter());
							SetRealProp(startTwistName, entry.GetAngles().GetStartTwist());
							SetRealProp(endMiterName, entry.GetAngles().GetEndMiter());
							SetRealProp(endTwistName, entry.GetAngles().GetEndTwist());
						}
						else
						{
							SetRealProp(startMiterName, 0);
							SetRealProp(startTwistName, 0);
							SetRealProp(endMiterName, 0);
							SetRealProp(endTwistName, 0);
						}

						// Extensions are measured on the original curve: with original interval
						// [0,100] and trimmed ends at parameters -3 and 104, start is 3 and end is
						// 4, then divided by Scale for lines.
						if (trimmedInterval != null && trimmedCurve != null && originalInterval != null && originalCurve != null)
						{
							Point3D trimmedStart = trimmedCurve.Evaluate(trimmedInterval.Start);
							Point3D trimmedEnd = trimmedCurve.Evaluate(trimmedInterval.End);
							double startParameter = originalCurve.GetParameter(trimmedStart);
							double endParameter = originalCurve.GetParameter(trimmedEnd);
							double startExtension = originalInterval.Start - startParameter;
							double endExtension = endParameter - originalInterval.End;

							if (trimmedCurve.GetKind() == HelperCurveKind.Line)
							{
								startExtension /= unitConverter.Scale;
								endExtension /= unitConverter.Scale;
							}
							else if (trimmedCurve.GetKind() == HelperCurveKind.Arc)
							{
								double endAngle = GetRealValue(StringTable.Text23() + entry.GetIndex().ToString());
								startExtension = AngleConverter.ToDegrees(startExtension);
								endExtension = AngleConverter.ToDegrees(endExtension) + endAngle;
							}

							SetRealProp(StringTable.Text31() + entry.GetIndex().ToString(), startExtension);
							SetRealProp(StringTable.Text32() + entry.GetIndex().ToString(), endExtension);
							// For reversed operations the arc rotation and end angle properties
							// are overwritten with the extensions just computed.
							SetRealProp(StringTable.Text24() + entry.GetIndex().ToString(), startExtension);
							SetRealProp(StringTable.Text23() + entry.GetIndex().ToString(), endExtension);
						}
					}
					else
					{
						// Without trimming, the end angle is stored back unchanged while the
						// rotation and both extensions are reset to zero.
						double endAngle = GetRealValue(StringTable.Text23() + entry.GetIndex().ToString());
						SetRealProp(startMiterName, 0);
						SetRealProp(startTwistName, 0);
						SetRealProp(endMiterName, 0);
						SetRealProp(endTwistName, 0);
						SetRealProp(StringTable.Text31() + entry.GetIndex().ToString(), 0);
						SetRealProp(StringTable.Text32() + entry.GetIndex().ToString(), 0);
						SetRealProp(StringTable.Text23() + entry.GetIndex().ToString(), endAngle);
						SetRealProp(StringTable.Text24() + entry.GetIndex().ToString(), 0);
					}
				}
			}

			_hasChanges = true;
		}

		/// <summary>
		/// Returns one (frame, angle) pair per edge. The first edge starts a frame whose Z axis is
		/// the edge direction and whose X axis is derived from the operation's normal. Later edges
		/// turn or move that carried frame. Line pairs carry angle 0; arc pairs carry an arc frame
		/// and its angle to the carried frame's X axis.
		/// </summary>
		private Tuple<EdgeFrame, double>[] BuildFrames()
		{
			List<Tuple<EdgeFrame, double>> frames = new List<Tuple<EdgeFrame, double>>();
			if (GetPath() != null)
			{
				EdgeFrame frame = null;
				Direction normal = new Direction(GetDirection());
				// A plain Direction is multiplied by the path's transformation matrix; a model
				// direction is used as it is.
				if (GetDirection() is Direction)
				{
					TransformationMatrix matrix = GetPath().GetTransformationMatrix();
					normal = normal * matrix;
				}

				if (GetPath().Geometry.Contour != null && ((ModelBodies)GetPath().Geometry.Contour).Length > 0)
				{
					BaseEdges edges = ((ModelBodies)GetPath().Geometry.Contour)[0].Edges;
					for (int i = 0; i < edges.Length; i++)
					{
						BaseEdge edge = edges[i];
						if (i == 0)
						{
							Direction tangent = edge.Curve.Tangent(edge.Interval.Start).NormalizedVector();
							// For lines the chord between the interval ends, flipped when the edge
							// runs against its curve, replaces the curve tangent.
							if (!(edge.Curve is BaseCircleCurve))
							{
								Direction chord = edge.Curve.Eval(edge.Interval.End) - edge.Curve.Eval(edge.Interval.Start);
								if (!edge.Sense)
								{
									chord = edge.Curve.Eval(edge.Interval.Start) - edge.Curve.Eval(edge.Interval.End);
								}
								tangent = Vectors.Normalize(chord);
							}

							// When the normal is parallel to Z and also parallel to the tangent,
							// no perpendicular exists, so X is used instead. Tangent (0,0,1) with
							// normal (0,0,-1) gives a dot product of -1 and switches to (1,0,0).
							if (1 - Math.Abs(normal * new Direction(0, 0, 1)) < 1e-05
							    && 1 - Math.Abs(normal * tangent) < 1e-05)
							{
								normal = new Direction(1, 0, 0);
							}

							// A null perpendicular skips the first frame and adds warning
							// StringTable.Text33().
							normal = Vectors.Perpendicular(tangent, normal);
							if (normal != null)
							{
								// Rotates the derived X axis about the tangent by the negated
								// parameter value.
								AxisRotation rotation = new AxisRotation((DirectionOperand)tangent, -_parameterValue);
								normal = (Direction)((DirectionOperand)normal * (ScalarOperand)rotation);
								frame = new EdgeFrame(1d);
								frame.SetOrigin(edge.Curve.Eval(edge.Interval.Start));
								frame.SetAxisZ(tangent);
								frame.SetAxisX(new Direction(normal));
								if (!edge.Sense)
								{
									frame.SetOrigin(edge.Curve.Eval(edge.Interval.End));
								}
								// Y completes a right-handed frame as Z cross X.
								frame.SetAxisY(frame.GetAxisZ().CrossProduct(frame.GetAxisX()).NormalizedVector());

								// First-edge arc: its pair holds a frame built at the arc start
								// from the tangent and circle normal, and the carried frame is
								// moved along the circle to the arc end.
								if (edge.Curve is BaseCircleCurve)
								{
									BaseCircleCurve circle = edge.Curve as BaseCircleCurve;
									EdgeFrame arcFrame = new EdgeFrame(edge.Curve.Eval(edge.Interval.Start),
										edge.Curve.Tangent(edge.Interval.Start), new Direction(circle.Normal), 0.001);
									arcFrame.Normalize();
									Direction axisX = frame.GetAxisX();
									Point3D end = edge.Curve.Eval(edge.Interval.End);
									double arcAngle = arcFrame.AngleTo(axisX);
									frame = frame.MoveAlong(end, circle);
									frames.Add(new Tuple<EdgeFrame, double>(arcFrame, arcAngle));
								}
								else
								{
									frames.Add(new Tuple<EdgeFrame, double>(new EdgeFrame(frame), 0));
								}
							}
							else
							{
								AddDiagnosticsMessage(new DiagnosticsMessage(DiagnosticsMessageType.Warning, StringTable.Text33()));
							}
						}
						else
						{
							if (!(edge.Curve is BaseCircleCurve))
							{
								Direction chord = edge.Curve.Eval(edge.Interval.End) - edge.Curve.Eval(edge.Interval.Start);
								if (!edge.Sense)
								{
									chord = edge.Curve.Eval(edge.Interval.Start) - edge.Curve.Eval(edge.Interval.End);
								}
								Direction direction = Vectors.Normalize(chord);
								// Later lines turn the carried frame onto the chord and pin Z to
								// it exactly.
								frame = frame.Turn(direction, edge.Curve.Eval(edge.Interval.Start));
								frame.SetAxisZ(direction);
								frames.Add(new Tuple<EdgeFrame, double>(new EdgeFrame(frame), 0));
							}
							else if (edge.Curve is BaseCircleCurve)
							{
								BaseCircleCurve circle = edge.Curve as BaseCircleCurve;
								EdgeFrame arcFrame = new EdgeFrame(edge.Curve.Eval(edge.Interval.Start),
									edge.Curve.Tangent(edge.Interval.Start), new Direction(circle.Normal), 1d);
								arcFrame.Normalize();
								Direction axisX = frame.GetAxisX();
								Point3D end = edge.Curve.Eval(edge.Interval.End);
								if (!edge.Sense)
								{
									end = edge.Curve.Eval(edge.Interval.Start);
								}
								double arcAngle = arcFrame.AngleTo(axisX);
								Direction startTangent = edge.Curve.Tangent(edge.Interval.Start);
								// When the arc's start tangent departs from the carried Z by more
								// than 1e-5, the frame is turned first and the angle is measured
								// again.
								if (1 - Math.Abs(startTangent * frame.GetAxisZ()) > 1e-05)
								{
									frame = frame.Turn(startTangent, edge.Curve.Eval(edge.Interval.Start));
									arcAngle = arcFrame.AngleTo(frame.GetAxisX());
								}
								frame = frame.MoveAlong(end, circle);
								frames.Add(new Tuple<EdgeFrame, double>(arcFrame, arcAngle));
							}
						}
					}
				}
			}

			return frames.ToArray();
		}

		/// <summary>
		/// Returns true without an Operation and false without a path. Every edge must be longer
		/// than 1e-5. For arcs, the end angle must exceed 1e-5 and the offset-reduced radius must
		/// be at least half the rotated profile width. After the first failure, later arcs are no
		/// longer checked, though short edges still add warnings.
		/// </summary>
		private bool ValidateGeometry(Tuple<EdgeFrame, double>[] lcss)
		{
			bool result = true;
			if (Operation != null)
			{
				int i = 0;
				UnitConverter unitConverter = new UnitConverter(Operation.Document);
				if (GetPath() == null)
					return false;
				foreach (ModelEdge edge in ((ModelBodies)GetPath().Geometry.Contour)[0].Edges)
				{
					ModelCurve curve = edge.Geometry.Curve;
					if (((BaseCurve)curve).Length(edge.Interval) <= 1e-05)
					{
						result = false;
						Operation.Document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Warning, StringTable.Text34(), Operation));
					}

					if (result && curve is BaseCircleCurve)
					{
						ModelPoint3D startPoint = (edge.Vertices[0] as ModelVertex).Geometry.Point;
						ModelPoint3D endPoint = (edge.Vertices[1] as ModelVertex).Geometry.Point;
						ModelPoint3D middlePoint = edge.Geometry.MiddlePoint;

						if (startPoint != null && endPoint != null && middlePoint != null)
						{
							BaseCircleCurve baseCircle = edge.Curve as BaseCircleCurve;
							CircleCurve circle = new CircleCurve(baseCircle.Radius, new Point3D(baseCircle.Center),
								new Direction(baseCircle.Normal), new Direction(baseCircle.SemiAxis));
							if (circle != null)
							{
								// Unlike ApplyGeometry, the builder offset is always applied here,
								// whatever the per-edge flag says.
								TFlex.Drawing.Point offset = GetData().GetBuilder().GetOffset();
								PlanarOffset rotated = new PlanarOffset(offset.X, offset.Y);
								rotated = rotated.Rotate(new PlanarOffset(0, 0), -AngleConverter.ToRadians(lcss[i].Item2));
								double arcRadius = circle.Radius / unitConverter.Scale;
								double endAngle = GetArcAngle(circle, startPoint, endPoint);
								if (endAngle < 0)
								{
									endAngle = 360 + endAngle;
								}
								while (endAngle >= 360)
								{
									endAngle -= 360;
								}

								double newRadius = arcRadius - rotated.GetX();
								TFlex.Drawing.Rectangle bounds = GetBounds(AngleConverter.ToRadians(lcss[i].Item2));
								if (endAngle <= 1e-05)
								{
									result = false;
									Operation.Document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Warning, Messages.ZeroArcAngle()));
								}
								// Radius 50 with a rotated offset x of 5 gives 45; a profile 100
								// wide at Scale 1 needs 50, so this fails.
								if (newRadius < bounds.Width / 2 / unitConverter.Scale)
								{
									result = false;
									Operation.Document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Warning, Messages.RadiusTooSmall()));
								}
							}
						}
					}
					i++;
				}
			}

			return result;
		}

		/// <summary>
		/// Rotates each outline point about the origin by the angle in radians and takes the
		/// extremes. With no points, the extremes keep their starting MaxValue and MinValue.
		/// </summary>
		private TFlex.Drawing.Rectangle GetBounds(double angle)
		{
			double minX = double.MaxValue;
			double maxX = double.MinValue;
			double minY = double.MaxValue;
			double maxY = double.MinValue;
			if (_localPointsContur.Count > 0)
			{
				PlanarOffset center = new PlanarOffset(0, 0);
				_localPointsContur.ForEach(point =>
				{
					PlanarOffset rotated = point.Rotate(center, angle);
					minX = Math.Min(minX, rotated.GetX());
					maxX = Math.Max(maxX, rotated.GetX());
					minY = Math.Min(minY, rotated.GetY());
					maxY = Math.Max(maxY, rotated.GetY());
				});
			}

			return new TFlex.Drawing.Rectangle(minX, minY, maxX, maxY);
		}

		/// <summary>
		/// Adds the key or overwrites its value; ApplyGeometry relies on this to rewrite the same
		/// names on every run.
		/// </summary>
		private void SetRealProp(string p_userProp, double p_value)
		{
			if (_realProp.ContainsKey(p_userProp))
			{
				_realProp[p_userProp] = p_value;
				return;
			}

			_realProp.Add(p_userProp, p_value);
		}

		private void SetStrProp(string p_userProp, string p_value)
		{
			if (_stringProp.ContainsKey(p_userProp))
			{
				_stringProp[p_userProp] = p_value;
				return;
			}

			_stringProp.Add(p_userProp, p_value);
		}

		protected override bool IsReallyChanged()
		{
			return _hasChanges;
		}

		/// <summary>
		/// A missing key reads as 0.
		/// </summary>
		protected override double GetRealProp(string p)
		{
			double result = 0;
			if (_realProp.ContainsKey(p))
				result = _realProp[p];
			return result;
		}

		/// <summary>
		/// A missing key reads as StringTable.Text0().
		/// </summary>
		protected override string GetTextProp(string p)
		{
			string result = StringTable.Text0();
			if (_stringProp.ContainsKey(p))
				result = _stringProp[p];
			return result;
		}

		public IReadOnlyCollection<PlacementContext> GetChildren()
		{
			return null;
		}

		/// <summary>
		/// Requires an Operation and returns silently without one.
		/// </summary>
		public void Regenerate2()
		{
			if (Operation == null)
				return;
			Operation.Regenerate(true);
			Operation.MarkChanged();
			_hasChanges = true;
		}

		/// <summary>
		/// Does nothing unless LoadReferences left a path and an Operation, document and profile
		/// data are present. It then zeroes the suppression property, takes a new guid, replaces
		/// the Store and creates one fragment per edge on its bound LCS. For fragment ids 10, 11
		/// and 12, Store entries hold [], [10,11] and [11,12]; a closed contour adds 10 and 12 to
		/// entry 0. Every entry then gets joinMode.
		/// </summary>
		public void Generate(JoinMode joinMode)
		{
			LoadReferences();
			if (CanGenerate())
			{
				_calculatedElements.Clear();
				_listClosingElements.Clear();
				_listPlacementNodes.Clear();
				SetRealProp(StringTable.Text7(), 0);
				uniqueId = Guid.NewGuid();

				CollectBindings();
				Tuple<bool, PointCollector>[] pairs = BuildLcsList();
				List<Fragment3D> newAssociativeElements = new List<Fragment3D>();
				List<string> frameIds = new List<string>();
				Store = new LcsStore();

				Fragment3D preElement = null;
				Fragment3D firstElement = null;
				int elemetNumberInContour = 0;
				foreach (Tuple<bool, PointCollector> potim in pairs)
				{
					string operationName = AttributeCodes.LinearOperation;
					if (potim.Item1)
					{
						operationName = AttributeCodes.ArcOperation;
					}
					// The profile data is told the operation name before each fragment, arc or
					// line according to the tuple flag from BuildLcsList.
					GetData().SetOperationName(operationName);

					Fragment3D currentElement = GetData().GetBuilder().CreateFragment(
						GetDocument(),
						(LCS)potim.Item2.GetLcs(),
						LcsBuilder.GetPlacement(RectCorner.TopLeft));
					newAssociativeElements.Add(currentElement);

					currentElement.IncludeInNewBom = IncludeInBom.IncludeAsToManufacture;

					frameIds.Add(currentElement.ObjectId.ToString());

					_listClosingElements.Add((LCS)potim.Item2.GetLcs());
					_listPlacementNodes.AddRange(potim.Item2.GetNodes());

					if (preElement != null)
					{
						var framesIds = new[] { (uint) preElement.ObjectId, (uint) currentElement.ObjectId };
						Store.Add(framesIds, -1);
					}
					else
					{
						var framesIds = new uint[]{};
						Store.Add(framesIds, -1);
					}

					if (elemetNumberInContour == 0)
					{
						firstElement = currentElement;
						_firstElementId = (uint)currentElement.ObjectId;
					}

					preElement = currentElement;
					elemetNumberInContour++;
				}

				// a closed contour links its first element with the last one
				if (((ModelBodies)GetPath().Geometry.Contour)[0].IsClosedIfWire
				    && firstElement != null
				    && preElement != null)
				{
					LcsEntry isClosedDesc = Store.GetEntry(0);
					isClosedDesc.AddId((uint)firstElement.ObjectId);
					isClosedDesc.AddId((uint)preElement.ObjectId);
				}

				for (int i = 0; i < Store.GetEntries().Count; i++)
				{
					Store.SetJoinType(i, joinMode);
				}

				int elemenNumberExtra = 0;
				foreach (Fragment3D fragment3D in newAssociativeElements)
				{
					_calculatedElements.Add(fragment3D);

					// Each fragment gets a new variable whose expression is bound to this
					// operation's suppression property, which SetSuppression and ApplyGeometry
					// keep current.
					string suppressExpression = ((IVariableSource)new AttributeBinding(StringTable.Text7(), Operation)).GetExpression();

					fragment3D.Suppression = new TFlex.Model.Model3D.Suppression(
						new Variable(Operation.Document) { Expression = suppressExpression });

					fragment3D.GetAttributes().SetTextAttribute(FragmentKeys.SourceIdKey, Operation.ObjectId.ToString());
					fragment3D.GetAttributes().SetIntAttribute(FragmentKeys.NumberKey, elemenNumberExtra);

					// Each fragment lists every other fragment's id under OtherIdKey plus its
					// position, skipping its own: the second of three gets keys 0 and 2.
					for (int i = 0; i < frameIds.Count; i++)
					{
						string frameId = frameIds[i];
						if (frameId != fragment3D.ObjectId.ToString())
							fragment3D.GetAttributes().SetTextAttribute(FragmentKeys.OtherIdKey + i.ToString(), frameId);
					}
					LcsBuilder.Release(fragment3D);
					elemenNumberExtra++;
				}

				// The operation itself lists all fragment ids, including the first at key 0.
				for (int i = 0; i < frameIds.Count; i++)
				{
					string frameId = frameIds[i];
					Operation.GetAttributes().SetTextAttribute(FragmentKeys.OtherIdKey + i.ToString(), frameId);
				}
			}

			_hasChanges = true;
		}

		/// <summary>
		/// Requires an Operation; it reloads references, then marks and regenerates.
		/// </summary>
		public void Refresh()
		{
			LoadReferences();
			_hasChanges = true;
			Operation.MarkChanged();
			Operation.Regenerate(true);
		}

		private bool CanGenerate()
		{
			return contour != null && GetDocument() != null && Operation != null && _profileData != null;
		}

		/// <summary>
		/// Profile properties are written first so bindings collected from the Operation can find
		/// them; the previous binding list is replaced rather than extended.
		/// </summary>
		private void CollectBindings()
		{
			if (!CanGenerate())
				return;

			List<AttributeBinding> bindings = new List<AttributeBinding>();
			ArcReferences references = new ArcReferences(-1);
			UpdateProfileProperties();
			bindings.AddRange(references.Collect(Operation));
			_bindings = bindings;
		}

		/// <summary>
		/// Builds one point-defined LCS per edge, using origin, first and second nodes bound to the
		/// per-edge point properties. The shared bindings and the edge-specific attributes are
		/// attached to it and it is regenerated. Lines get length, miter, twist, extensions and
		/// file path; arcs get radius, end angle, rotation, angle, miter, twist and file path. The
		/// tuple flag is true for arcs.
		/// </summary>
		private Tuple<bool, PointCollector>[] BuildLcsList()
		{
			List<Tuple<bool, PointCollector>> pairs = new List<Tuple<bool, PointCollector>>();
			int i = 0;
			foreach (ModelEdge edge in ((ModelBodies)GetPath().Geometry.Contour)[0].Edges)
			{
				ModelCurve curve = edge.Geometry.Curve;
				if (!(curve is BaseCircleCurve))
				{
					string centerXName = StringTable.Text13() + i.ToString();
					string centerYName = StringTable.Text14() + i.ToString();
					string centerZName = StringTable.Text15() + i.ToString();
					string widthStartXName = StringTable.Text16() + i.ToString();
					string widthStartYName = StringTable.Text17() + i.ToString();
					string widthStartZName = StringTable.Text18() + i.ToString();
					string widthEndXName = StringTable.Text19() + i.ToString();
					string widthEndYName = StringTable.Text20() + i.ToString();
					string widthEndZName = StringTable.Text21() + i.ToString();
					string startMiterName = StringTable.Text27() + i.ToString();
					string startTwistName = StringTable.Text28() + i.ToString();
					string endMiterName = StringTable.Text29() + i.ToString();
					string endTwistName = StringTable.Codes() + i.ToString();
					string endExtensionName = StringTable.Text32() + i.ToString();
					string startExtensionName = StringTable.Text31() + i.ToString();
					string filePathName = StringTable.Text36() + i.ToString();

					AttributeBinding startMiter = new AttributeBinding(startMiterName, Operation);
					AttributeBinding startTwist = new AttributeBinding(startTwistName, Operation);
					AttributeBinding endMiter = new AttributeBinding(endMiterName, Operation);
					AttributeBinding endTwist = new AttributeBinding(endTwistName, Operation);
					AttributeBinding endExtension = new AttributeBinding(endExtensionName, Operation);
					AttributeBinding startExtension = new AttributeBinding(startExtensionName, Operation);
					AttributeBinding filePath = new AttributeBinding(filePathName, Operation);
					filePath.SetCode(AttributeCodes.FilePath);
					startMiter.SetCode(AttributeCodes.StartMiter);
					startTwist.SetCode(AttributeCodes.StartTwist);
					endMiter.SetCode(AttributeCodes.EndMiter);
					endTwist.SetCode(AttributeCodes.EndTwist);
					endExtension.SetCode(AttributeCodes.EndExtension);
					startExtension.SetCode(AttributeCodes.StartExtension);

					NodeBuilder origin = new NodeBuilder(centerXName, centerYName, centerZName, Operation);
					NodeBuilder widthEnd = new NodeBuilder(widthEndXName, widthEndYName, widthEndZName, Operation);
					NodeBuilder widthStart = new NodeBuilder(widthStartXName, widthStartYName, widthStartZName, Operation);
					PointCollector collector = new PointCollector();
					collector.SetOrigin(origin);
					collector.SetFirst(widthStart);
					collector.SetSecond(widthEnd);
					PointsLCS lcs = collector.Build(GetDocument());
					_bindings.ForEach(binding => binding.Attach(lcs));

					AttributeBinding length = new AttributeBinding(StringTable.Text12() + i.ToString(), Operation);
					length.SetCode(AttributeCodes.Length);
					length.Attach(lcs);
					startMiter.Attach(lcs);
					startTwist.Attach(lcs);
					endMiter.Attach(lcs);
					endTwist.Attach(lcs);
					endExtension.Attach(lcs);
					startExtension.Attach(lcs);
					filePath.Attach(lcs);
					lcs.Regenerate(true);
					pairs.Add(new Tuple<bool, PointCollector>(false, collector));
				}
				else if (curve is BaseCircleCurve)
				{
					string centerXName = StringTable.Text13() + i.ToString();
					string centerYName = StringTable.Text14() + i.ToString();
					string centerZName = StringTable.Text15() + i.ToString();
					string widthStartXName = StringTable.Text16() + i.ToString();
					string widthStartYName = StringTable.Text17() + i.ToString();
					string widthStartZName = StringTable.Text18() + i.ToString();
					string widthEndXName = StringTable.Text19() + i.ToString();
					string widthEndYName = StringTable.Text20() + i.ToString();
					string widthEndZName = StringTable.Text21() + i.ToString();
					string filePathName = StringTable.Text36() + i.ToString();

					NodeBuilder origin = new NodeBuilder(centerXName, centerYName, centerZName, Operation);
					NodeBuilder widthStart = new NodeBuilder(widthStartXName, widthStartYName, widthStartZName, Operation);
					NodeBuilder widthEnd = new NodeBuilder(widthEndXName, widthEndYName, widthEndZName, Operation);
					PointCollector collector = new PointCollector();
					collector.SetOrigin(origin);
					collector.SetFirst(widthStart);
					collector.SetSecond(widthEnd);
					PointsLCS lcs = collector.Build(GetDocument());

					string arcRadiusName = StringTable.Text22() + i.ToString();
					string endAngleName = StringTable.Text23() + i.ToString();
					string rotationName = StringTable.Text24() + i.ToString();
					string angleName = StringTable.Text25() + i.ToString();
					string startMiterName = StringTable.Text27() + i.ToString();
					string startTwistName = StringTable.Text28() + i.ToString();
					string endMiterName = StringTable.Text29() + i.ToString();
					string endTwistName = StringTable.Codes() + i.ToString();

					AttributeBinding arcRadius = new AttributeBinding(arcRadiusName, Operation);
					AttributeBinding endAngle = new AttributeBinding(endAngleName, Operation);
					AttributeBinding rotation = new AttributeBinding(rotationName, Operation);
					AttributeBinding angle = new AttributeBinding(angleName, Operation);
					AttributeBinding startMiter = new AttributeBinding(startMiterName, Operation);
					AttributeBinding startTwist = new AttributeBinding(startTwistName, Operation);
					AttributeBinding endMiter = new AttributeBinding(endMiterName, Operation);
					AttributeBinding endTwist = new AttributeBinding(endTwistName, Operation);
					AttributeBinding filePath = new AttributeBinding(filePathName, Operation);
					filePath.SetCode(AttributeCodes.FilePath);

					_bindings.ForEach(binding => binding.Attach(lcs));

					arcRadius.SetCode(AttributeCodes.ArcRadius);
					endAngle.SetCode(AttributeCodes.EndAngle);
					rotation.SetCode(AttributeCodes.Rotation);
					angle.SetCode(AttributeCodes.Angle);
					startMiter.SetCode(AttributeCodes.StartMiter);
					startTwist.SetCode(AttributeCodes.StartTwist);
					endMiter.SetCode(AttributeCodes.EndMiter);
					endTwist.SetCode(AttributeCodes.EndTwist);

					arcRadius.Attach(lcs);
					endAngle.Attach(lcs);
					rotation.Attach(lcs);
					angle.Attach(lcs);
					startMiter.Attach(lcs);
					startTwist.Attach(lcs);
					endMiter.Attach(lcs);
					endTwist.Attach(lcs);
					filePath.Attach(lcs);
					lcs.Regenerate(true);
					pairs.Add(new Tuple<bool, PointCollector>(true, collector));
				}
				i++;
			}

			return pairs.ToArray();
		}

		/// <summary>
		/// Each point's circle parameter is converted to degrees, negated and raised by 360 once
		/// when negative, and the method returns start minus end. A start at 0 rad and an end at
		/// π/2 give 0 − 270 = −270, which the callers fold to 90.
		/// </summary>
		private double GetArcAngle(CircleCurve circle, BasePoint3D start, BasePoint3D end)
		{
			CircleCurveWrapper wrapper = new CircleCurveWrapper(circle);
			double startAngle = -AngleConverter.ToDegrees(((CircleCurveHelper)wrapper).GetParameter(start));
			if (startAngle < 0)
			{
				startAngle += 360;
			}
			double endAngle = -AngleConverter.ToDegrees(((CircleCurveHelper)wrapper).GetParameter(end));
			if (endAngle < 0)
			{
				endAngle += 360;
			}
			return startAngle - endAngle;
		}

		private double GetArcAngle(CircleCurve circle, ModelPoint3D start, ModelPoint3D end)
		{
			// the edges' vertices are model points: measured as the points they stand at
			return GetArcAngle(circle, new BasePoint3D(start.X, start.Y, start.Z), new BasePoint3D(end.X, end.Y, end.Z));
		}

		/// <summary>
		/// Writes the string and real profile properties that ReadCustomProperty reads back.
		/// MaterialSortName is always the name of MaterialSort.Length. Nothing is written without
		/// profile data.
		/// </summary>
		private void UpdateProfileProperties()
		{
			if (GetData() == null)
				return;

			SetStrProp(AttributeCodes.ProfileType, ProfileTypeNames.GetName(GetData().GetProfile().Description.Type));
			SetStrProp(AttributeCodes.ProfileName, GetData().GetProfile().Description.Abbreviation);
			SetStrProp(AttributeCodes.ProfileDescription, GetData().GetProfile().Description.Name);
			SetStrProp(AttributeCodes.ProfileSource, GetData().GetSource());
			SetStrProp(AttributeCodes.ProfileStandard, GetData().GetProfile().Description.Standard);
			SetStrProp(AttributeCodes.ProfileGuid, GetData().GetProfile().Guid.ToString());
			SetStrProp(AttributeCodes.MaterialSortName, Enum.GetName(typeof(MaterialSort), MaterialSort.Length));
			SetStrProp(AttributeCodes.DataName, GetData().GetName());
			SetStrProp(AttributeCodes.FilePath, GetData().GetProfile().FilePath);

			SetRealProp(AttributeCodes.ProfileTypeId, (double)(int) GetData().GetProfile().Description.Type);
			SetRealProp(AttributeCodes.ProfileId, (double) GetData().GetProfile().Id);
			SetRealProp(AttributeCodes.BoundingLength, GetData().GetLength());
			SetRealProp(AttributeCodes.BoundingWidth, GetData().GetWidth());
			SetRealProp(AttributeCodes.BoundingHeight, GetData().GetHeight());
			SetRealProp(AttributeCodes.Perimeter, GetData().GetPerimeter());
			SetRealProp(AttributeCodes.MaxWall, GetData().GetMaxWall());
			SetRealProp(AttributeCodes.UnitMass, GetData().GetUnitMass());
			SetRealProp(AttributeCodes.Hanging, GetData().GetHanging());
			SetRealProp(AttributeCodes.Square, GetData().GetSquare());
			SetRealProp(AttributeCodes.WallThickness, GetData().GetWallThickness());
		}

		/// <summary>
		/// The numeric value is cached at once. With an Operation, the variable is stored in
		/// reference 5, or the reference is cleared when there is none.
		/// </summary>
		public void SetParameter(Parameter prop)
		{
			_parameter = prop;
			_parameterValue = ParameterValues.GetValue(prop);
			if (prop.Variable != null && Operation != null)
			{
				Operation.SetReference(5, prop.Variable);
			}
			else if (prop.Variable == null && Operation != null)
			{
				Operation.SetReference(5, null);
			}

			if (Operation != null)
				Operation.MarkChanged();
			_hasChanges = true;
		}

		/// <summary>
		/// Releases each generated fragment and marks every placement node auxiliary; the lists
		/// themselves are kept.
		/// </summary>
		public void ReleaseFragments()
		{
			foreach (Fragment3D fragment in _calculatedElements)
			{
				LcsBuilder.Release(fragment);
			}

			foreach (Node3D node in _listPlacementNodes)
			{
				node.Auxiliary = true;
			}
		}

		public ILcsHolder GetLcsHolder()
		{
			return Store;
		}

		public ModelObject GetOperation()
		{
			return Operation;
		}

		/// <summary>
		/// Returns a read-only copy, so later MakeGeometry or RefreshEntries runs do not change
		/// what callers hold.
		/// </summary>
		public IReadOnlyList<EdgeFrame> GetEntries()
		{
			List<EdgeFrame> lst = new List<EdgeFrame>();
			lst.AddRange(_sketch);
			return lst.AsReadOnly();
		}

		/// <summary>
		/// Zero means Generate has not run; no lookup is made then or without an Operation.
		/// </summary>
		public ModelObject GetFirstObject()
		{
			ModelObject modelObject = null;
			if (Operation != null && _firstElementId != 0)
			{
				modelObject = Operation.Document.GetObjectById((ObjectId) _firstElementId);
			}

			return modelObject;
		}

		/// <summary>
		/// A new array holding the same fragment objects.
		/// </summary>
		public ModelObject[] GetFragments()
		{
			ModelObject[] modelObjects = _calculatedElements.ToArray();
			return modelObjects;
		}

		/// <summary>
		/// Rebuilds the frames only; properties, the store and _hasChanges stay untouched.
		/// </summary>
		public void RefreshEntries()
		{
			Tuple<EdgeFrame, double>[] conturLCS = BuildFrames();
			_sketch.Clear();
			foreach (var item in conturLCS)
			{
				_sketch.Add(item.Item1);
			}
		}

		/// <summary>
		/// Requires profile data; a null GetData() result throws here.
		/// </summary>
		public string GetDataName()
		{
			return GetData().GetName();
		}

		/// <summary>
		/// These three setters write straight to the Operation's attributes and require an attached
		/// Operation.
		/// </summary>
		public void SetRealAttribute2(string key, double value)
		{
			Operation.GetAttributes().SetRealAttribute(key, value);
		}

		public void SetTextAttribute2(string key, string value)
		{
			Operation.GetAttributes().SetTextAttribute(key, value);
		}

		public void SetIntAttribute2(string key, int value)
		{
			Operation.GetAttributes().SetIntAttribute(key, value);
		}

		public enum ShapeKind
		{
			Linear = 1,
			Circular = 3,
			Flat = 4,
			Bent = 5,
		}
	}
}
