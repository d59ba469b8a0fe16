/*
 * Builds a grating fragment in a TFlex 3D document and keeps handles to it so it can later be
 * rebuilt or removed. The constructor stores its inputs and runs Create at once, which needs the
 * document to be mid-change: it copies the reference LCS into a new LCS, inserts a fragment fixed
 * to it, writes attributes from the settings, regenerates, lays main and fill rod groups along
 * named paths inside the fragment, hides helper objects and applies changes. Update rewrites
 * attributes and rebuilds the rod groups on the same fragment, and Clear deletes rod groups,
 * fragment and LCS. All three share the LCS, fragment and rod-group fields.
 */
namespace Stairs.Favorites {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using a;
	using c;
	using e;
	using G;
	using K;
	using Stairs.Resources;
	using TFlex.Model;
	using TFlex.Model.Model3D;
	using TFlex.Model.Model3D.Geometry;
	using Utilities = App.Utilities;
	
	// This class generates a stairs grid fragment on the active 3D-model scene
	public class GridFragmentBuilder
	{
		/// <summary>
		/// Create writes this identifier, formatted with a table format string, as a text attribute
		/// named IdAttributeName on the fragment it inserts.
		/// </summary>
		public static readonly Guid FragmentId = new Guid(StringTable.LazyString564());
		public static readonly string IdAttributeName = StringTable.LazyString565();
		/// <summary>
		/// Attribute key under which each rod group stores the grid fragment's ObjectId as text,
		/// tying the group to its fragment.
		/// </summary>
		public static readonly string ObjectIdKey = StringTable.LazyString566();
		/// <summary>
		/// Passed to the Fragment3D constructor in Create; the fragment is saved to the assembly
		/// folder under FragmentsFolderName.
		/// </summary>
		private static readonly string FragmentFileName = StringTable.LazyString567();
		private static readonly string FragmentsFolderName = StringTable.LazyString568();

		/// <summary>
		/// Every object this builder creates or deletes lives in this one document; the constructor
		/// rejects null here.
		/// </summary>
		private readonly Document document;

		// Incoming parameters
		private StairPlatformSettings platformSettings;
		/// <summary>
		/// Only its origin and X and Y directions are read, once, when Create copies them into
		/// fragmentLcs.
		/// </summary>
		private readonly TFlex.Model.Model3D.LCS referenceLcs;
		/// <summary>
		/// The start pair (dimension and stage) drives the main rods and the finish pair drives the
		/// fill rods; all four are also written as fragment attributes.
		/// </summary>
		private global::Stairs.Catalog.Dimension startDimension;
		private Utilities.Stage startStage;
		private global::Stairs.Catalog.Dimension finishDimension;
		private Utilities.Stage finishStage;
		/// <summary>
		/// Besides its own attribute, for Straight shapes this value is also written under the
		/// attribute that L- and U-shapes fill from the platform width.
		/// </summary>
		private double levelArea;
		private double floorLevel;
		/// <summary>
		/// These flags decide whether CreateRodsGroup builds each group; Update replaces them.
		/// </summary>
		private bool createMainRods;
		private bool createFillRods;
		private GridVariables gridVariables;
		/// <summary>
		/// Builds the PathFragment for each rod group; it is not null-checked here.
		/// </summary>
		private readonly GeometryFactory geometryFactory;
		private readonly NLog.ILogger logger;

		// data available outside of the handler
		private TFlex.Model.Model3D.LCS fragmentLcs;
		/// <summary>
		/// Assigned only at the very end of a successful Create, so it stays null if Create throws,
		/// and Clear sets it back to null.
		/// </summary>
		private Fragment3D gridFragment;
		/// <summary>
		/// Either group stays null when its flag is off, its context path is not found, or the
		/// factory returns null.
		/// </summary>
		private PathFragment mainRodsGroup;
		private PathFragment fillRodsGroup;

		/// <summary>
		/// Returns null until Create has succeeded and again after Clear.
		/// </summary>
		public Fragment3D GetFragment()
		{
			return gridFragment;
		}
		
		private void SetFragment(Fragment3D fragment)
		{
			gridFragment = fragment;
		}
		
