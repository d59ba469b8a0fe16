/*
 * Builds and maintains a chain of connector fragments in a TFlex 3D model document. The fragments
 * follow paths that are either picked by the user or derived between two existing fragments.
 * Picked paths collect in StartPaths. BuildPaths turns them into ResultPaths, and CreateSegments
 * turns each result path into per-segment settings items in the shared PostSettings.
 * CreateSegmentItems turns each result path into coordinate systems and nodes, from which
 * fragments are created. BuildFragmentParameters-style static helpers then feed those items,
 * profile and fittings values to each fragment as named parameters. A preview path
 * (CreateDecorations) and a final placement path (BuildAndPlaceFragments) share the same fragment
 * list, which grows by appending when it is not empty. Settings and origin round-trip through XML,
 * and FirstObject/SecondObject raise change events through a lock-free handler chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using App.Naming;
using App.Text.Railings;
using E;
using G;
using H;
using I;
using J;
using ParameterDialogs;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using a;
using e;
using i;
using j;
using VectorMath = App.Config.VectorMath;
using BuildContext = App.Naming.BuildContext;
using FragmentOps = a.FragmentOps;
// The connector builder's name of a path entry (path, segments, their count, the object picked): 006's BendConstraint, as PathEntryList holds it.
using PathItem = App.Fragments.BendConstraint;
using NameHelper = App.Fragments.GroupNames;
using av = App.Fragments.LabelKind;
// The connector builder's name of the edge helper (its paths between fragments, the edge a fragment meets) and of its end role.
using EdgeFactory = App.Fragments.EdgeDirectionHelper;
using PathEndKind = App.Fragments.EdgeDirectionHelper.PointRole;

namespace App.Fragments
{
    using Options = ParameterDialogs.Options;
    using AngleHelper = Gui.AngleHelper;
    using BendKind = Gui.BendKind;
    using CurveKind = Gui.CurveKind;
	/// <summary>
	/// Holds the picking state, the derived paths, the fragment list and the settings for one
	/// connector chain. Many methods read and rewrite the same fields (resultPaths,
	/// parameters.Items, fragments), so the order in which they are called matters: paths must be
	/// collected before settings items are built, and items must exist before fragment parameters
	/// are built.
	/// </summary>
	public class ConnectorFragmentBuilder : ParameterBase
	{
		/// <summary>
		/// Static labels read from the string table once, when the type is first used.
		/// </summary>
		internal static readonly string PrimaryLabel = StringTable.GetString564();

		internal static readonly string SecondaryLabel = StringTable.GetString565();

		/// <summary>
		/// Name passed to BendLineBuilder.BuildFragmentsFromChain for every fragment this builder
		/// creates.
		/// </summary>
		private readonly string fragmentName = StringTable.GetString2();

		/// <summary>
		/// Set to true by CreateDecorations once fragments exist and decorations are about to be
		/// built; nothing in this class resets it.
		/// </summary>
		private bool isRebuilt;

		/// <summary>
		/// Shared settings: profile, fittings, coating, finish, side settings and the per-segment
		/// Items list. Items is rebuilt from resultPaths and indexed in step with fragments.
		/// </summary>
		private PostSettings parameters;

		/// <summary>
		/// Paths added from the user's picks through AddPath; each entry's B() value is the number
		/// of settings items and fragments it accounts for in RemoveLastPath.
		/// </summary>
		private PathEntryList startPaths;

		/// <summary>
		/// Output of BuildPaths, replaced each time segments are collected; drives settings items,
		/// fragments and bend counts.
		/// </summary>
		private PathEntryList resultPaths;

		/// <summary>
		/// Fragments created for the chain, in the same order as parameters.Items; entries can be
		/// null and every loop over it skips null slots.
		/// </summary>
		private List<Fragment3D> fragments;

		/// <summary>
		/// Dimension option remembered from the latest AddPath call. It applies to all paths when
		/// settings items and result paths are built.
		/// </summary>
		private BendConstants.DimensionOptions dimensionOptions;

		private Document document;

		/// <summary>
		/// With secondFragment, the two end fragments that a path is built between; BuildPaths may
		/// swap them in place.
		/// </summary>
		private Fragment3D firstFragment;

		private Fragment3D secondFragment;

		/// <summary>
		/// Origin coordinates, stored and restored only through the XML methods and their
		/// accessors.
		/// </summary>
		private double originX;

		private double originY;

		/// <summary>
		/// Outer model group for placed fragments; created lazily by EnsureGroups and dropped (not
		/// deleted) by ResetGroups.
		/// </summary>
		private Model3DObjectGroup fragmentGroup;

		/// <summary>
		/// Inner group that receives attached connector, label and bend fragments; created once by
		/// EnsureGroups inside fragmentGroup.
		/// </summary>
		private Model3DObjectGroup subGroup;

		private ModelObject firstObject;

		private ModelObject secondObject;

		/// <summary>
		/// Format version written as an attribute by WriteXml and compared by ReadXml; Initialize
		/// sets it to 0.
		/// </summary>
		private int version;

		/// <summary>
		/// Backing store for SkipRefresh and ProcessEvents, which read and write two fields of this
		/// object directly.
		/// </summary>
		private BuildContext displaySettings = new BuildContext(true, false);

		/// <summary>
		/// Raised by ReadXml when the stored version attribute does not match the current version
		/// text.
		/// </summary>
		private bool needsUpdate;

		/// <summary>
		/// Element name used by WriteXml, with the caller's suffix appended.
		/// </summary>
		private string namePrefix;

		/// <summary>
		/// Multicast handler chain updated with compare-and-swap in AddPropertyChangedHandler and
		/// RemovePropertyChangedHandler.
		/// </summary>
		private PropertyChangedHandler propertyChanged;

		public PostSettings GetParameters()
		{
			return this.parameters;
		}

		public void SetParameters(PostSettings value)
		{
			this.parameters = value;
		}

		[XmlIgnore]
		public PathEntryList StartPaths
		{
			get
			{
				return this.startPaths;
			}
		}

		[XmlIgnore]
		public PathEntryList ResultPaths
		{
			get
			{
				return this.resultPaths;
			}
		}

		public double GetOriginX()
		{
			return this.originX;
		}

		public void SetOriginX(double value)
		{
			this.originX = value;
		}

		public double GetOriginY()
		{
			return this.originY;
		}

		public void SetOriginY(double value)
		{
			this.originY = value;
		}

		[XmlIgnore]
		public List<Fragment3D> Fragments
		{
			get
			{
				return this.fragments;
			}
			set
			{
				this.fragments = value;
			}
		}

		[XmlIgnore]
		public Document ModelDocument
		{
			get
			{
				return this.document;
			}
			set
			{
				this.document = value;
			}
		}

		[XmlIgnore]
		public bool IsRebuilt
		{
			get
			{
				return this.isRebuilt;
			}
			set
			{
				this.isRebuilt = value;
			}
		}

		[XmlIgnore]
		public Model3DObjectGroup SubGroup
		{
			get
			{
				return this.subGroup;
			}
			set
			{
				this.subGroup = value;
			}
		}

		[XmlIgnore]
		public ModelObject FirstObject
		{
			get
			{
				return this.firstObject;
			}
			set
			{
				// Goes through SetField, so assigning an equal value raises no event, and a change
				// passes the previous value, not the new one, to the handlers.
				this.SetField<ModelObject>(ref this.firstObject, value, StringTable.GetString467());
			}
		}

		[XmlIgnore]
		public ModelObject SecondObject
		{
			get
			{
				return this.secondObject;
			}
			set
			{
				// Same change rule as FirstObject, under its own property name from the string
				// table.
				this.SetField<ModelObject>(ref this.secondObject, value, StringTable.GetString468());
			}
		}

		/// <summary>
		/// Returns how many of the two end fragments are set: 0 when neither is set, 2 when both
		/// are, and 1 otherwise.
		/// </summary>
		public int GetFragmentPairCount()
		{
			int count;
			if (this.firstFragment == null && this.secondFragment == null)
			{
				count = 0;
			}
			else if (this.firstFragment != null && this.secondFragment != null)
			{
				count = 2;
			}
			else
			{
				count = 1;
			}
			return count;
		}

		[XmlIgnore]
		public Model3DObjectGroup FragmentGroup
		{
			get
			{
				return this.fragmentGroup;
			}
			set
			{
				this.fragmentGroup = value;
			}
		}

		[XmlIgnore]
		public Fragment3D FirstFragment
		{
			get
			{
				return this.firstFragment;
			}
			set
			{
				this.firstFragment = value;
			}
		}

		[XmlIgnore]
		public Fragment3D SecondFragment
		{
			get
			{
				return this.secondFragment;
			}
			set
			{
				this.secondFragment = value;
			}
		}

		[XmlIgnore]
		public BuildContext DisplaySettings
		{
			get
			{
				return this.displaySettings;
			}
			set
			{
				this.displaySettings = value;
			}
		}

		[XmlIgnore]
		public bool SkipRefresh
		{
			// Checked after every TFlex.Application.DoEvents call; when true, the build loops stop
			// early and return what they have so far.
			get
			{
				return this.displaySettings.cNu;
			}
			set
			{
				this.displaySettings.cNu = value;
			}
		}

		[XmlIgnore]
		public bool ProcessEvents
		{
			// When true, the long build loops pump the application's event queue between fragments
			// so SkipRefresh can be set from the UI while a build is running.
			get
			{
				return this.displaySettings.cNV;
			}
			set
			{
				this.displaySettings.cNV = value;
			}
		}

		[XmlIgnore]
		public bool NeedsUpdate
		{
			get
			{
				return this.needsUpdate;
			}
			set
			{
				this.needsUpdate = value;
			}
		}

		public string GetNamePrefix()
		{
			return this.namePrefix;
		}

		public void SetNamePrefix(string value)
		{
			this.namePrefix = value;
		}

		/// <summary>
		/// Count of the fragment list, or 0 when the list is null.
		/// </summary>
		[XmlIgnore]
		public int FragmentTotal
		{
			get
			{
				int count;
				if (this.fragments != null)
				{
					count = this.fragments.Count;
				}
				else
				{
					count = 0;
				}
				return count;
			}
		}

		/// <summary>
		/// Initialize runs first so that every collection exists before the document is stored.
		/// </summary>
		public ConnectorFragmentBuilder(Document document)
		{
			this.Initialize();
			this.SetDocument(document);
		}

		public ConnectorFragmentBuilder()
		{
			this.Initialize();
		}

		/// <summary>
		/// Forgets both groups without deleting them from the document, and empties the settings
		/// items and the fragment list; StartPaths and resultPaths are kept.
		/// </summary>
		internal void ResetGroups()
		{
			this.fragmentGroup = null;
			this.subGroup = null;
			this.parameters.Items.Clear();
			this.fragments.Clear();
		}

		/// <summary>
		/// True when there is at least one picked path, or when both end fragments are set and a
		/// path can be derived between them.
		/// </summary>
		internal bool HasPaths()
		{
			bool result;
			if ((this.startPaths == null || this.startPaths.Count <= 0) && (this.firstFragment == null || this.secondFragment == null))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Prefers the first picked path. With no picks, it falls back to the first derived path,
		/// but only when both end fragments are set and resultPaths is not empty; otherwise it
		/// returns null.
		/// </summary>
		internal Path3D GetFirstPath()
		{
			Path3D path;
			if (this.startPaths != null && this.startPaths.Count != 0)
			{
				path = this.startPaths.First<PathItem>().A();
			}
			else if (this.firstFragment == null || this.secondFragment == null || this.resultPaths == null || this.resultPaths.Count == 0)
			{
				path = null;
			}
			else
			{
				path = this.resultPaths.First<PathItem>().A();
			}
			return path;
		}

		/// <summary>
		/// Undoes the most recent pick: the entry's B() value says how many trailing settings items
		/// and fragments belong to it. For example, with B() = 3, five items and five fragments,
		/// two of each remain and the last three fragments are deleted from the document.
		/// </summary>
		internal void RemoveLastPath()
		{
			if (this.startPaths == null || this.startPaths.Count == 0)
			{
				return;
			}
			int num = this.startPaths.Last<PathItem>().B();
			this.document.Selection.Deselect(this.startPaths.Last<PathItem>().C());
			this.startPaths.RemoveAt(this.startPaths.Count - 1);
			// Items are removed only when at least num of them exist; with fewer, none are
			// removed, rather than a partial count.
			if (this.parameters.Items.Count >= num)
			{
				for (int i = 0; i < num; i++)
				{
					this.parameters.Items.RemoveAt(this.parameters.Items.Count - 1);
				}
			}
			// The same all-or-nothing rule applies to fragments: with fewer than num, nothing is
			// deleted and the method returns.
			if (this.fragments.Count < num)
			{
				return;
			}
			ObjectArray objectArray = new ObjectArray();
			foreach (Fragment3D fragment3D in this.fragments.GetRange(this.fragments.Count - num, num))
			{
				objectArray.Add(fragment3D);
			}
			// The trailing fragments are deleted from the document before they are dropped from
			// the list, so no document object is left without a list entry while the method runs.
			this.document.DeleteObjects(objectArray, new DeleteOptions(true));
			this.fragments.RemoveRange(this.fragments.Count - num, num);
		}

		/// <summary>
		/// Removes the picked entry whose C() value is the given object and deselects it. Unlike
		/// RemoveLastPath, it leaves settings items and fragments as they are.
		/// </summary>
		internal void RemovePathOf(ModelObject modelObject)
		{
			if (this.startPaths == null || this.startPaths.Count == 0)
			{
				return;
			}
			PathItem pathItem = this.startPaths.Find(item => item.C() == modelObject);
			if (pathItem == null)
			{
				return;
			}
			pathItem.B();
			this.startPaths.Remove(pathItem);
			this.document.Selection.Deselect(pathItem.C());
		}

		/// <summary>
		/// Ignores null paths and paths without segments. Otherwise it records the dimension option
		/// (the last call wins for all paths), passes the source to BendLineBuilder.ReservedHook,
		/// and appends a new entry built from the path, document and source.
		/// </summary>
		internal void AddPath(Path3D path, ModelObject source, BendConstants.DimensionOptions options)
		{
			if (path == null || path.Path3DSegments == null || path.Path3DSegments.Count<Path3D.Path3DSegment>() == 0)
			{
				return;
			}
			this.dimensionOptions = options;
			BendLineBuilder.ReservedHook(source);
			this.startPaths.AddEntry(path, this.document, source);
		}

		/// <summary>
		/// Appends settings items for every derived path, in path order, without clearing Items
		/// first; callers that rebuild from scratch must clear Items themselves.
		/// </summary>
		internal void BuildResultPaths()
		{
			if (this.resultPaths == null || this.resultPaths.Count == 0)
			{
				return;
			}
			foreach (PathItem pathItem in this.resultPaths)
			{
				// Each path's items come from CreateSegments, using the remembered dimension
				// option and the profile's m() setting.
				List<Options> list = ConnectorFragmentBuilder.CreateSegments(pathItem, this.dimensionOptions, this.document, this.parameters.Profile().m());
				if (list != null && list.Count > 0)
				{
					this.parameters.Items.AddRange(list);
				}
			}
		}

		/// <summary>
		/// Builds one settings item per segment of a path, B() items in all, indexing a() from 0 to
		/// B() - 1, so a() must hold at least B() entries. A null item or an empty a() gives an
		/// empty list rather than null.
		/// </summary>
		internal static List<Options> CreateSegments(PathItem pathItem, BendConstants.DimensionOptions options, Document document, BendConstants.DimensionSettings settings)
		{
			List<Options> list;
			if (pathItem == null || pathItem.a() == null || pathItem.a().Count == 0)
			{
				list = new List<Options>();
			}
			else
			{
				List<Options> list2 = new List<Options>(pathItem.B());
				CurveSegment im = pathItem.a().First<CurveSegment>();
				CurveSegment im2 = null;
				CurveSegment im3 = null;
				// A one-segment path stays Single; with more segments the first item becomes
				// First, the loop marks the inner ones Middle, and the final one becomes Last.
				BendConstants.QuadrantKind quadrant = BendConstants.QuadrantKind.Single;
				if (pathItem.B() > 1)
				{
					im2 = pathItem.a()[1];
					quadrant = BendConstants.QuadrantKind.First;
				}
				// The first item sees its next segment (when there is one) and no previous
				// segment.
				list2.Add(BendLineBuilder.BuildAngleData(im, im2, im3, options, false, document, settings));
				list2.Last<Options>().CUk = quadrant;
				// For B() = 4 this loop handles k = 1 and 2, passing next and previous neighbours.
				// For B() = 2 it runs zero times and only the first and last items are built.
				for (int k = 1; k < pathItem.B() - 1; k++)
				{
					CurveSegment im4 = pathItem.a()[k];
					CurveSegment im5 = pathItem.a()[k + 1];
					CurveSegment im6 = pathItem.a()[k - 1];
					list2.Add(BendLineBuilder.BuildAngleData(im4, im5, im6, options, false, document, settings));
					list2.Last<Options>().CUk = BendConstants.QuadrantKind.Middle;
					// Links each new item to the one before it: the new item's CUF takes the
					// previous item's CUE, the previous item's CUf takes the new item's CUE, and
					// CUG copies the previous item's CUg.
					list2.Last<Options>().CUF = list2[list2.Count - 2].CUE;
					list2[list2.Count - 2].CUf = list2.Last<Options>().CUE;
					list2.Last<Options>().CUG = list2[list2.Count - 2].CUg;
				}
				// The last item sees only its previous segment and gets the same neighbour linking
				// as the middle ones.
				if (pathItem.B() > 1)
				{
					CurveSegment im7 = pathItem.a().Last<CurveSegment>();
					CurveSegment im8 = null;
					CurveSegment im9 = pathItem.a()[pathItem.a().Count - 2];
					list2.Add(BendLineBuilder.BuildAngleData(im7, im8, im9, options, false, document, settings));
					list2.Last<Options>().CUk = BendConstants.QuadrantKind.Last;
					list2.Last<Options>().CUF = list2[list2.Count - 2].CUE;
					list2[list2.Count - 2].CUf = list2.Last<Options>().CUE;
					list2.Last<Options>().CUG = list2[list2.Count - 2].CUg;
				}
				// In Angled mode, values within 0.1 of plus or minus 90 are zeroed with their flag
				// set. For example, CUf = 89.95 gives CUo = 1 and CUf = 0. Then a flag is also set
				// when the item has a non-zero value on that side and its CUg (or CUG) is more
				// than 0.1 away from plus or minus 180.
				if (settings == BendConstants.DimensionSettings.Angled)
				{
					for (int l = 0; l < list2.Count; l++)
					{
						if (Math.Abs(Math.Abs(list2[l].CUf) - 90.0) < 0.1)
						{
							list2[l].CUo = 1;
							list2[l].CUf = 0.0;
						}
						if (Math.Abs(Math.Abs(list2[l].CUF) - 90.0) < 0.1)
						{
							list2[l].CUO = 1;
							list2[l].CUF = 0.0;
						}
						// CUo pairs with CUf and CUg; the next block pairs CUO with CUF and CUG in
						// the same way.
						if (Math.Abs(list2[l].CUE) > 0.1 || Math.Abs(list2[l].CUf) > 0.1)
						{
							if (Math.Abs(Math.Abs(list2[l].CUg) - 180.0) > 0.1)
							{
								list2[l].CUo = 1;
							}
						}
						if (Math.Abs(list2[l].CUE) > 0.1 || Math.Abs(list2[l].CUF) > 0.1)
						{
							if (Math.Abs(Math.Abs(list2[l].CUG) - 180.0) > 0.1)
							{
								list2[l].CUO = 1;
							}
						}
					}
				}
				list = list2;
			}
			return list;
		}

		/// <summary>
		/// Drops every picked path and its selection and empties the settings items; fragments and
		/// groups remain in the document and in the list.
		/// </summary>
		internal void ClearAll()
		{
			this.document.Selection.DeselectAll();
			this.startPaths.Clear();
			this.parameters.Items.Clear();
		}

		/// <summary>
		/// Clears the fields directly, so no change events are raised for FirstObject or
		/// SecondObject.
		/// </summary>
		internal void ClearObjects()
		{
			this.firstObject = null;
			this.secondObject = null;
			this.firstFragment = null;
			this.secondFragment = null;
		}

		/// <summary>
		/// Passes each non-null fragment to FragmentOps.A with both flags false; the list itself is
		/// not changed.
		/// </summary>
		internal void ReleaseFragments()
		{
			foreach (Fragment3D fragment3D in this.fragments)
			{
				if (fragment3D == null)
				{
					continue;
				}
				FragmentOps.A(fragment3D, false, false);
			}
		}

		/// <summary>
		/// Nulls each slot before clearing the list; no document objects are deleted here.
		/// </summary>
		internal void ClearFragmentList()
		{
			for (int i = 0; i < this.fragments.Count; i++)
			{
				this.fragments[i] = null;
			}
			this.fragments.Clear();
		}

		internal void FlushPending()
		{
		}

		/// <summary>
		/// Shared by both constructors and by ReadXml, so a read replaces all paths, settings and
		/// fragment references with fresh, empty ones.
		/// </summary>
		private void Initialize()
		{
			this.startPaths = new PathEntryList();
			this.resultPaths = new PathEntryList();
			this.parameters = new PostSettings();
			this.fragments = new List<Fragment3D>();
			this.version = 0;
			this.needsUpdate = false;
			this.namePrefix = StringTable.GetString471();
		}

		public void SetDocument(Document document)
		{
			this.document = document;
		}

		/// <summary>
		/// Delegates to BuildAndPlaceFragments.
		/// </summary>
		public List<Fragment3D> BuildFragments(Document document, bool refresh)
		{
			return this.BuildAndPlaceFragments();
		}

		/// <summary>
		/// Produces preview decorations for the chain. It first checks that every fitting the
		/// current check mode needs is present, and returns an empty list otherwise. It then
		/// creates or extends the fragments without highlighting and adds decorations for the
		/// connectors found in each fragment. Bend decorations are appended for the standard and
		/// mirrored layouts.
		/// </summary>
		public List<Decoration> CreateDecorations(bool highlighted)
		{
			List<Decoration> list = new List<Decoration>();
			// Required fittings per mode: Frame needs cMF, cMe and cME; Panels needs cMf, cMG and
			// cMe; Posts needs cMG and cMe; Mesh needs cMg. Catalog and other modes pass this
			// check.
			if (this.parameters.Profile().J() == BendConstants.CheckMode.Frame && (this.parameters.Fittings().cMF == null || this.parameters.Fittings().cMe == null || this.parameters.Fittings().cME == null) || this.parameters.Profile().J() == BendConstants.CheckMode.Panels && (this.parameters.Fittings().cMf == null || this.parameters.Fittings().cMG == null || this.parameters.Fittings().cMe == null) || this.parameters.Profile().J() == BendConstants.CheckMode.Posts && (this.parameters.Fittings().cMG == null || this.parameters.Fittings().cMe == null) || this.parameters.Profile().J() == BendConstants.CheckMode.Mesh && this.parameters.Fittings().cMg == null)
			{
				return list;
			}
			// An empty list means a full build from all paths; otherwise only paths beyond the
			// current fragment count are added as new fragments.
			if (this.fragments == null || this.fragments.Count == 0)
			{
				this.CreateAllFragments(false);
			}
			else
			{
				this.AppendFragments(false);
			}
			if (this.fragments == null || this.fragments.Count == 0)
			{
				return list;
			}
			this.isRebuilt = true;
			App.Naming.DocumentHelper.A(this.document);
			for (int i = 0; i < this.fragments.Count; i++)
			{
				Fragment3D fragment3D = this.fragments[i];
				if (fragment3D == null)
				{
					continue;
				}
				// Each mode looks up connectors by name in the fragment and decorates them with
				// the matching fitting. The shared connector named by GetString474 is added only
				// for the Standard and Mirrored layouts.
				switch (this.parameters.Profile().J())
				{
					case BendConstants.CheckMode.Frame:
					{
						List<LCS> list2 = ConnectorLookup.a(fragment3D, StringTable.GetString472());
						list.AddRange(this.CreateDecorationsFor(list2, this.parameters.Fittings().cME, highlighted));
						List<LCS> list3 = ConnectorLookup.a(fragment3D, StringTable.GetString473());
						list.AddRange(this.CreateDecorationsFor(list3, this.parameters.Fittings().cMF, highlighted));
						if (this.parameters.Profile().L() != BendConstants.LayoutKind.Standard && this.parameters.Profile().L() != BendConstants.LayoutKind.Mirrored)
						{
							break;
						}
						List<LCS> list4 = ConnectorLookup.a(fragment3D, StringTable.GetString474());
						list.AddRange(this.CreateDecorationsFor(list4, this.parameters.Fittings().cMe, highlighted));
						break;
					}
					case BendConstants.CheckMode.Posts:
					{
						List<LCS> list5 = ConnectorLookup.a(fragment3D, StringTable.GetString5());
						list.AddRange(this.CreateDecorationsFor(list5, this.parameters.Fittings().cMG, highlighted));
						if (this.parameters.Profile().L() != BendConstants.LayoutKind.Standard && this.parameters.Profile().L() != BendConstants.LayoutKind.Mirrored)
						{
							break;
						}
						List<LCS> list6 = ConnectorLookup.a(fragment3D, StringTable.GetString474());
						list.AddRange(this.CreateDecorationsFor(list6, this.parameters.Fittings().cMe, highlighted));
						break;
					}
					case BendConstants.CheckMode.Panels:
					{
						List<LCS> list7 = ConnectorLookup.a(fragment3D, StringTable.GetString475());
						list.AddRange(this.CreateDecorationsFor(list7, this.parameters.Fittings().cMf, highlighted));
						List<LCS> list8 = ConnectorLookup.a(fragment3D, StringTable.GetString476());
						list.AddRange(this.CreateDecorationsFor(list8, this.parameters.Fittings().cMG, highlighted));
						if (this.parameters.Profile().L() != BendConstants.LayoutKind.Standard && this.parameters.Profile().L() != BendConstants.LayoutKind.Mirrored)
						{
							break;
						}
						List<LCS> list9 = ConnectorLookup.a(fragment3D, StringTable.GetString474());
						list.AddRange(this.CreateDecorationsFor(list9, this.parameters.Fittings().cMe, highlighted));
						break;
					}
					case BendConstants.CheckMode.Mesh:
					{
						List<LCS> list10 = ConnectorLookup.a(fragment3D, StringTable.GetString5());
						list.AddRange(this.CreateDecorationsFor(list10, this.parameters.Fittings().cMg, highlighted));
						List<LCS> list11 = ConnectorLookup.a(fragment3D, StringTable.GetString477());
						list.AddRange(this.CreateDecorationsFor(list11, this.parameters.Fittings().cMg, highlighted));
						break;
					}
					case BendConstants.CheckMode.Catalog:
					{
						// Catalog decorations need a settings item at index i and at least one
						// picked path; fragments derived only between two end fragments get no
						// decoration here.
						bool flag = this.HasSegmentSettings(i);
						if (flag)
						{
							List<LCS> list12 = ConnectorLookup.a(fragment3D, StringTable.GetString478());
							// Size defaults to the item's CUh and is replaced by the real value of
							// the named parameter of the first connector found, when that
							// parameter exists.
							double d = this.parameters.Items[i].CUh;
							if (list12 != null && list12.Count > 0)
							{
								ConnectorParameters connectorParameters = list12[0].ConnectorParameters;
								if (connectorParameters != null)
								{
									int num = connectorParameters.Find(StringTable.GetString243());
									if (num >= 0)
									{
										d = connectorParameters.GetRealValue(num);
									}
								}
							}
							list.AddRange(this.CreateConnectorDecorations(list12, this.CreateAngleLabel(this.parameters.Items[i].CUE), d, this.parameters.Items[i].CUE, highlighted));
							// Start connectors are decorated only on Single or First segments, and
							// end connectors only on Single or Last segments, so inner segments of
							// a chain get neither.
							if (this.parameters.Items[i].CUk == BendConstants.QuadrantKind.Single || this.parameters.Items[i].CUk == BendConstants.QuadrantKind.First)
							{
								List<LCS> list13 = ConnectorLookup.a(fragment3D, StringTable.GetString479());
								double d2 = 50.0;
								list.AddRange(this.CreateConnectorDecorations(list13, this.CreateAlignLabel(this.parameters.Profile().n(), false), d2, 0.0, highlighted));
							}
							if (this.parameters.Items[i].CUk == BendConstants.QuadrantKind.Single || this.parameters.Items[i].CUk == BendConstants.QuadrantKind.Last)
							{
								List<LCS> list14 = ConnectorLookup.a(fragment3D, StringTable.GetString480());
								double d3 = 50.0;
								list.AddRange(this.CreateConnectorDecorations(list14, this.CreateAlignLabel(this.parameters.Profile().n(), false), d3, 0.0, highlighted));
							}
							if (this.parameters.Profile().K() == BendConstants.aeh)
							{
								List<LCS> list15 = ConnectorLookup.a(fragment3D, StringTable.GetString481());
								list.AddRange(this.CreateConnectorDecorations(list15, this.CreateAlignLabel(BendConstants.AlignMode.Left, true), 50.0, 0.0, highlighted));
							}
						}
						break;
					}
					// Modes without a case skip to the next fragment.
					default:
					{
						continue;
					}
				}
			}
			// Bend decorations use settings derived from the fittings and profile: the mode
			// becomes chc when the profile's g() is 0, and the kind becomes chd for the Mirrored
			// layout. BuildBendFragments appends into the same list, with fragmentGroup as the
			// target group.
			if (this.parameters.Profile().L() == BendConstants.LayoutKind.Standard || this.parameters.Profile().L() == BendConstants.LayoutKind.Mirrored)
			{
				if (this.parameters.Profile().J() == BendConstants.CheckMode.Frame || this.parameters.Profile().J() == BendConstants.CheckMode.Panels || this.parameters.Profile().J() == BendConstants.CheckMode.Posts)
				{
					ParameterDialogs.Settings settings = new ParameterDialogs.Settings();
					settings.CUb = this.parameters.Fittings().K();
					settings.CUC = this.parameters.Profile().h();
					settings.CUD = BendLineBuilder.ComputeOffset(this.parameters.Profile(), this.parameters.Coating(), this.parameters.Visible());
					settings.CUB = ParameterDialogs.Settings.Mode.chC;
					if (this.parameters.Profile().g() == 0)
					{
						settings.CUB = ParameterDialogs.Settings.Mode.chc;
					}
					settings.CUc = ParameterDialogs.Settings.Kind.chD;
					if (this.parameters.Profile().L() == BendConstants.LayoutKind.Mirrored)
					{
						settings.CUc = ParameterDialogs.Settings.Kind.chd;
					}
					BendLineBuilder.BuildBendFragments(this.document, this.fragments, this.parameters.Fittings().cMe, this.fragmentGroup, true, settings, highlighted, this.parameters, this.resultPaths, list);
				}
			}
			return list;
		}

		/// <summary>
		/// True only when picked paths exist and the settings list has an item at the given index.
		/// </summary>
		private bool HasSegmentSettings(int index)
		{
			bool result;
			if (this.startPaths == null || this.startPaths.Count == 0 || index >= this.parameters.Items.Count)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// The label's length is (profile A() - coating upper - profile b() - profile c())
		/// multiplied by the cosine of AngleHelper.a(angle). For example, a difference of 100 with
		/// a cosine of 0.5 gives 50.
		/// </summary>
		private ParameterValue CreateAngleLabel(double angle)
		{
			LabelBuilder labelBuilder = new LabelBuilder();
			labelBuilder.A(av.Leader);
			labelBuilder.a(8.0);
			labelBuilder.A((this.parameters.Profile().A() - this.parameters.Coating().GetUpper() - this.parameters.Profile().b() - this.parameters.Profile().c()) * Math.Cos(AngleHelper.a(angle)));
			return ParameterValue.A(labelBuilder);
		}

		/// <summary>
		/// Starts from the values 45 and 50. A Left or Right profile alignment then sends 50 and
		/// 50, and compact sends 50 and 25 last. The result depends on the profile's alignment,
		/// read from the settings, as well as on the compact flag.
		/// </summary>
		private ParameterValue CreateAlignLabel(BendConstants.AlignMode alignMode, bool compact = false)
		{
			LabelBuilder labelBuilder = new LabelBuilder();
			labelBuilder.A(av.Leader);
			labelBuilder.a(45.0);
			labelBuilder.A(50.0);
			if (this.parameters.Profile().n() == BendConstants.AlignMode.Left || this.parameters.Profile().n() == BendConstants.AlignMode.Right)
			{
				labelBuilder.a(50.0);
				labelBuilder.A(50.0);
			}
			if (compact)
			{
				labelBuilder.a(50.0);
				labelBuilder.A(25.0);
			}
			return ParameterValue.A(labelBuilder);
		}

		/// <summary>
		/// Extends a non-empty fragment list. Existing fragments first receive fresh parameters,
		/// then only the segments of result paths beyond the current fragment count are built. The
		/// new fragments are numbered from the old count and appended, so existing indices keep
		/// their settings items.
		/// </summary>
		private void AppendFragments(bool highlighted)
		{
			if (this.fragments == null || this.fragments.Count == 0)
			{
				return;
			}
			this.UpdateFragmentParameters();
			Quad quad = this.CollectNewSegments();
			if (quad == null || quad.C() == 0)
			{
				return;
			}
			BendLineBuilder.ResolveLabel(this.parameters.Profile().J(), this.parameters.Profile().T());
			int count = this.fragments.Count;
			this.fragments.AddRange(BendLineBuilder.BuildFragmentsFromChain(this, this.document, this.fragmentName, quad, count, highlighted, 0, 1));
		}

		/// <summary>
		/// Pushes the current settings into every fragment in order. A null slot at i &gt; 0 passes
		/// edge parameters built for index i to the fragment before it. A live fragment gets the
		/// full parameter list and is regenerated.
		/// </summary>
		private void UpdateFragmentParameters()
		{
			for (int i = 0; i < this.fragments.Count; i++)
			{
				if (this.fragments[i] == null)
				{
					if (i > 0)
					{
						FragmentConnection.A(this.document, this.fragments[i - 1], ConnectorFragmentBuilder.BuildEdgeParameters(i, this, i, this.fragments.Count));
					}
				}
				else
				{
					FragmentConnection.A(this.document, this.fragments[i], ConnectorFragmentBuilder.BuildParameterList(i, this, i, this.fragments.Count, 0, 1));
					this.fragments[i].Regenerate(App.Naming.DocumentHelper.cgd);
					// When ProcessEvents is on, the UI is pumped after each fragment, and a
					// SkipRefresh request stops the update, leaving later fragments with their old
					// parameters.
					if (this.ProcessEvents)
					{
						TFlex.Application.DoEvents();
						if (this.SkipRefresh)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the derived paths and all settings items. It returns segment data only for
		/// result paths whose index is at or beyond the fragment count. With no new paths, the four
		/// lists stay null and the Quad is built from nulls.
		/// </summary>
		private Quad CollectNewSegments()
		{
			List<LCS> list = null;
			List<Node3D> list2 = null;
			List<Node3D> list3 = null;
			List<CurveKind> list4 = null;
			this.resultPaths = this.BuildPaths(this.startPaths);
			// BuildResultPaths appends settings items for all result paths, so the items are
			// cleared first.
			this.parameters.Items.Clear();
			this.BuildResultPaths();
			// For example, with three fragments and five result paths, only paths 3 and 4
			// contribute segments.
			if (this.resultPaths.Count > this.fragments.Count)
			{
				list = new List<LCS>();
				list2 = new List<Node3D>();
				list3 = new List<Node3D>();
				list4 = new List<CurveKind>();
				for (int i = this.fragments.Count; i < this.resultPaths.Count; i++)
				{
					// Each triple is split across four parallel lists, so entry n in every list
					// describes the same segment.
					List<Triple> list9 = ConnectorFragmentBuilder.CreateSegmentItems(this.resultPaths[i], this.document);
					foreach (Triple triple in list9)
					{
						list.Add(triple.A());
						list2.Add(triple.a());
						list3.Add(triple.B());
						list4.Add(triple.b());
					}
				}
			}
			Quad quad = new Quad(list, list2, list3, list4);
			return quad;
		}

		/// <summary>
		/// Derives the result paths. Without picked paths it builds one path between the two end
		/// fragments, when both fragments and both side settings exist. With picked paths, each one
		/// becomes a path between the fragments, a derived path, or is kept unchanged, depending on
		/// the state. The output is a new list; sourcePaths is not changed.
		/// </summary>
		public PathEntryList BuildPaths(PathEntryList sourcePaths)
		{
			PathEntryList result = new PathEntryList();
			// Tolerance passed to EdgeFactory.A when finding which index of a picked path meets
			// each end fragment.
			double num = 1E-05;
			if (sourcePaths == null || sourcePaths.Count == 0)
			{
				if (this.firstFragment != null && this.secondFragment != null && this.parameters.PrimarySettings != null && this.parameters.SecondarySettings != null)
				{
					string name = BendLineBuilder.FragmentLabel(this.parameters);
					Path3D path3D;
					// Evaluate() selects the variant that takes a flange offset computed from the
					// finish, profile and primary side; the other variant takes a flag and an
					// extra offset.
					if (this.parameters.Evaluate())
					{
						path3D = EdgeFactory.A(this.firstFragment, this.secondFragment, null, 0, this.parameters.SecondarySettings.LastIndex, this.parameters.PrimarySettings.FirstIndex, BendLineBuilder.ComputeFlangeOffset(this.parameters.Finish(), this.parameters.Profile(), this.parameters.PrimarySettings.GetLabel(), this.parameters.PrimarySettings.GetLegend()), name);
					}
					else
					{
						double offset = 0.0;
						// The extra offset applies only to Catalog profiles with one of two named
						// profiles: AngleHelper.a(cMW, G()) / 2 + 13.95; all other profiles use 0.
						if (this.parameters != null && this.parameters.Profile().J() == BendConstants.CheckMode.Catalog && (this.parameters.Profile().j() == StringTable.GetString482() || this.parameters.Profile().j() == StringTable.GetString274()))
						{
							offset = AngleHelper.a(this.parameters.PrimarySettings.GetLabel().cMW, this.parameters.PrimarySettings.GetLabel().G()) / 2.0 + 13.95;
						}
						path3D = EdgeFactory.A(this.firstFragment, this.secondFragment, null, 0, this.parameters.SecondarySettings.LastIndex, this.parameters.PrimarySettings.FirstIndex, true, name, offset);
					}
					if (path3D != null)
					{
						// The new entry is built with the derived path both as its path and as its
						// source object.
						PathItem item = new PathItem(path3D, this.document, path3D);
						result.Add(item);
					}
				}
			}
			else
			{
				foreach (PathItem item in sourcePaths)
				{
					if (this.firstFragment != null && this.secondFragment != null && this.parameters.PrimarySettings != null && this.parameters.SecondarySettings != null)
					{
						// Every path between fragments is built with the same +Y reference
						// direction.
						BaseDirection direction = new Direction(0.0, 1.0, 0.0);
						int startIndex = EdgeFactory.A(item.A(), this.firstFragment, PathEndKind.cIU, num);
						int endIndex = EdgeFactory.A(item.A(), this.secondFragment, PathEndKind.cIu, num);
						bool swapped = false;
						// If the first fragment meets the picked path at a later index than the
						// second (say 3 against 1), the two fragment fields are swapped and the
						// indices recomputed. The swap persists in the builder, so later entries
						// and later calls see the new order.
						if (startIndex > endIndex)
						{
							swapped = true;
							Fragment3D fragment3D = this.firstFragment;
							this.firstFragment = this.secondFragment;
							this.secondFragment = fragment3D;
							startIndex = EdgeFactory.A(item.A(), this.firstFragment, PathEndKind.cIU, num);
							endIndex = EdgeFactory.A(item.A(), this.secondFragment, PathEndKind.cIu, num);
						}
						List<double> list = new List<double>();
						// Each side's length is Repeat times (side length minus flange offset).
						// For example, Repeat 2, side length 500 and offset 20 give 960. The
						// lengths are swapped together with the fragments so each stays with its
						// own side.
						list.Add((double)this.parameters.PrimarySettings.Repeat * (BendLineBuilder.ComputeSideLength(this.parameters.PrimarySettings.GetFrame().A(), this.parameters.PrimarySettings.GetFrame().B(), this.parameters.PrimarySettings.GetLabel(), this.parameters.PrimarySettings.GetLegend(), this.parameters.PrimarySettings.GetLegend().aYC) - BendLineBuilder.ComputeFlangeOffset(this.parameters.PrimarySettings.GetFrame().D(), this.parameters.PrimarySettings.GetFrame().d(), this.parameters.PrimarySettings.GetLabel(), this.parameters.PrimarySettings.GetLegend())));
						list.Add((double)this.parameters.SecondarySettings.Repeat * (BendLineBuilder.ComputeSideLength(this.parameters.SecondarySettings.GetFrame().A(), this.parameters.SecondarySettings.GetFrame().B(), this.parameters.SecondarySettings.GetLabel(), this.parameters.SecondarySettings.GetLegend(), this.parameters.SecondarySettings.GetLegend().aYC) - BendLineBuilder.ComputeFlangeOffset(this.parameters.SecondarySettings.GetFrame().D(), this.parameters.SecondarySettings.GetFrame().d(), this.parameters.SecondarySettings.GetLabel(), this.parameters.SecondarySettings.GetLegend())));
						if (swapped)
						{
							double first = list[0];
							list[0] = list[1];
							list[1] = first;
						}
						// The sign passed to EdgeFactory is -1 after a swap and 1 otherwise.
						int sign = (!swapped) ? (1) : (-1);
						// Each side's special mode is derived from its frame values and its
						// legend's aYa kind and passed separately.
						bool primaryMode = BendLineBuilder.IsSpecialConnectorMode(this.parameters.PrimarySettings.GetFrame().d(), this.parameters.PrimarySettings.GetFrame().D(), this.parameters.PrimarySettings.GetLegend().aYa);
						bool secondaryMode = BendLineBuilder.IsSpecialConnectorMode(this.parameters.SecondarySettings.GetFrame().d(), this.parameters.SecondarySettings.GetFrame().D(), this.parameters.SecondarySettings.GetLegend().aYa);
						double offset = 0.0;
						// Same extra offset formula as the fragment-pair branch, tested against a
						// different pair of profile names.
						if (this.parameters != null && this.parameters.Profile().J() == BendConstants.CheckMode.Catalog && (this.parameters.Profile().j() == StringTable.GetString273() || this.parameters.Profile().j() == StringTable.GetString274()))
						{
							offset = AngleHelper.a(this.parameters.PrimarySettings.GetLabel().cMW, this.parameters.PrimarySettings.GetLabel().G()) / 2.0 + 13.95;
						}
						Path3D path3D2 = EdgeFactory.A(this.firstFragment, this.secondFragment, item.A(), list, startIndex, endIndex, false, false, direction, this.parameters.SecondarySettings.LastIndex, this.parameters.PrimarySettings.FirstIndex, this.document, primaryMode, secondaryMode, sign, BendLineBuilder.FragmentLabel(this.parameters), offset);
						if (path3D2 != null)
						{
							PathItem item2 = new PathItem(path3D2, this.document, path3D2);
							result.Add(item2);
						}
					}
					else if (this.parameters.Evaluate() && this.dimensionOptions != BendConstants.DimensionOptions.Original)
					{
						Path3D path3D3 = EdgeFactory.A(item.A(), this.parameters.Finish().c(), this.document, 1);
						if (path3D3 != null)
						{
							PathItem item3 = new PathItem(path3D3, this.document, path3D3);
							result.Add(item3);
						}
					}
					else
					{
						result.Add(item);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Counts ArcEdge segments across all result paths; straight segments are not counted.
		/// </summary>
		internal int CountBendItems()
		{
			int num = 0;
			foreach (PathItem current in this.resultPaths)
			{
				foreach (CurveSegment current2 in current.a())
				{
					if (current2 is ArcEdge)
					{
						num++;
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Counts ArcEdge segments across all result paths by the same rule.
		/// </summary>
		internal int CountBendItemsCached()
		{
			int num = 0;
			foreach (PathItem current in this.resultPaths)
			{
				foreach (CurveSegment current2 in current.a())
				{
					if (current2 is ArcEdge)
					{
						num++;
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Counts result paths by enumeration, giving the same value as resultPaths.Count.
		/// </summary>
		internal int CountPaths()
		{
			int num = 0;
			foreach (PathItem current in this.resultPaths)
			{
				num++;
			}
			return num;
		}

		/// <summary>
		/// Builds decorations for each connector with a four-value list whose entries 1 and 3 carry
		/// the angle and entries 0 and 2 stay 0. The size is multiplied by the factor
		/// global::a.DocumentHelper.A returns for the document. Missing connectors or a null label
		/// give an empty list.
		/// </summary>
		private List<Decoration> CreateConnectorDecorations(List<LCS> connectors, ParameterValue label, double size, double angle, bool highlighted)
		{
			List<Decoration> list = new List<Decoration>();
			if (connectors == null || connectors.Count == 0 || label == null)
			{
				return list;
			}
			// Both colours default to aem; highlighting switches them to aeN and aen.
			Color color = BendConstants.aem;
			Color color2 = BendConstants.aem;
			if (highlighted)
			{
				color = BendConstants.aeN;
				color2 = BendConstants.aen;
			}
			foreach (LCS current in connectors)
			{
				List<double> list2 = Enumerable.ToList(Enumerable.Repeat<double>(0.0, 4));
				list2[1] = angle;
				list2[3] = angle;
				list.AddRange(BendLineBuilder.BuildConnectorDecorations(this.document, current, label, size * global::a.DocumentHelper.A(this.document), list2, 0.0, 0.0, 0.0, color, color2));
			}
			return list;
		}

		/// <summary>
		/// Passes all connectors to BendLineBuilder.BuildDecorations in one call, with the same
		/// colour rule as CreateConnectorDecorations; empty input or a null label returns an empty
		/// list.
		/// </summary>
		private List<Decoration> CreateDecorationsFor(List<LCS> connectors, ParameterValue label, bool highlighted)
		{
			List<Decoration> list = new List<Decoration>();
			if (connectors == null || connectors.Count == 0 || label == null)
			{
				return list;
			}
			Color color = BendConstants.aem;
			Color color2 = BendConstants.aem;
			if (highlighted)
			{
				color = BendConstants.aeN;
				color2 = BendConstants.aen;
			}
			list.AddRange(BendLineBuilder.BuildDecorations(connectors, label, this.document, color, color2));
			return list;
		}

		/// <summary>
		/// Replaces the fragment list with one built from all result paths and numbered from 0.
		/// When no segments are collected, the old list is kept.
		/// </summary>
		private void CreateAllFragments(bool highlighted)
		{
			Quad quad = this.CollectAllSegments();
			if (quad == null || quad.C() == 0)
			{
				return;
			}
			this.fragments = BendLineBuilder.BuildFragmentsFromChain(this, this.document, this.fragmentName, quad, 0, highlighted, 0, 1);
		}

		/// <summary>
		/// Rebuilds the derived paths, appends their settings items, and flattens the segment data
		/// of every result path into four index-aligned lists. Items is not cleared here, so the
		/// caller's state decides whether items accumulate.
		/// </summary>
		public Quad CollectAllSegments()
		{
			List<LCS> list = new List<LCS>();
			List<Node3D> list2 = new List<Node3D>();
			List<Node3D> list3 = new List<Node3D>();
			List<CurveKind> list4 = new List<CurveKind>();
			this.resultPaths = this.BuildPaths(this.startPaths);
			this.BuildResultPaths();
			for (int i = 0; i < this.resultPaths.Count; i++)
			{
				List<Triple> list5 = ConnectorFragmentBuilder.CreateSegmentItems(this.resultPaths[i], this.document);
				foreach (Triple current in list5)
				{
					list.Add(current.A());
					list2.Add(current.a());
					list3.Add(current.B());
					list4.Add(current.b());
				}
			}
			Quad result = new Quad(list, list2, list3, list4);
			return result;
		}

		/// <summary>
		/// Produces one triple per segment, using the whole path for one-segment paths and the body
		/// edge at index f() otherwise. The LCS Y direction of each triple seeds the next, starting
		/// from +Y, so orientations carry along the chain. A segment whose triple is null is
		/// skipped and leaves the direction unchanged.
		/// </summary>
		public static List<Triple> CreateSegmentItems(PathItem pathItem, Document document)
		{
			List<Triple> list = new List<Triple>();
			Direction direction = new Direction(0.0, 1.0, 0.0);
			for (int i = 0; i < pathItem.B(); i++)
			{
				CurveSegment segment = pathItem.a()[i];
				Path3D path;
				if (pathItem.B() == 1)
				{
					path = pathItem.A();
				}
				else
				{
					path = ConnectorLookup.A((pathItem.A().Geometry.Contour as ModelBodies)[0].Edges[segment.f()], document, false, false);
				}
				Triple triple = BendLineBuilder.CreatePathLcs(path, document, direction);
				if (triple != null)
				{
					list.Add(triple);
					direction = new Direction(triple.A().Geometry.DirectionY);
				}
			}
			return list;
		}

		/// <summary>
		/// Final placement of the chain. It uses the same fitting checks as CreateDecorations, and
		/// Catalog also needs a non-empty profile name. It creates or extends the fragments with
		/// highlighting, makes sure the groups exist, and shows, regenerates and groups each
		/// fragment. It returns the fragments attached to them, not the chain fragments themselves,
		/// which stay in Fragments.
		/// </summary>
		public List<Fragment3D> BuildAndPlaceFragments()
		{
			List<Fragment3D> list = new List<Fragment3D>();
			if (this.parameters.Profile().J() == BendConstants.CheckMode.Frame && (this.parameters.Fittings().cMF == null || this.parameters.Fittings().cMe == null || this.parameters.Fittings().cME == null) || this.parameters.Profile().J() == BendConstants.CheckMode.Panels && (this.parameters.Fittings().cMf == null || this.parameters.Fittings().cMG == null || this.parameters.Fittings().cMe == null) || this.parameters.Profile().J() == BendConstants.CheckMode.Posts && (this.parameters.Fittings().cMG == null || this.parameters.Fittings().cMe == null) || this.parameters.Profile().J() == BendConstants.CheckMode.Mesh && this.parameters.Fittings().cMg == null || this.parameters.Profile().J() == BendConstants.CheckMode.Catalog && string.IsNullOrEmpty(this.parameters.Profile().j()))
			{
				return list;
			}
			if (this.fragments == null || this.fragments.Count == 0)
			{
				this.CreateAllFragments(true);
			}
			else
			{
				this.AppendFragments(true);
			}
			if (this.fragments == null || this.fragments.Count == 0)
			{
				return list;
			}
			// A SkipRefresh request made while fragments were being built ends the method before
			// any grouping or attaching is done.
			if (this.ProcessEvents)
			{
				TFlex.Application.DoEvents();
				if (this.SkipRefresh)
				{
					return list;
				}
			}
			this.EnsureGroups();
			App.Naming.DocumentHelper.A(this.document);
			if (this.parameters.Profile().J() == BendConstants.CheckMode.Catalog)
			{
				// The label and marker fragment paths are computed once and reused for every
				// fragment; an empty path means that kind of fragment is not attached.
				string text = BendLineBuilder.BuildLabelPath(BendConstants.B(this.parameters.Profile().j()));
				string name = BendLineBuilder.BuildSimplePath(this.parameters.Profile().K());
				foreach (Fragment3D fragment3D in this.fragments)
				{
					if (fragment3D == null)
					{
						continue;
					}
					fragment3D.VisibleInScene = true;
					// Only Catalog fragments are marked for inclusion in the new bill of materials
					// here.
					fragment3D.IncludeInNewBom = IncludeInBom.Include;
					fragment3D.Regenerate(App.Naming.DocumentHelper.cgd);
					if (this.fragmentGroup != null)
					{
						this.fragmentGroup.Add(fragment3D);
					}
					list.AddRange(this.AddLabelFragments(fragment3D, this.subGroup, text, name));
					// The document helper runs after each fragment, so a cancellation through
					// SkipRefresh leaves a consistent state with the attached fragments placed so
					// far returned.
					App.Naming.DocumentHelper.A(this.document);
					if (this.ProcessEvents)
					{
						TFlex.Application.DoEvents();
						if (this.SkipRefresh)
						{
							return list;
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < this.fragments.Count; i++)
				{
					Fragment3D fragment3D = this.fragments[i];
					if (fragment3D == null)
					{
						continue;
					}
					fragment3D.VisibleInScene = true;
					fragment3D.Regenerate(App.Naming.DocumentHelper.cgd);
					if (this.fragmentGroup != null)
					{
						this.fragmentGroup.Add(fragment3D);
					}
					list.AddRange(this.AddConnectorFragments(fragment3D, this.subGroup));
					App.Naming.DocumentHelper.A(this.document);
					if (this.ProcessEvents)
					{
						TFlex.Application.DoEvents();
						if (this.SkipRefresh)
						{
							return list;
						}
					}
				}
				// Bend fragments are placed in subGroup with the same mode rule as
				// CreateDecorations but without setting the kind. Their decorations go into a
				// local list that is not returned.
				if (this.parameters.Profile().L() == BendConstants.LayoutKind.Standard || this.parameters.Profile().L() == BendConstants.LayoutKind.Mirrored)
				{
					if (this.parameters.Profile().J() == BendConstants.CheckMode.Frame || this.parameters.Profile().J() == BendConstants.CheckMode.Panels || this.parameters.Profile().J() == BendConstants.CheckMode.Posts)
					{
						ParameterDialogs.Settings settings = new ParameterDialogs.Settings();
						settings.CUb = this.parameters.Fittings().K();
						settings.CUC = this.parameters.Profile().h();
						settings.CUD = BendLineBuilder.ComputeOffset(this.parameters.Profile(), this.parameters.Coating(), this.parameters.Visible());
						settings.CUB = ParameterDialogs.Settings.Mode.chC;
						if (this.parameters.Profile().g() == 0)
						{
							settings.CUB = ParameterDialogs.Settings.Mode.chc;
						}
						List<Decoration> list2 = new List<Decoration>();
						BendLineBuilder.BuildBendFragments(this.document, this.fragments, this.parameters.Fittings().cMe, this.subGroup, false, settings, false, this.parameters, this.resultPaths, list2);
						App.Naming.DocumentHelper.A(this.document);
						if (this.ProcessEvents)
						{
							TFlex.Application.DoEvents();
							if (this.SkipRefresh)
							{
								return list;
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Sets the save-to-assembly flag and the matching folder (adH when saving to the assembly,
		/// the empty-table string otherwise) on every non-null fragment, then shows and regenerates
		/// it.
		/// </summary>
		internal void ApplyAssemblySaveMode(bool saveToAssembly)
		{
			for (int i = 0; i < this.fragments.Count; i++)
			{
				Fragment3D fragment3D = this.fragments[i];
				if (fragment3D == null)
				{
					continue;
				}
				fragment3D.SaveFragmentToAssemblyFolder = saveToAssembly;
				fragment3D.FragmentFileFolder = ((!saveToAssembly) ? (StringTable.GetString0()) : (BendConstants.adH));
				fragment3D.VisibleInScene = true;
				fragment3D.Regenerate(App.Naming.DocumentHelper.cgd);
			}
		}

		/// <summary>
		/// Creates the outer group when it is missing, then, only when subGroup is missing, creates
		/// it with suffix 1 and nests it in the outer group. Once both exist, repeated calls change
		/// nothing.
		/// </summary>
		internal void EnsureGroups()
		{
			int num = 1;
			if (this.fragmentGroup == null)
			{
				string name = NameHelper.A(global::a.DocumentHelper.A(this.document, StringTable.GetString4() + BendConstants.adC));
				this.fragmentGroup = new Model3DObjectGroup(this.document, name, ObjectType.Model3D);
			}
			if (this.subGroup != null)
			{
				return;
			}
			this.subGroup = new Model3DObjectGroup(this.document, BendConstants.adD + StringTable.GetString3() + BendConstants.adC + StringTable.GetString3() + num, ObjectType.Model3D);
			if (this.fragmentGroup == null)
			{
				return;
			}
			this.fragmentGroup.Add(this.subGroup);
		}

		/// <summary>
		/// Adds every non-null fragment to the outer group when that group exists, running the
		/// document helper after each one.
		/// </summary>
		internal void AddFragmentsToGroup()
		{
			for (int i = 0; i < this.fragments.Count; i++)
			{
				Fragment3D fragment3D = this.fragments[i];
				if (fragment3D == null)
				{
					continue;
				}
				if (this.fragmentGroup != null)
				{
					this.fragmentGroup.Add(fragment3D);
				}
				App.Naming.DocumentHelper.A(this.document);
			}
		}

		/// <summary>
		/// Attaches a label fragment and then a marker fragment to one chain fragment, each through
		/// FragmentOps.A with a single connector descriptor. list2 collects each call's output and
		/// is moved into list3 and cleared between calls, so the result holds both sets in order.
		/// </summary>
		private List<Fragment3D> AddLabelFragments(Fragment3D fragment, Model3DObjectGroup group, string labelPath, string markerPath)
		{
			List<Tuple<string, string, string>> list = new List<Tuple<string, string, string>>();
			List<Fragment3D> list2 = new List<Fragment3D>();
			List<Fragment3D> list3 = new List<Fragment3D>();
			if (!string.IsNullOrEmpty(labelPath))
			{
				list.Add(Tuple.Create<string, string, string>(StringTable.GetString483(), labelPath, StringTable.GetString2()));
				FragmentOps.A(fragment, list.Select(item => new ConnectorDescriptor(item.Item1, item.Item2, item.Item3)).ToList<ConnectorDescriptor>(), false, list2, group, StringTable.GetString0(), false, true, false, true, null);
			}
			list3.AddRange(list2);
			list2.Clear();
			if (!string.IsNullOrEmpty(markerPath))
			{
				list.Clear();
				list.Add(Tuple.Create<string, string, string>(StringTable.GetString481(), markerPath, StringTable.GetString2()));
				FragmentOps.A(fragment, list.Select(item => new ConnectorDescriptor(item.Item1, item.Item2, item.Item3)).ToList<ConnectorDescriptor>(), false, list2, group, StringTable.GetString0(), false, true, false, true, null);
			}
			list3.AddRange(list2);
			return list3;
		}

		/// <summary>
		/// Attaches connector fragments to one chain fragment in two ways. FragmentOps.A handles
		/// the descriptors in list, and AttachReferencedFragments matches list2 against the
		/// fragment's reference connectors. For Mesh, each attached fragment then gets a distance
		/// parameter measured between two nodes of the parent. Every attached fragment is
		/// regenerated at the end.
		/// </summary>
		private List<Fragment3D> AddConnectorFragments(Fragment3D fragment, Model3DObjectGroup group)
		{
			List<Tuple<string, string, string>> list = new List<Tuple<string, string, string>>();
			List<Tuple<string, string, string>> list2 = new List<Tuple<string, string, string>>();
			List<Fragment3D> list3 = new List<Fragment3D>();
			List<Fragment3D> list4 = new List<Fragment3D>();
			list.Add(Tuple.Create<string, string, string>(StringTable.GetString5(), ConnectorConstants.ru, StringTable.GetString6()));
			list2.Add(Tuple.Create<string, string, string>(StringTable.GetString484(), ConnectorConstants.rV, StringTable.GetString212()));
			// The shared connector (GetString474) is attached only for the Standard layout with
			// the Frame, Panels or Posts modes, unlike the decoration code, which also accepts
			// Mirrored.
			if (this.parameters.Profile().L() == BendConstants.LayoutKind.Standard)
			{
				if (this.parameters.Profile().J() == BendConstants.CheckMode.Frame || this.parameters.Profile().J() == BendConstants.CheckMode.Panels || this.parameters.Profile().J() == BendConstants.CheckMode.Posts)
				{
					list.Add(Tuple.Create<string, string, string>(StringTable.GetString474(), ConnectorConstants.ru, StringTable.GetString6()));
				}
			}
			if (this.parameters.Profile().J() == BendConstants.CheckMode.Mesh)
			{
				list.Add(Tuple.Create<string, string, string>(StringTable.GetString477(), ConnectorConstants.ru, StringTable.GetString6()));
				list2.Add(Tuple.Create<string, string, string>(StringTable.GetString485(), ConnectorConstants.rV, StringTable.GetString212()));
			}
			FragmentOps.A(fragment, list.Select(item => new ConnectorDescriptor(item.Item1, item.Item2, item.Item3)).ToList<ConnectorDescriptor>(), true, list3, group, StringTable.GetString0(), false, true, false, true, null);
			this.AttachReferencedFragments(fragment, list2, true, list3, group, false);
			// The returned list is filled before the Mesh adjustments, but it holds the same
			// fragment objects, so those adjustments are visible to the caller.
			list4.AddRange(list3);
			if (this.parameters.Profile().J() == BendConstants.CheckMode.Mesh)
			{
				for (int i = 0; i < list3.Count; i++)
				{
					Fragment3D fragment3D = list3[i];
					LCS lCS = fragment3D.TargetLCS;
					// The target LCS is used directly when it is already a ReferenceLCS, and is
					// otherwise looked up through ConnectorLookup.A.
					ReferenceLCS referenceLCS = (!(lCS is ReferenceLCS)) ? ConnectorLookup.A(lCS) : (lCS as ReferenceLCS);
					if (referenceLCS != null)
					{
						string originalName = referenceLCS.OriginalName;
						string text = null;
						string text2 = null;
						// The node names come from two fixed pairs for the first connector family,
						// and from text replacements on the original name for the second family.
						// Names that match neither leave both null, and the fragment is skipped.
						if (originalName.Contains(StringTable.GetString5()) || originalName.Contains(StringTable.GetString484()))
						{
							if (originalName.Contains(StringTable.GetString486()))
							{
								text = StringTable.GetString487();
								text2 = StringTable.GetString488();
							}
							else if (originalName.Contains(StringTable.GetString489()))
							{
								text = StringTable.GetString490();
								text2 = StringTable.GetString491();
							}
						}
						else if (originalName.Contains(StringTable.GetString477()) || originalName.Contains(StringTable.GetString485()))
						{
							text = originalName.Replace(StringTable.GetString492(), StringTable.GetString493());
							text2 = originalName.Replace(StringTable.GetString492(), StringTable.GetString493()).Replace(StringTable.GetString494(), StringTable.GetString495());
						}
						if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2))
						{
							Node3D node3D = ConnectorLookup.C(fragment, text);
							Node3D node3D2 = ConnectorLookup.C(fragment, text2);
							if (node3D != null && node3D2 != null)
							{
								// The distance between the two nodes is divided by the document
								// factor from global::a.DocumentHelper.A before it is stored.
								double num = VectorMath.A(node3D.Geometry.Point, node3D2.Geometry.Point) / global::a.DocumentHelper.A(fragment.Document);
								string text4 = StringTable.GetString496() + node3D.Name.Replace(StringTable.GetString497(), StringTable.GetString498()) + StringTable.GetString224() + node3D2.Name.Replace(StringTable.GetString497(), StringTable.GetString498()) + StringTable.GetString499();
								List<FragmentConnection> list5 = new List<FragmentConnection>();
								FragmentConnection im = new FragmentConnection(StringTable.GetString500());
								// An expression built from the two node names takes precedence;
								// the plain number is used only when the expression text is empty.
								if (!string.IsNullOrEmpty(text4))
								{
									im.SetExpression(text4);
								}
								else
								{
									im.A(num);
								}
								list5.Add(im);
								// The value goes both to the parent's LCS connector and to the
								// attached fragment under the same parameter name.
								BendLineBuilder.ApplyConnectorValues(lCS, list5);
								FragmentOps.A(fragment3D, StringTable.GetString500(), num, text4);
							}
						}
					}
				}
			}
			foreach (Fragment3D current in list3)
			{
				current.Regenerate(false);
				FragmentOps.a(current);
			}
			return list4;
		}

		/// <summary>
		/// For each connector reference of the fragment, creates a new fragment from the file path
		/// of every descriptor whose key appears in the reference's original name. One reference
		/// can therefore yield several fragments. Each new fragment is fixed to the connector,
		/// added to the BOM, optionally collected and grouped, regenerated and tagged with the
		/// parent's id.
		/// </summary>
		private void AttachReferencedFragments(Fragment3D fragment, List<Tuple<string, string, string>> connectors, bool collect, List<Fragment3D> collected, Model3DObjectGroup group, bool reserved = false)
		{
			if (fragment == null)
			{
				return;
			}
			Document document = fragment.Document;
			foreach (object current in fragment.Reference)
			{
				if (current != null && current is ReferenceLCS && ((ReferenceLCS)current).IsConnector())
				{
					ReferenceLCS referenceLCS = current as ReferenceLCS;
					foreach (Tuple<string, string, string> current2 in connectors)
					{
						if (!referenceLCS.OriginalName.Contains(current2.Item1))
						{
							continue;
						}
						// The connector name is the descriptor's default unless the original name
						// holds text between its first '[' and first ']', as in "Conn[2]" giving
						// "2". With no '[' but a ']', IndexOf gives -1 and the text before ']' is
						// used. Failures here are swallowed and keep the default.
						string text = referenceLCS.OriginalName;
						string text2 = current2.Item3;
						try
						{
							int num = text.IndexOf('[');
							int num2 = text.IndexOf(']');
							if (num < num2)
							{
								text2 = text.Substring(num + 1, num2 - num - 1);
							}
						}
						catch (Exception)
						{
						}
						Fragment3D fragment3D = null;
						try
						{
							// A fragment file that cannot be opened is skipped silently, and the
							// next descriptor is tried.
							fragment3D = new Fragment3D(current2.Item2, document);
						}
						catch (Exception)
						{
						}
						if (fragment3D != null)
						{
							PointsLCS pointsLCS = PointsLcsHelper.A(referenceLCS);
							fragment3D.FixByFragmentLCSToConnector(text2, pointsLCS);
							// The points LCS created for fixing is hidden after use.
							pointsLCS.VisibleInScene = false;
							fragment3D.IncludeInNewBom = IncludeInBom.Include;
							FragmentOps.A(fragment3D, false, true);
							if (collect && collected != null)
							{
								collected.Add(fragment3D);
							}
							if (group != null)
							{
								group.Add(fragment3D);
							}
							fragment3D.Regenerate(false);
							ModelTagging.TagWithObjectId(fragment, fragment3D);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a named fragment parameter holding a number.
		/// </summary>
		private static FragmentConnection NumberParameter(string name, double value)
		{
			FragmentConnection parameter = new FragmentConnection(name);
			parameter.A(value);
			return parameter;
		}

		/// <summary>
		/// Creates a named fragment parameter holding text through B().
		/// </summary>
		private static FragmentConnection TextParameter(string name, string value)
		{
			FragmentConnection parameter = new FragmentConnection(name);
			parameter.B(value);
			return parameter;
		}

		/// <summary>
		/// Builds the parameters for one side, distinguished by the suffix. With no side settings,
		/// or when the threshold is enabled, it writes three fallback parameters from the
		/// threshold's lower value and a fixed text. Otherwise it uses
		/// FragmentBuilder.BuildConnections. The threshold is read in both cases, so it must not be
		/// null.
		/// </summary>
		public static IEnumerable<FragmentConnection> CreateSegmentParameters(ViewSettings settings, ThresholdSetting threshold, string suffix)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (settings == null || threshold.Enabled)
			{
				list.Add(NumberParameter(StringTable.GetString165() + suffix, threshold.GetLower()));
				list.Add(NumberParameter(StringTable.GetString164() + suffix, threshold.GetLower()));
				list.Add(TextParameter(StringTable.GetString129() + suffix, StringTable.GetString166()));
			}
			else
			{
				list.AddRange(ParameterDialogs.FragmentBuilder.BuildConnections(settings, true, true, suffix));
			}
			return list;
		}

		/// <summary>
		/// Assembles the full parameter list for the fragment at index, in a fixed order: segment
		/// item values, fitting labels for the mode, common profile and finish values, both sides,
		/// rail or coating fallbacks, then end values. index must be a valid Items index, since the
		/// common parameters and the end rules read Items[index] without a range check.
		/// </summary>
		public static List<FragmentConnection> BuildParameterList(int index, ConnectorFragmentBuilder builder, int position, int count, int chainIndex, int chainCount)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (builder == null || builder.GetParameters() == null)
			{
				return list;
			}
			list.AddRange(ConnectorFragmentBuilder.BuildSegmentParameters(builder.parameters, index, chainIndex, chainCount));
			list.AddRange(ConnectorFragmentBuilder.BuildProfileParameters(builder));
			list.AddRange(ConnectorFragmentBuilder.BuildCommonParameters(builder.parameters, index));
			list.AddRange(ConnectorFragmentBuilder.CreateSegmentParameters(builder.parameters.PrimarySettings, builder.GetParameters().Coating(), StringTable.GetString501()));
			list.AddRange(ConnectorFragmentBuilder.CreateSegmentParameters(builder.parameters.SecondarySettings, builder.GetParameters().Coating(), StringTable.GetString502()));
			// Rail values are used only when the settings are visible and a rail label exists;
			// otherwise three numbers take the coating's upper value and one takes a fixed text.
			if (builder.GetParameters().Visible() && builder.GetParameters().Rail() != null && builder.GetParameters().Rail().cMT != null)
			{
				list.AddRange(ConnectorFragmentBuilder.BuildRailLabelParameters(builder.GetParameters().Rail().cMT));
				list.Add(NumberParameter(StringTable.GetString119(), AngleHelper.a(builder.GetParameters().Rail().cMT, builder.GetParameters().Rail().B())));
				list.Add(NumberParameter(StringTable.GetString128(), builder.GetParameters().Rail().B()));
			}
			else
			{
				list.Add(NumberParameter(StringTable.GetString120(), builder.GetParameters().Coating().GetUpper()));
				list.Add(NumberParameter(StringTable.GetString121(), builder.GetParameters().Coating().GetUpper()));
				list.Add(TextParameter(StringTable.GetString503(), StringTable.GetString166()));
				list.Add(NumberParameter(StringTable.GetString119(), builder.GetParameters().Coating().GetUpper()));
			}
			int firstIndex = 0;
			int lastIndex = 0;
			double firstAngle = 180.0;
			double lastAngle = 180.0;
			// With an anchor, end values depend on the fragment's position: position 0 takes the
			// first-end index and angle, and position count - 1 the last-end ones, so a single
			// fragment takes both. Without an anchor, the item's quadrant kind decides, and each
			// side must exist.
			if (builder.GetParameters().Anchor() != null)
			{
				if (position == 0)
				{
					firstIndex = builder.GetParameters().Anchor().cmj.A();
					firstAngle = builder.GetParameters().Anchor().cmH;
				}
				if (position == count - 1)
				{
					lastIndex = builder.GetParameters().Anchor().cmK.A();
					lastAngle = builder.GetParameters().Anchor().cmh;
				}
			}
			else
			{
				if (builder.GetParameters().SecondarySettings != null && (builder.GetParameters().Items[index].CUk == BendConstants.QuadrantKind.Last || builder.GetParameters().Items[index].CUk == BendConstants.QuadrantKind.Single))
				{
					lastIndex = builder.GetParameters().SecondarySettings.LastIndex;
					lastAngle = builder.GetParameters().SecondarySettings.MaxPitch;
				}
				if (builder.GetParameters().PrimarySettings != null && (builder.GetParameters().Items[index].CUk == BendConstants.QuadrantKind.First || builder.GetParameters().Items[index].CUk == BendConstants.QuadrantKind.Single))
				{
					firstIndex = builder.GetParameters().PrimarySettings.FirstIndex;
					firstAngle = builder.GetParameters().PrimarySettings.MaxYaw;
				}
			}
			// An end index of 1 also writes the end angle: 180 for Catalog, otherwise rounded to
			// four places, so 93.123456 becomes 93.1235. The offset is 0 for a Flush side, the
			// zoom with an anchor, and otherwise the label's G().
			if (lastIndex == 1)
			{
				list.Add(NumberParameter(StringTable.GetString244(), (builder.GetParameters().Profile().J() != BendConstants.CheckMode.Catalog) ? Math.Round(lastAngle, 4) : 180.0));
				list.Add(NumberParameter(StringTable.GetString182(), (double)lastIndex));
				FragmentConnection im = new FragmentConnection(StringTable.GetString138());
				if (builder.GetParameters().SecondarySettings != null && builder.GetParameters().SecondarySettings.GetLegend().aYa == BendKind.Flush)
				{
					im.A(0.0);
				}
				else if (builder.GetParameters().Anchor() != null)
				{
					im.A(Math.Round(builder.GetParameters().SecondarySettings.GetZoom(), 4));
				}
				else if (builder.GetParameters().SecondarySettings != null)
				{
					im.A(Math.Round(builder.GetParameters().SecondarySettings.GetLabel().G(), 4));
				}
				list.Add(im);
			}
			else
			{
				// For any other end index, only the index and an offset are written. The offset is
				// set for Outer (label G()) and Flush (0) sides; other kinds leave the parameter
				// without a value.
				list.Add(NumberParameter(StringTable.GetString182(), (double)lastIndex));
				FragmentConnection im2 = new FragmentConnection(StringTable.GetString138());
				if (builder.GetParameters().SecondarySettings != null)
				{
					if (builder.GetParameters().SecondarySettings.GetLegend().aYa == BendKind.Outer)
					{
						im2.A(Math.Round(builder.GetParameters().SecondarySettings.GetLabel().G(), 4));
					}
					else if (builder.GetParameters().SecondarySettings.GetLegend().aYa == BendKind.Flush)
					{
						im2.A(0.0);
					}
				}
				list.Add(im2);
			}
			if (firstIndex == 1)
			{
				list.Add(NumberParameter(StringTable.GetString245(), (builder.GetParameters().Profile().J() != BendConstants.CheckMode.Catalog) ? Math.Round(firstAngle, 4) : 180.0));
				list.Add(NumberParameter(StringTable.GetString181(), (double)firstIndex));
				FragmentConnection im3 = new FragmentConnection(StringTable.GetString137());
				if (builder.GetParameters().PrimarySettings != null && builder.GetParameters().PrimarySettings.GetLegend().aYa == BendKind.Flush)
				{
					im3.A(0.0);
				}
				else if (builder.GetParameters().Anchor() != null)
				{
					// With an anchor, the first-end offset is the primary side's GetOffset negated
					// and rounded to four places.
					im3.A(Math.Round(-builder.GetParameters().PrimarySettings.GetOffset(), 4));
				}
				else if (builder.GetParameters().PrimarySettings != null)
				{
					im3.A(Math.Round(builder.GetParameters().PrimarySettings.GetLabel().G(), 4));
				}
				list.Add(im3);
			}
			else
			{
				list.Add(NumberParameter(StringTable.GetString181(), (double)firstIndex));
				FragmentConnection im4 = new FragmentConnection(StringTable.GetString137());
				if (builder.GetParameters().PrimarySettings != null)
				{
					if (builder.GetParameters().PrimarySettings.GetLegend().aYa == BendKind.Outer)
					{
						im4.A(Math.Round(builder.GetParameters().PrimarySettings.GetLabel().G(), 4));
					}
					else if (builder.GetParameters().PrimarySettings.GetLegend().aYa == BendKind.Flush)
					{
						im4.A(0.0);
					}
				}
				list.Add(im4);
			}
			return list;
		}

		/// <summary>
		/// Adds label parameters for the fittings each mode uses: upper, lower and base for Frame;
		/// post and base for Posts; fill, post and base for Panels; panel for Mesh. Other modes add
		/// none.
		/// </summary>
		private static List<FragmentConnection> BuildProfileParameters(ConnectorFragmentBuilder builder)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			switch (builder.GetParameters().Profile().J())
			{
				case BendConstants.CheckMode.Frame:
					list.AddRange(ConnectorFragmentBuilder.BuildUpperLabelParameters(builder.GetParameters().Fittings().cME));
					list.AddRange(ConnectorFragmentBuilder.BuildLowerLabelParameters(builder.GetParameters().Fittings().cMF));
					list.AddRange(ConnectorFragmentBuilder.BuildBaseLabelParameters(builder.GetParameters().Fittings().cMe));
					break;
				case BendConstants.CheckMode.Posts:
					list.AddRange(ConnectorFragmentBuilder.BuildPostLabelParameters(builder.GetParameters().Fittings().cMG));
					list.AddRange(ConnectorFragmentBuilder.BuildBaseLabelParameters(builder.GetParameters().Fittings().cMe));
					break;
				case BendConstants.CheckMode.Panels:
					list.AddRange(ConnectorFragmentBuilder.BuildFillLabelParameters(builder.GetParameters().Fittings().cMf));
					list.AddRange(ConnectorFragmentBuilder.BuildPostLabelParameters(builder.GetParameters().Fittings().cMG));
					list.AddRange(ConnectorFragmentBuilder.BuildBaseLabelParameters(builder.GetParameters().Fittings().cMe));
					break;
				case BendConstants.CheckMode.Mesh:
					list.AddRange(ConnectorFragmentBuilder.BuildPanelLabelParameters(builder.GetParameters().Fittings().cMg));
					break;
			}
			return list;
		}

		/// <summary>
		/// Builds the single angle parameter applied, from UpdateFragmentParameters, to the
		/// fragment before a null slot. With an anchor at the last position, or without one on a
		/// Last or Single item, it takes the end index and angle. An end index of 1 writes that
		/// angle, for example the secondary MaxPitch; otherwise the item's CUg is written. An index
		/// outside Items gives an empty list.
		/// </summary>
		internal static List<FragmentConnection> BuildEdgeParameters(int index, ConnectorFragmentBuilder builder, int position, int count)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (builder == null || builder.GetParameters() == null || index < 0 || index >= builder.GetParameters().Items.Count)
			{
				return list;
			}
			int num = 0;
			double num2 = 180.0;
			if (builder.GetParameters().Anchor() != null)
			{
				if (position == count - 1)
				{
					num = builder.GetParameters().Anchor().cmK.A();
					num2 = builder.GetParameters().Anchor().cmh;
				}
			}
			else if (builder.GetParameters().SecondarySettings != null && (builder.GetParameters().Items[index].CUk == BendConstants.QuadrantKind.Last || builder.GetParameters().Items[index].CUk == BendConstants.QuadrantKind.Single))
			{
				num = builder.GetParameters().SecondarySettings.LastIndex;
				num2 = builder.GetParameters().SecondarySettings.MaxPitch;
			}
			if (num == 1)
			{
				list.Add(NumberParameter(StringTable.GetString244(), num2));
			}
			else
			{
				list.Add(NumberParameter(StringTable.GetString244(), builder.GetParameters().Items[index].CUg));
			}
			return list;
		}

		/// <summary>
		/// Copies the fields of Items[index] into named parameters and derives flags from its
		/// quadrant kind and profile; an index outside Items gives an empty list. CUE is written
		/// under two names.
		/// </summary>
		private static List<FragmentConnection> BuildSegmentParameters(PostSettings settings, int index, int chainIndex, int chainCount)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (index < 0 || index >= settings.Items.Count)
			{
				return list;
			}
			list.Add(NumberParameter(StringTable.GetString173(), settings.Items[index].CUd));
			list.Add(NumberParameter(StringTable.GetString150(), settings.Items[index].CUj));
			list.Add(NumberParameter(StringTable.GetString142(), (double)settings.Items[index].CUJ));
			FragmentConnection im = new FragmentConnection(StringTable.GetString504());
			// A non-empty CUI text is written as an expression; otherwise the numeric CUh is used.
			if (!string.IsNullOrEmpty(settings.Items[index].CUI))
			{
				im.SetExpression(settings.Items[index].CUI);
			}
			else
			{
				im.A(settings.Items[index].CUh);
			}
			list.Add(im);
			list.Add(NumberParameter(StringTable.GetString505(), settings.Items[index].CUP));
			list.Add(NumberParameter(StringTable.GetString506(), settings.Items[index].CUp));
			list.Add(NumberParameter(StringTable.GetString251(), settings.Items[index].CUe));
			list.Add(NumberParameter(StringTable.GetString257(), settings.Items[index].CUi));
			list.Add(NumberParameter(StringTable.GetString507(), settings.Items[index].CUl));
			list.Add(NumberParameter(StringTable.GetString508(), settings.Items[index].CUH));
			list.Add(NumberParameter(StringTable.GetString244(), settings.Items[index].CUg));
			list.Add(NumberParameter(StringTable.GetString245(), settings.Items[index].CUG));
			list.Add(NumberParameter(StringTable.GetString509(), settings.Items[index].CUE));
			list.Add(NumberParameter(StringTable.GetString159(), settings.Items[index].CUE));
			list.Add(NumberParameter(StringTable.GetString510(), settings.Items[index].CUf));
			list.Add(NumberParameter(StringTable.GetString511(), settings.Items[index].CUF));
			if (settings.Profile().J() == BendConstants.CheckMode.Mesh)
			{
				list.Add(NumberParameter(StringTable.GetString512(), (double)settings.Items[index].CUo));
				list.Add(NumberParameter(StringTable.GetString513(), (double)settings.Items[index].CUO));
			}
			list.Add(NumberParameter(StringTable.GetString514(), (double)settings.Items[index].CUK));
			list.Add(NumberParameter(StringTable.GetString515(), (double)settings.Items[index].CUk));
			// End flags: the first is 1 for Single or Last items, the second is 1 for Single or
			// First items; inner Middle items get 0 for both.
			FragmentConnection im2 = new FragmentConnection(StringTable.GetString516());
			im2.A(0.0);
			if (settings.Items[index].CUk == BendConstants.QuadrantKind.Single || settings.Items[index].CUk == BendConstants.QuadrantKind.Last)
			{
				im2.A(1.0);
			}
			list.Add(im2);
			FragmentConnection im3 = new FragmentConnection(StringTable.GetString181());
			im3.A(0.0);
			if (settings.Items[index].CUk == BendConstants.QuadrantKind.Single || settings.Items[index].CUk == BendConstants.QuadrantKind.First)
			{
				im3.A(1.0);
			}
			list.Add(im3);
			// For two named profiles, the flag is 1 for any item after the first in a multi-item
			// list, or for a later chain in a multi-chain build; it is 0 otherwise.
			int num = 0;
			if (settings.Profile().j() == StringTable.GetString273() || settings.Profile().j() == StringTable.GetString274())
			{
				if (settings.Items.Count > 1 && index > 0)
				{
					num = 1;
				}
				else if (chainIndex > 0 && chainCount > 1)
				{
					num = 1;
				}
			}
			list.Add(NumberParameter(StringTable.GetString517(), (double)num));
			int num2 = 0;
			int num3 = 0;
			// For Catalog profiles of kind aeh, each flag is 1 when its angle is more than 0.1
			// away from 0, 180 and 360 in absolute value. For example, CUG = 90 gives 1, while
			// 179.95 or -360 gives 0.
			if (settings.Profile().J() == BendConstants.CheckMode.Catalog && settings.Profile().K() == BendConstants.aeh)
			{
				if (Math.Abs(Math.Abs(settings.Items[index].CUG) - 180.0) > 0.1 && Math.Abs(Math.Abs(settings.Items[index].CUG) - 360.0) > 0.1 && Math.Abs(settings.Items[index].CUG) > 0.1)
				{
					num2 = 1;
				}
				if (Math.Abs(Math.Abs(settings.Items[index].CUg) - 180.0) > 0.1 && Math.Abs(Math.Abs(settings.Items[index].CUg) - 360.0) > 0.1 && Math.Abs(settings.Items[index].CUg) > 0.1)
				{
					num3 = 1;
				}
			}
			list.Add(NumberParameter(StringTable.GetString518(), (double)num2));
			list.Add(NumberParameter(StringTable.GetString519(), (double)num3));
			FragmentConnection im4 = new FragmentConnection(StringTable.GetString242());
			// Here the test is reversed, with the same effect: an empty CUq writes the numeric
			// CUQ, and a non-empty CUq is written as an expression.
			if (string.IsNullOrEmpty(settings.Items[index].CUq))
			{
				im4.A(settings.Items[index].CUQ);
			}
			else
			{
				im4.SetExpression(settings.Items[index].CUq);
			}
			list.Add(im4);
			return list;
		}

		/// <summary>
		/// Writes profile, bracket, fittings and finish values, plus values derived from the item's
		/// angles through BendLineBuilder. Items[index] must exist.
		/// </summary>
		private static List<FragmentConnection> BuildCommonParameters(PostSettings settings, int index)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			list.Add(NumberParameter(StringTable.GetString151(), settings.Profile().A()));
			list.Add(NumberParameter(StringTable.GetString152(), settings.Profile().A()));
			FragmentConnection im = new FragmentConnection(StringTable.GetString197());
			im.A(BendLineBuilder.ComputeValueAlt(settings.Profile(), settings.Coating(), settings.Finish(), settings.Items[index].CUE, settings.Visible()));
			list.Add(im);
			// Both side variants start from the main derived value and are recomputed from CUf and
			// CUF only in Angled mode.
			FragmentConnection im2 = new FragmentConnection(StringTable.GetString520());
			im2.A(im.GetValue());
			if (settings.Profile().m() == BendConstants.DimensionSettings.Angled)
			{
				im2.A(BendLineBuilder.ComputeValueAlt(settings.Profile(), settings.Coating(), settings.Finish(), settings.Items[index].CUf, settings.Visible()));
			}
			list.Add(im2);
			FragmentConnection im3 = new FragmentConnection(StringTable.GetString521());
			im3.A(im.GetValue());
			if (settings.Profile().m() == BendConstants.DimensionSettings.Angled)
			{
				im3.A(BendLineBuilder.ComputeValueAlt(settings.Profile(), settings.Coating(), settings.Finish(), settings.Items[index].CUF, settings.Visible()));
			}
			list.Add(im3);
			FragmentConnection im4 = new FragmentConnection(StringTable.GetString196());
			im4.A(BendLineBuilder.ComputeValue(settings.Profile(), settings.Coating(), settings.Finish(), settings.Items[index].CUE, settings.Visible()));
			list.Add(im4);
			// In Angled mode, the next and previous variants use the CUE of the neighbouring
			// items. At the ends of the list they keep the item's own value; for example, index 0
			// of three uses Items[1] for next and its own value for previous.
			FragmentConnection im5 = new FragmentConnection(StringTable.GetString522());
			im5.A(im4.GetValue());
			if (settings.Profile().m() == BendConstants.DimensionSettings.Angled && index < settings.Items.Count - 1)
			{
				im5.A(BendLineBuilder.ComputeValue(settings.Profile(), settings.Coating(), settings.Finish(), settings.Items[index + 1].CUE, settings.Visible()));
			}
			list.Add(im5);
			FragmentConnection im6 = new FragmentConnection(StringTable.GetString523());
			im6.A(im4.GetValue());
			if (settings.Profile().m() == BendConstants.DimensionSettings.Angled && index > 0)
			{
				im6.A(BendLineBuilder.ComputeValue(settings.Profile(), settings.Coating(), settings.Finish(), settings.Items[index - 1].CUE, settings.Visible()));
			}
			list.Add(im6);
			list.Add(NumberParameter(StringTable.GetString524(), settings.Profile().d()));
			list.Add(NumberParameter(StringTable.GetString525(), settings.Profile().d()));
			list.Add(NumberParameter(StringTable.GetString526(), settings.Profile().e()));
			list.Add(NumberParameter(StringTable.GetString527(), settings.Profile().e()));
			list.Add(NumberParameter(StringTable.GetString528(), settings.Profile().f()));
			list.Add(NumberParameter(StringTable.GetString529(), settings.Profile().f()));
			list.Add(NumberParameter(StringTable.GetString530(), settings.Profile().t()));
			list.Add(NumberParameter(StringTable.GetString195(), settings.Profile().h()));
			list.Add(NumberParameter(StringTable.GetString194(), (double)settings.Profile().clw));
			list.Add(NumberParameter(StringTable.GetString531(), settings.Bracket().A().B()));
			list.Add(NumberParameter(StringTable.GetString532(), settings.Bracket().A().A()));
			list.Add(NumberParameter(StringTable.GetString533(), (double)settings.Profile().g()));
			list.Add(NumberParameter(StringTable.GetString534(), (double)settings.Profile().L()));
			list.Add(TextParameter(StringTable.GetString115(), BendConstants.b(settings.Profile().j())));
			list.Add(TextParameter(StringTable.GetString535(), settings.Profile().k()));
			list.Add(NumberParameter(StringTable.GetString536(), (double)settings.Bracket().B().B()));
			list.Add(NumberParameter(StringTable.GetString537(), (double)settings.Bracket().B().C()));
			list.Add(NumberParameter(StringTable.GetString538(), (double)settings.Bracket().B().A()));
			list.Add(NumberParameter(StringTable.GetString539(), (double)settings.Bracket().B().b()));
			// Fitting values by mode: Frame writes three, Posts two, Panels three and Mesh one
			// under the shared name GetString542; Catalog and other modes add none.
			switch (settings.Profile().J())
			{
				case BendConstants.CheckMode.Frame:
					list.Add(NumberParameter(StringTable.GetString540(), settings.Fittings().j()));
					list.Add(NumberParameter(StringTable.GetString541(), settings.Fittings().k()));
					list.Add(NumberParameter(StringTable.GetString542(), settings.Fittings().K()));
					break;
				case BendConstants.CheckMode.Posts:
					list.Add(NumberParameter(StringTable.GetString543(), settings.Fittings().l()));
					list.Add(NumberParameter(StringTable.GetString542(), settings.Fittings().K()));
					break;
				case BendConstants.CheckMode.Panels:
					list.Add(NumberParameter(StringTable.GetString543(), settings.Fittings().l()));
					list.Add(NumberParameter(StringTable.GetString544(), settings.Fittings().L()));
					list.Add(NumberParameter(StringTable.GetString542(), settings.Fittings().K()));
					break;
				case BendConstants.CheckMode.Mesh:
					list.Add(NumberParameter(StringTable.GetString542(), settings.Fittings().M()));
					break;
			}
			// The finish mode is written as its numeric value only when it is Active and the
			// primary side is missing or not Flush; otherwise 0 is written.
			if (settings.Finish().A() == BendConstants.ModeKind.Active && (settings.PrimarySettings == null || (settings.PrimarySettings != null && settings.PrimarySettings.GetLegend().aYa != BendKind.Flush)))
			{
				list.Add(NumberParameter(StringTable.GetString191(), (double)settings.Finish().A()));
			}
			else
			{
				list.Add(NumberParameter(StringTable.GetString191(), 0.0));
			}
			list.Add(NumberParameter(StringTable.GetString194(), (double)settings.Profile().clw));
			list.Add(NumberParameter(StringTable.GetString192(), (double)settings.Finish().b()));
			list.Add(NumberParameter(StringTable.GetString193(), settings.Finish().c()));
			list.Add(NumberParameter(StringTable.GetString198(), settings.Finish().D()));
			list.Add(NumberParameter(StringTable.GetString199(), settings.Finish().f()));
			list.Add(NumberParameter(StringTable.GetString200(), settings.Finish().e()));
			return list;
		}

		/// <summary>
		/// Writes a label's id text, its K() text and its variables under the given prefix; a null
		/// label adds nothing. The other label builders follow the same pattern with their own
		/// names.
		/// </summary>
		private static List<FragmentConnection> BuildRailLabelParameters(ParameterValue value)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (value != null)
			{
				list.Add(TextParameter(StringTable.GetString116(), value.GetIdText()));
				list.Add(TextParameter(StringTable.GetString117(), value.K()));
				List<FragmentConnection> collection = value.GetVariables(StringTable.GetString118());
				list.AddRange(collection);
			}
			return list;
		}

		private static List<FragmentConnection> BuildUpperLabelParameters(ParameterValue value)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (value != null)
			{
				list.Add(TextParameter(StringTable.GetString545(), value.GetIdText()));
				list.Add(TextParameter(StringTable.GetString546(), value.K()));
				List<FragmentConnection> collection = value.GetVariables(StringTable.GetString547());
				list.AddRange(collection);
			}
			return list;
		}

		private static List<FragmentConnection> BuildLowerLabelParameters(ParameterValue value)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (value != null)
			{
				list.Add(TextParameter(StringTable.GetString548(), value.GetIdText()));
				list.Add(TextParameter(StringTable.GetString549(), value.K()));
				List<FragmentConnection> collection = value.GetVariables(StringTable.GetString550());
				list.AddRange(collection);
			}
			return list;
		}

		private static List<FragmentConnection> BuildBaseLabelParameters(ParameterValue value)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (value != null)
			{
				list.Add(TextParameter(StringTable.GetString551(), value.GetIdText()));
				list.Add(TextParameter(StringTable.GetString552(), value.K()));
				List<FragmentConnection> collection = value.GetVariables(StringTable.GetString553());
				list.AddRange(collection);
			}
			return list;
		}

		private static List<FragmentConnection> BuildFillLabelParameters(ParameterValue value)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (value != null)
			{
				list.Add(TextParameter(StringTable.GetString554(), value.GetIdText()));
				list.Add(TextParameter(StringTable.GetString555(), value.K()));
				List<FragmentConnection> collection = value.GetVariables(StringTable.GetString556());
				list.AddRange(collection);
			}
			return list;
		}

		private static List<FragmentConnection> BuildPostLabelParameters(ParameterValue value)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (value != null)
			{
				list.Add(TextParameter(StringTable.GetString557(), value.GetIdText()));
				list.Add(TextParameter(StringTable.GetString558(), value.K()));
				List<FragmentConnection> collection = value.GetVariables(StringTable.GetString559());
				list.AddRange(collection);
			}
			return list;
		}

		private static List<FragmentConnection> BuildPanelLabelParameters(ParameterValue value)
		{
			List<FragmentConnection> list = new List<FragmentConnection>();
			if (value != null)
			{
				list.Add(TextParameter(StringTable.GetString560(), value.GetIdText()));
				list.Add(TextParameter(StringTable.GetString561(), value.K()));
				List<FragmentConnection> collection = value.GetVariables(StringTable.GetString553());
				list.AddRange(collection);
			}
			return list;
		}

		/// <summary>
		/// Adds a path for each selected object through BendLineBuilder.a with the Default
		/// dimension option; selections that yield no usable path are dropped by AddPath.
		/// </summary>
		internal void ApplySelectedSegments(Document document)
		{
			if (document.Selection.GetSize() <= 0)
			{
				return;
			}
			foreach (ModelObject current in document.Selection.GetAllObjects())
			{
				this.AddPath(BendLineBuilder.a(current, document), current, BendConstants.DimensionOptions.Default);
			}
		}

		internal int GetResultPathCount()
		{
			return this.resultPaths.Count;
		}

		/// <summary>
		/// Copies only the settings from the other builder; paths, fragments and groups are not
		/// touched.
		/// </summary>
		internal void LoadSettingsFrom(ConnectorFragmentBuilder source)
		{
			this.parameters.CopyFrom(source.GetParameters());
		}

		/// <summary>
		/// Same as LoadSettingsFrom, with the flag forwarded to CopyFromWithOptions.
		/// </summary>
		internal void LoadSettingsFromWithFlag(ConnectorFragmentBuilder source, bool flag)
		{
			this.parameters.CopyFromWithOptions(source.GetParameters(), flag);
		}

		/// <summary>
		/// Checks only the picked paths, comparing each entry's A() value with == against the given
		/// path.
		/// </summary>
		internal bool ContainsPath(Path3D path)
		{
			foreach (PathItem current in this.startPaths)
			{
				if (current.A() == path)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Resets the builder through Initialize, then reads the version attribute; a missing
		/// attribute is swallowed and the default string table text is used. Any mismatch with the
		/// current version sets needsUpdate. Child elements are read only when the version text is
		/// empty or equals GetString202; for any other version the method returns with fresh, empty
		/// state.
		/// </summary>
		public void ReadXml(XmlNode node)
		{
			this.Initialize();
			string text = StringTable.GetString0();
			try
			{
				text = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
			}
			catch
			{
			}
			if (text != this.version.ToString())
			{
				this.needsUpdate = true;
			}
			if (text != string.Empty && text != StringTable.GetString202())
			{
				return;
			}
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				string name = xmlNode.Name;
				if (name == StringTable.GetString285())
				{
					this.parameters.ReadXml(xmlNode);
				}
				else if (name == StringTable.GetString562())
				{
					// The origin is parsed with the invariant culture, matching WriteXml, so the
					// stored text does not depend on the machine's locale.
					this.originX = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
				}
				else if (name == StringTable.GetString563())
				{
					this.originY = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// Writes one element named by the prefix plus suffix, holding the version attribute, the
		/// settings, and the two origin values in invariant culture. Paths and fragments are not
		/// written.
		/// </summary>
		public void WriteXml(XmlNode parent, string suffix = "")
		{
			XmlNode xmlNode = parent.OwnerDocument.CreateElement(this.namePrefix + suffix);
			XmlAttribute xmlAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
			xmlAttribute.InnerText = this.version.ToString(CultureInfo.InvariantCulture);
			xmlNode.Attributes.Append(xmlAttribute);
			this.parameters.WriteXml(xmlNode, StringTable.GetString0());
			XmlNode xmlNode2 = parent.OwnerDocument.CreateElement(StringTable.GetString562());
			xmlNode2.InnerText = this.originX.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode2);
			XmlNode xmlNode3 = parent.OwnerDocument.CreateElement(StringTable.GetString563());
			xmlNode3.InnerText = this.originY.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode3);
			parent.AppendChild(xmlNode);
		}

		/// <summary>
		/// Adds the handler with a compare-and-swap loop: if another thread changes the chain
		/// between the read and the exchange, the loop retries with the fresh chain, so no
		/// concurrent addition is lost.
		/// </summary>
		public void AddPropertyChangedHandler(PropertyChangedHandler handler)
		{
			PropertyChangedHandler current = this.propertyChanged;
			PropertyChangedHandler previous;
			do
			{
				previous = current;
				PropertyChangedHandler combined = (PropertyChangedHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange<PropertyChangedHandler>(ref this.propertyChanged, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Removes the handler with the same retry loop as AddPropertyChangedHandler.
		/// </summary>
		public void RemovePropertyChangedHandler(PropertyChangedHandler handler)
		{
			PropertyChangedHandler current = this.propertyChanged;
			PropertyChangedHandler previous;
			do
			{
				previous = current;
				PropertyChangedHandler remaining = (PropertyChangedHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange<PropertyChangedHandler>(ref this.propertyChanged, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Copies the chain into a local before the null check, so a concurrent removal cannot make
		/// the call run on null.
		/// </summary>
		protected virtual void OnPropertyChanged<TValue>(TValue value, [CallerMemberName] string propertyName = null)
		{
			PropertyChangedHandler handler = this.propertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyValueChangedArgs(propertyName, value));
			}
		}

		/// <summary>
		/// Returns false and raises nothing when the value is equal by the default comparer.
		/// Otherwise it stores the new value and raises the event with the previous value, then
		/// returns true.
		/// </summary>
		protected bool SetField<TValue>(ref TValue field, TValue value, [CallerMemberName] string propertyName = null)
		{
			bool result;
			if (EqualityComparer<TValue>.Default.Equals(field, value))
			{
				result = false;
			}
			else
			{
				TValue previous = field;
				field = value;
				this.OnPropertyChanged<TValue>(previous, propertyName);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Change event arguments that carry a value with the property name; SetField passes the
		/// value held before the change.
		/// </summary>
		public class PropertyValueChangedArgs : PropertyChangedEventArgs
		{
			private object value;

			public object GetValue()
			{
				return this.value;
			}

			private void SetValue(object value)
			{
				this.value = value;
			}

			public PropertyValueChangedArgs(string propertyName, object value) : base(propertyName)
			{
				this.SetValue(value);
			}
		}

		/// <summary>
		/// Handler signature for this builder's change events.
		/// </summary>
		public delegate void PropertyChangedHandler(object sender, PropertyValueChangedArgs e);
	}
}