		/// <summary>
		/// May be null; see the field for when.
		/// </summary>
		public PathFragment GetMainRodsGroup()
		{
			return mainRodsGroup;
		}
		
		private void SetMainRodsGroup(PathFragment fragmentGenerator)
		{
			mainRodsGroup = fragmentGenerator;
		}
		
		/// <summary>
		/// May be null for the same reasons as the main-rods group.
		/// </summary>
		public PathFragment GetFillRodsGroup()
		{
			return fillRodsGroup;
		}
		
		private void SetFillRodsGroup(PathFragment fragmentGenerator)
		{
			fillRodsGroup = fragmentGenerator;
		}

		/// <summary>
		/// The whole build runs inside this constructor, so the document must already be changing
		/// or an InvalidOperationException escapes from here. Only doc and logger are null-checked.
		/// gridHeightDirection is not stored: it only picks the fragment name, which Update never
		/// changes.
		/// </summary>
		public GridFragmentBuilder(Document doc, StairPlatformSettings metrics, TFlex.Model.Model3D.LCS refLCS, global::Stairs.Catalog.Dimension stDir, Utilities.Stage st, global::Stairs.Catalog.Dimension fnDir, Utilities.Stage fn, double la, double fl, bool mainRods, bool fillRods, GridVariables set, GeometryFactory mainRodGen, Utilities.Step gridHeightDirection, NLog.ILogger logger)
		{
			// Validate arguments
			document = doc ?? throw new System.ArgumentNullException(StringTable.LazyString528());
			platformSettings = metrics;
			referenceLcs = refLCS;
			startDimension = stDir;
			startStage = st;
			finishDimension = fnDir;
			finishStage = fn;
			levelArea = la;
			floorLevel = fl;
			createMainRods = mainRods;
			createFillRods = fillRods;
			gridVariables = set;
			geometryFactory = mainRodGen;
			this.logger = logger ?? throw new System.ArgumentNullException(StringTable.LazyString177());
			// Runs last because Create reads every field assigned above.
			Create(gridHeightDirection);
		}

		// Create a local coordinate system with the origin and axes of the reference one
		private TFlex.Model.Model3D.LCS CreateLocalCoordinateSystem()
		{
		    TFlex.Model.Model3D.Geometry.ModelPoint3D refOriginGeomPoint = referenceLcs.Geometry.Origin;
		    TFlex.Model.Model3D.Geometry.ModelDirection refLCSDirX = referenceLcs.Geometry.DirectionX;
		    TFlex.Model.Model3D.Geometry.ModelDirection refLCSDirY = referenceLcs.Geometry.DirectionY;
		    
		    // The Z axis is not passed in; the new LCS takes just the origin point and the X and Y
		    // directions of the reference.
		    TFlex.Model.Model3D.PointsLCS model3DPointsLCS = new TFlex.Model.Model3D.PointsLCS(document) { 
		        PointToOrigin = refOriginGeomPoint,
		    	DirectionToAxisX = refLCSDirX,
		    	DirectionToAxisY = refLCSDirY };
		
		    // Regenerated before it is returned, ahead of Create fixing the fragment to it.
		    model3DPointsLCS.Regenerate(true);
		    
		    return model3DPointsLCS;
		}
		
		// Calculate fragment name
		private string GetFragmentName(Utilities.ProfileShape fragmentLocationType, Utilities.Side gridLocationType, Utilities.Step gridHeightDirection)
		{
			// Layout is the struct's only field, so assigning it makes the local definitely
			// assigned, which C# requires before passing it by ref.
			PlacementInfo placement;
			placement.Layout = gridHeightDirection;

			// Straight, unknown shapes, and L- or U-shapes with Side.None all use the generic name
			// picked by step. L- and U-shapes with any other side each have their own three names,
			// split the same way: Step6, Step3, and any other step. For example LForm, a side
			// other than None and Step3 gives the L-form Step3 name.
			switch (fragmentLocationType)
			{
				case Utilities.ProfileShape.Straight:
					return GetGridModelName(ref placement);
				case Utilities.ProfileShape.LForm:
				{
					if (gridLocationType == Utilities.Side.None) {
						return GetGridModelName(ref placement);
					}

					if (placement.Layout == Utilities.Step.Step6) {
						return StringTable.LazyString531();
					}

					if (placement.Layout == Utilities.Step.Step3)
					{
						return StringTable.LazyString530();
					}
					
					return StringTable.LazyString529();
				}
				case Utilities.ProfileShape.UForm:
				{
					if (gridLocationType == Utilities.Side.None) {
						return GetGridModelName(ref placement);
					}

					if (placement.Layout == Utilities.Step.Step6) {
						return StringTable.LazyString534();
					}

					if (placement.Layout == Utilities.Step.Step3)
					{
						return StringTable.LazyString533();
					}
					
					return StringTable.LazyString532();
				}
				default:
					return GetGridModelName(ref placement);
			}
		}
		
		/// <summary>
		/// The name is a main-or-fill prefix, a fixed separator and a shape suffix; unknown shapes
		/// use the Straight suffix. It must match a path inside the fragment, or CreateRodsGroup
		/// logs a warning and builds no group.
		/// </summary>
		private string GetContextPathName(Utilities.ProfileShape fragmentLocationType, bool isMainRods)
		{
			string fragmentRodLocation;
			
			switch (fragmentLocationType)
			{
				case Utilities.ProfileShape.Straight:
					fragmentRodLocation = StringTable.LazyString535();
					break;
				case Utilities.ProfileShape.LForm:
					fragmentRodLocation = StringTable.LazyString536();
					break;
				case Utilities.ProfileShape.UForm:
					fragmentRodLocation = StringTable.LazyString537();
					break;
				default:
					fragmentRodLocation = StringTable.LazyString535();
					break;
			}

			return (isMainRods ? StringTable.LazyString539() : StringTable.LazyString538()) +
				StringTable.LazyString540() + fragmentRodLocation;
		}
		
		// Get the angle parameter used to lay the rods along the context path
		private TFlex.Model.Parameter GetCurveAngle(bool isMainRods, Utilities.Stage rodExternalSide, Utilities.ProfileShape fragmentLocationType)
		{
			// Stage.Three on the rod's side wins over the shape: 0 for fill rods and 180 for main
			// rods. Otherwise Straight gives 90 and any other shape 270; for example main rods,
			// stage not Three, LForm gives 270.
			if (!isMainRods && rodExternalSide == Utilities.Stage.Three) {
				return new TFlex.Model.Parameter(0);
			}

			if (isMainRods && rodExternalSide == Utilities.Stage.Three) {
				return new TFlex.Model.Parameter(180);
			}
			
			if (fragmentLocationType != Utilities.ProfileShape.Straight) {
				return new TFlex.Model.Parameter(270);
			}
			
			return new TFlex.Model.Parameter(90);
		}
		
		/// <summary>
		/// The index is stored as a fragment attribute; an unknown shape maps to 1, the same as
		/// Straight.
		/// </summary>
		private int ShapeToIndex(Utilities.ProfileShape fragmentLocationType)
		{
			switch (fragmentLocationType)
			{
				case Utilities.ProfileShape.Straight:
					return 1;
				case Utilities.ProfileShape.LForm:
					return 2;
				case Utilities.ProfileShape.UForm:
					return 3;
				default:
					return 1;
			}
		}

		/// <summary>
		/// Step6 and Step3 have their own names and every other step falls back to a third.
		/// </summary>
		private static string GetGridModelName(ref PlacementInfo placement)
		{
			if (placement.Layout == Utilities.Step.Step6) {
				return StringTable.LazyString569();
			}

			if (placement.Layout == Utilities.Step.Step3) {
				return StringTable.LazyString570();
			}

			return StringTable.LazyString571();
		}

		private struct PlacementInfo {
			public Utilities.Step Layout;
		}

		/// <summary>
		/// Both callers write these attributes before regenerating the fragment. Numeric values go
		/// through GetDoubleValue and the five switches are stored as the integer value of their
		/// enum.
		/// </summary>
		private void WriteFragmentAttributes(Fragment3D fragment)
		{
			FragmentAttributes.Set(fragment, StringTable.LazyString541(), levelArea, StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString542(), floorLevel, StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString543(), ShapeToIndex(platformSettings.Shape), StringTable.LazyString53());
			// Side.None maps to one text and every other side to the other.
			FragmentAttributes.Set(fragment, StringTable.LazyString67(), platformSettings.RotationDirection == Utilities.Side.None ? StringTable.LazyString545() : StringTable.LazyString544());
			// Secondary, Primary and any other tier each map to their own text.
			FragmentAttributes.Set(fragment, StringTable.LazyString546(), platformSettings.Insert == Utilities.Tier.Secondary ? StringTable.LazyString549() : platformSettings.Insert == Utilities.Tier.Primary ? StringTable.LazyString548() : StringTable.LazyString547());
			
			// Straight writes length and level area, L-form length and width, U-form length, width
			// and depth; any other shape writes no size attributes.
			if (platformSettings.Shape == Utilities.ProfileShape.Straight) {
				FragmentAttributes.Set(fragment, StringTable.LazyString266(), global::App.Controls.ParameterExtensions.GetDoubleValue(platformSettings.Length), StringTable.LazyString53());
				FragmentAttributes.Set(fragment, StringTable.LazyString267(), levelArea, StringTable.LazyString53());
			} else if (platformSettings.Shape == Utilities.ProfileShape.LForm) {
				FragmentAttributes.Set(fragment, StringTable.LazyString266(), global::App.Controls.ParameterExtensions.GetDoubleValue(platformSettings.Length), StringTable.LazyString53());
				FragmentAttributes.Set(fragment, StringTable.LazyString267(), global::App.Controls.ParameterExtensions.GetDoubleValue(platformSettings.Width), StringTable.LazyString53());
			} else if (platformSettings.Shape == Utilities.ProfileShape.UForm) {
				FragmentAttributes.Set(fragment, StringTable.LazyString266(), global::App.Controls.ParameterExtensions.GetDoubleValue(platformSettings.Length), StringTable.LazyString53());
				FragmentAttributes.Set(fragment, StringTable.LazyString267(), global::App.Controls.ParameterExtensions.GetDoubleValue(platformSettings.Width), StringTable.LazyString53());
				FragmentAttributes.Set(fragment, StringTable.LazyString550(), global::App.Controls.ParameterExtensions.GetDoubleValue(platformSettings.Depth), StringTable.LazyString53());
			}

			// Primary and secondary values come from each dimension read at its stage: start
			// first, then finish.
			FragmentAttributes.Set(fragment, StringTable.LazyString551(), Utilities.DimensionExtensions.GetPrimaryValue(startDimension, startStage), StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString552(), Utilities.DimensionExtensions.GetSecondaryValue(startDimension, startStage), StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString553(), Utilities.DimensionExtensions.GetPrimaryValue(finishDimension, finishStage), StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString554(), Utilities.DimensionExtensions.GetSecondaryValue(finishDimension, finishStage), StringTable.LazyString53());
			
			// GridHeight is not written here; only the three thicknesses, two distances and five
			// switches are.
			FragmentAttributes.Set(fragment, StringTable.LazyString127(), global::App.Controls.ParameterExtensions.GetDoubleValue(gridVariables.MainRodThickness), StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString128(), global::App.Controls.ParameterExtensions.GetDoubleValue(gridVariables.FillRodThickness), StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString129(), global::App.Controls.ParameterExtensions.GetDoubleValue(gridVariables.EdgeRodThickness), StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString130(), global::App.Controls.ParameterExtensions.GetDoubleValue(gridVariables.MainRodDistance), StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString131(), global::App.Controls.ParameterExtensions.GetDoubleValue(gridVariables.FillRodDistance), StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString133(), (int)gridVariables.MeshRotate90, StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString90(), (int)gridVariables.GridAsTexture, StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString134(), (int)gridVariables.MainRodsSymmetry, StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString135(), (int)gridVariables.FillRodsSymmetry, StringTable.LazyString53());
			FragmentAttributes.Set(fragment, StringTable.LazyString136(), (int)gridVariables.MeshSymbol, StringTable.LazyString53());
		}

		/// <summary>
		/// A null fragment is ignored. Only LCSs, paths, nodes and topology references to vertices
		/// are made auxiliary and hidden; every other reference object is left as it is.
		/// </summary>
		private static void HideReferenceObjects(Fragment3D fragment)
		{
			if (fragment == null) {
				return;
			}

			foreach (Object3D modelObject in fragment.Reference)
			{
				if (!(modelObject is TFlex.Model.Model3D.LCS 
			      || modelObject is TFlex.Model.Model3D.Path3D 
			      || modelObject is TFlex.Model.Model3D.Node3D 
			      || (modelObject is TFlex.Model.Model3D.TopolReference topolReference && topolReference.Topol is TFlex.Model.Model3D.Geometry.ModelVertex)))
			    {			
			    	continue;
			    }
			    
			    modelObject.Auxiliary = true;
				modelObject.VisibleInScene = false;
			}
		}
		
		/// <summary>
		/// The flag checks repeat the callers' checks, so the method is harmless when called with a
		/// disabled group. A missing path logs a warning and returns before the group field is
		/// touched.
		/// </summary>
		private void CreateRodsGroup(Fragment3D fragment, bool isMainRodsFragment)
		{
			if (isMainRodsFragment && !createMainRods)
			{
				return;
			}
			
			if (!isMainRodsFragment && !createFillRods)
			{
				return;
			}

			string fragmentRodLocation = GetContextPathName(platformSettings.Shape, isMainRodsFragment);
			Path3D path = ConnectorFactory.FindPath(fragment, fragmentRodLocation);
			if (path == null)
			{
				logger.Warn(StringTable.LazyString555() + fragmentRodLocation + StringTable.LazyString556());
				return;
			}
			
			// Main rods follow the start dimension and stage; fill rods follow the finish pair.
			global::Stairs.Catalog.Dimension rodAlongContextPath = isMainRodsFragment ? startDimension : finishDimension;
			Utilities.Stage rodExternalSide = isMainRodsFragment ? startStage : finishStage;
			TFlex.Model.Parameter curveLengthParameter = GetCurveAngle(isMainRodsFragment, rodExternalSide, platformSettings.Shape);
			// The offset side comes from the first segment of the found path; see
			// GetOffsetDirection.
			PathFragment rodsGroup = geometryFactory.CreatePathFragment(document, path, rodAlongContextPath, GetOffsetDirection(path), curveLengthParameter, PathKind.Rod, true);
			if (rodsGroup != null)
			{
				rodsGroup.SetAttribute(ObjectIdKey, fragment.ObjectId.ToString());
			}

			// The result is stored even when null, replacing any earlier reference.
			if (isMainRodsFragment)
			{
				SetMainRodsGroup(rodsGroup);
			}
			else
			{
				SetFillRodsGroup(rodsGroup);
			}
		}
		
		// Get the direction of the vector, which will determine on which side of the contour of the rod will be laid later
		private TFlex.Model.Model3D.Geometry.BaseDirection GetOffsetDirection(TFlex.Model.Model3D.Path3D path)
		{
			// The fragment LCS Z axis is the default; a null or empty path returns it unchanged,
			// and only the first segment is examined.
			TFlex.Model.Model3D.Geometry.Direction defaultDirection = DirectionHelper.Normalize((TFlex.Model.Model3D.Geometry.BaseDirection)fragmentLcs.Geometry.DirectionZ);
			
			if (path?.Path3DSegments == null || path.Path3DSegments.Length == 0)
				return defaultDirection;
			
			TFlex.Model.Model3D.Path3D.Path3DSegment path3DSegment = path.Path3DSegments[0];
			
			if (path3DSegment.Type == TFlex.Model.Model3D.Path3D.Path3DSegmentType.Line)
			{	
				BasePoint3D startPoint3DPath = path3DSegment.Start;   
				Direction lineDirectionNormalized = ((TFlex.Model.Model3D.Geometry.BaseDirection)(path3DSegment.End - startPoint3DPath)).NormalizedVector();
				
				// For unit vectors the scalar product is the cosine of their angle, so a rounded
				// absolute value of at least 0.99999 means the line runs within roughly 0.3
				// degrees of Z. Then the Y axis is used, so the offset is never along the line
				// itself. Example: a segment from (0,0,0) to (0,0,10) with Z = (0,0,1) gives 1 and
				// switches to Y, while a segment along X gives 0 and keeps Z.
				if (Math.Round(Math.Abs((TFlex.Model.Model3D.Geometry.BaseDirection)defaultDirection * (TFlex.Model.Model3D.Geometry.BaseDirection)lineDirectionNormalized), 5) >= 0.99999) {
					defaultDirection = DirectionHelper.Normalize((TFlex.Model.Model3D.Geometry.BaseDirection)fragmentLcs.Geometry.DirectionY);
				}
			}
			else if (path3DSegment.Type == TFlex.Model.Model3D.Path3D.Path3DSegmentType.Round)
			{
				// For an arc the direction points from its centre to the segment start, that is,
				// radially outward at the start. Other segment types keep Z.
				defaultDirection = ((TFlex.Model.Model3D.Geometry.BaseDirection)(path3DSegment.Start - path3DSegment.Round.Center)).NormalizedVector();
			}

			return defaultDirection;
		}
		
		void Create(Utilities.Step localGridHeightDirection)
		{
			logger.Info(StringTable.LazyString557());
			var stopwatch = Stopwatch.StartNew();
			try
			{
				// Every change below needs an open change session on the document; the same check
				// guards Update and Clear.
				if (!document.IsChanging()) {
					throw new InvalidOperationException(StringTable.LazyString558());
				}

				// Must come first: the fragment is fixed to this LCS and GetOffsetDirection reads
				// its axes.
				fragmentLcs = CreateLocalCoordinateSystem();
				Fragment3D fragment = new Fragment3D(FragmentFileName, document);
				// Initialize is paired with Complete after the rod groups are built.
				FragmentAttributes.Initialize(fragment);
				fragment.GetAttributes().SetTextAttribute(IdAttributeName, FragmentId.ToString(StringTable.LazyString333()));
				
				var fragmentName = GetFragmentName(platformSettings.Shape, platformSettings.RotationDirection, localGridHeightDirection);
				fragment.FixByFragmentLCS(fragmentName, fragmentLcs);

				// The fragment goes into a new BOM only if present there and is saved to the
				// assembly folder under FragmentsFolderName.
				fragment.IncludeInNewBom = IncludeInBom.IfThere;
				fragment.SaveFragmentToAssemblyFolder = true;  
				fragment.FragmentFileFolder = FragmentsFolderName;

				WriteFragmentAttributes(fragment);

				// Rod groups look up paths inside the fragment, so this regeneration comes before
				// them.
				fragment.Regenerate(true);

				if (createMainRods) {
					CreateRodsGroup(fragment, true);
				}

				if (createFillRods) {
					CreateRodsGroup(fragment, false);
				}

				// Runs after the rod groups are built.
				HideReferenceObjects(fragment);

				FragmentAttributes.Complete(fragment);
				// The fragment is stored only after changes are applied, so GetFragment never
				// returns one from a failed Create. If a later step throws, fragmentLcs may
				// already be set, and Clear still deletes it.
				document.ApplyChanges(true);

				SetFragment(fragment);
			}
			catch (Exception ex)
			{
				// The full exception text is logged, then rethrown with throw; so the original
				// stack trace is kept.
				Logging.LoggerExtensions.LogError(logger, ex.ToString(), null);
				throw;
			}
			finally
			{
				stopwatch.Stop();
				// Runs on success and on failure, logging elapsed milliseconds.
				logger.Info(string.Format(StringTable.LazyString559(), stopwatch.ElapsedMilliseconds));
			}
		}
		
		/// <summary>
		/// Needs a fragment from a successful Create and an open change session. It replaces every
		/// input except the reference LCS, the geometry factory and the fragment name, which stays
		/// the one chosen at construction.
		/// </summary>
		public void Update(StairPlatformSettings propertiesGeometry, global::Stairs.Catalog.Dimension frmDir, Utilities.Stage frm, global::Stairs.Catalog.Dimension toDir, Utilities.Stage to, bool mainRodsFragment, bool fillRodsFragment, GridVariables set, double levelArea, double floorLevel)
		{
			logger.Info(StringTable.LazyString560());
			Stopwatch upadte_watch = Stopwatch.StartNew();
			try
			{
				if (!document.IsChanging()) {
					throw new InvalidOperationException(StringTable.LazyString558());
				}

				this.platformSettings = propertiesGeometry;
				this.startDimension = frmDir;
				this.startStage = frm;
				this.finishDimension = toDir;
				this.finishStage = to;
				this.createMainRods = mainRodsFragment;
				this.createFillRods = fillRodsFragment;
				this.gridVariables = set;
				// These parameters share their names with the fields, so this. is required for the
				// fields to be assigned.
				this.levelArea = levelArea;
				this.floorLevel = floorLevel;

				// Remove the old rod groups, new ones will be created later
				DeleteOptions deleteOptions = new DeleteOptions();
				// Each group contributes its profile and path objects; the fields are cleared as
				// they are collected, so they are already null if DeleteObjects throws.
				List<ModelObject> fragmentsToDelete = new List<ModelObject>();
				if (mainRodsGroup != null) {
					fragmentsToDelete.Add(mainRodsGroup.GetProfileObject());
					fragmentsToDelete.Add(mainRodsGroup.GetPathObject());
					SetMainRodsGroup(null);
				}

				if (fillRodsGroup != null) {
					fragmentsToDelete.Add(fillRodsGroup.GetProfileObject());
					fragmentsToDelete.Add(fillRodsGroup.GetPathObject());
					SetFillRodsGroup(null);
				}

				// DeleteObjects is called only when there is something to delete.
				if (fragmentsToDelete.Count > 0) {
					ObjectArray objectArray = new ObjectArray(fragmentsToDelete);
					document.DeleteObjects(objectArray, deleteOptions);
				}

				// Recreate the rod groups with the new parameters
				WriteFragmentAttributes(gridFragment);
				gridFragment.Regenerate(true);

				// Groups are rebuilt from the new flags; a disabled group is left null.
				if (createMainRods) {
					CreateRodsGroup(gridFragment, true);
				} else {
					SetMainRodsGroup(null);
				}

				if (createFillRods) {
					CreateRodsGroup(gridFragment, false);
				} else {
					SetFillRodsGroup(null);
				}

				HideReferenceObjects(gridFragment);
				FragmentAttributes.Complete(gridFragment);
				document.ApplyChanges(true);
			}
			catch (Exception ex)
			{
				Logging.LoggerExtensions.LogError(logger, ex.ToString(), null);
				throw;
			}
			finally
			{
				upadte_watch.Stop();
				logger.Info(string.Format(StringTable.LazyString561(), upadte_watch.ElapsedMilliseconds));
			}
		}
		
		/// <summary>
		/// Deletes the rod-group objects, the fragment and the LCS in one call and nulls every
		/// field. Create is private and runs only from the constructor, so building again needs a
		/// new builder.
		/// </summary>
		public void Clear()
		{
			logger.Info(StringTable.LazyString562());
			Stopwatch removeWatch = Stopwatch.StartNew();
			try
			{
				if (!document.IsChanging()) {
					throw new InvalidOperationException(StringTable.LazyString558());
				}

				DeleteOptions deleteOptions = new DeleteOptions();
				List<ModelObject> fragmentsToDelete = new List<ModelObject>();
				if (mainRodsGroup != null) {
					fragmentsToDelete.Add(mainRodsGroup.GetProfileObject());
					fragmentsToDelete.Add(mainRodsGroup.GetPathObject());
					SetMainRodsGroup(null);
				}

				if (fillRodsGroup != null) {
					fragmentsToDelete.Add(fillRodsGroup.GetProfileObject());
					fragmentsToDelete.Add(fillRodsGroup.GetPathObject());
					SetFillRodsGroup(null);
				}

				if (gridFragment != null) {
					fragmentsToDelete.Add(gridFragment);
					SetFragment(null);
				}

				if (fragmentLcs != null) {
					fragmentsToDelete.Add(fragmentLcs);
					fragmentLcs = null;
				}

				if (fragmentsToDelete.Count > 0) {
					ObjectArray objectArray = new ObjectArray(fragmentsToDelete);
					document.DeleteObjects(objectArray, deleteOptions);
				}
				// Applied even when nothing was collected for deletion.
				document.ApplyChanges(true);
			}
			catch (Exception ex)
			{
				Logging.LoggerExtensions.LogError(logger, ex.ToString(), null);
				throw;
			}
			finally
			{
				removeWatch.Stop();
				logger.Info(string.Format(StringTable.LazyString563(), removeWatch.ElapsedMilliseconds));
			}
		}
	}
}
