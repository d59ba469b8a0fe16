/*
 * Adds the grating commands to the ribbon, toolbar and context menu, and routes three command ids.
 * Bze counts the selected points. Below three, it starts LCS placement on the selection. From
 * three on, the points are projected onto their plane, the closed outline is drawn into a
 * template-based document, and that document is saved through the session dialog. Placement then
 * starts with that file and a point-defined LCS. BzF runs the session startup, and Bzf rotates
 * selected grating fragments. Each command object runs inside a GridCommand in the active view,
 * and DocumentSession holds shared dialog, path and active-document state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using a;
using b;
using c;
using e;
using h;
using k;
using m;
using E;
using M;
using N;
using App.Settings.Localization;
using LineSegment = c.LineSegment;
using PluginOrder = App.Selection.OrderAttribute;
using CommandSettings = Bootstrap.IResolver;
using CommandContext = App.Commands.MainPlugin;
using MenuItemDefinition = App.Commands.IdentifiedLabel;
using ButtonDefinition = App.Selection.ToolbarEntry;
using Point2D = Geometry.Point2D;
using LcsPlacementCommand = RalreRio.Commands.Lcs.LcsPlacementCommand;

namespace App.Settings
{
	[PluginOrder(3)]
	internal class GridPlugin : RibbonPluginBase
	{

		/// <summary>
		/// Resolver passed to the constructors of the placement and rotation commands.
		/// </summary>
		private readonly CommandSettings settings;

		/// <summary>
		/// Main plugin that owns the ribbon button, the popup menu item and every GridCommand
		/// wrapper created here.
		/// </summary>
		private readonly CommandContext context;

		public GridPlugin(CommandSettings settings, CommandContext context)
		{

			this.settings = settings;
			this.context = context;
		}

		/// <summary>
		/// Yields the single Bze item only for the group whose caption equals GroupCaptions.E().
		/// Every other group gets an empty sequence.
		/// </summary>
		public override IEnumerable<MenuItemDefinition> GetMenuItems(string groupName)
		{

			if (groupName == GroupCaptions.E())
				yield return new MenuItemDefinition(CommandIds.Bze, ButtonTexts.i());
		}

		public override void BuildRibbonGroup(RibbonGroup ribbonGroupValue)
		{
			if (ribbonGroupValue.Caption == GroupCaptions.E())
				ribbonGroupValue.AddButton(CommandIds.Bze, ButtonTexts.i(), context, default(RibbonButtonStyle));
		}

		/// <summary>
		/// Three toolbar entries, each with one icon resized to small and large. Bze and Bzf load
		/// the same icon, and BzF uses a separate resource.
		/// </summary>
		public override IEnumerable<ButtonDefinition> GetButtons()
		{
			yield return new ButtonDefinition(CommandIds.Bze, ButtonTexts.i(),
				ParameterBuilder.ResizeIcon(IconLoader.A(DocumentInfo.aO()), ParameterKind.Small),
				ParameterBuilder.ResizeIcon(IconLoader.A(DocumentInfo.aO()), ParameterKind.Large));

			yield return new ButtonDefinition(CommandIds.BzF, ButtonTexts.J(),
				ParameterBuilder.ResizeIcon(CommandResources.aG(), ParameterKind.Small),
				ParameterBuilder.ResizeIcon(CommandResources.aG(), ParameterKind.Large));

			yield return new ButtonDefinition(CommandIds.Bzf, MenuCaptions.aMr,
				ParameterBuilder.ResizeIcon(IconLoader.A(DocumentInfo.aO()), ParameterKind.Small),
				ParameterBuilder.ResizeIcon(IconLoader.A(DocumentInfo.aO()), ParameterKind.Large));
		}

		public override void Dispose()
		{
		}

		public override void Initialize()
		{
		}

		/// <summary>
		/// Only Bze and BzF are handled here, so the state of Bzf is left unchanged. The two are
		/// enabled while a document is open and disabled when none is.
		/// </summary>
		public override void UpdateCommandState(CommandUI commandValue)
		{
			if (commandValue.ID != CommandIds.Bze && commandValue.ID != CommandIds.BzF)
			{
				return;
			}
			if (commandValue.Document != null)
			{
				if (commandValue.ID == CommandIds.Bze || commandValue.ID == CommandIds.BzF)
				{
					commandValue.Enable();
				}
			}
			else
			{
				commandValue.Enable(false);
			}
		}

		/// <summary>
		/// Any other id returns at once. For the three ids, the wait cursor starts and the
		/// status-bar command text is set before branching.
		/// </summary>
		public override void ExecuteCommand(Document document, int commandId)
		{
			if (
				commandId != CommandIds.Bze &&
				commandId != CommandIds.BzF &&
				commandId != CommandIds.Bzf
			)
				return;

			TFlex.Application.ActiveMainWindow.StartWaitCursor();
			TFlex.Application.ActiveMainWindow.StatusBar.Command = CommandLabels.Ff() + StringTable.GetString0();

			if (commandId == CommandIds.Bze) {
				// Counts usable points: every selected Node3D, plus each topological reference
				// whose vertex holds a ModelPoint3D. Other objects are ignored.
				int s = 0;

				foreach (ModelObject mo in document.Selection.GetAllObjects()) {
					if (mo is Node3D) {
						s++;
						continue;
					}


					if (mo is TopolReference) {
						if (((mo as TopolReference).Topol as ModelVertex)?.Point is ModelPoint3D) {
							s++;
						}
					}
				}

				// With fewer than three points, placement runs with no file and no point LCS. For
				// example, two selected nodes give s = 2, so the first qualifying object becomes
				// the target.
				if (document.Selection == null || document.Selection != null && s < 3) {
					this.PlaceLcs(document, null, null);
							
					return;
				}

				if (document.Selection == null || s < 3)
				{
					return;
				}

				// Three or more points build a grid outline from them and then place it.
				this.CreateGridFromPoints(document);
			}

			if (commandId == CommandIds.BzF) {
				DocumentSession.RunStartup();
			}

			if (commandId == CommandIds.Bzf) {
				this.RotateFragments(document);
			}
		}

		/// <summary>
		/// Reads the settings section from the pick service and returns if it is missing. For the
		/// key equal to SettingKeys.E(), a value that parses as a Guid is stored in
		/// FragmentHelper.BME in the standard hyphenated form. Empty or unparsable values leave BME
		/// unchanged.
		/// </summary>
		public override void LoadSettings()
		{
			var result = App.Commands.ServiceRegistry.GetPickService().GetSection(SettingKeys.C());
			if (result == null)
				return;

			var resultKeys = result.Keys;
			foreach (var rKey in resultKeys)
			{
				Guid tempGuid;
				if (!string.IsNullOrEmpty(rKey) && rKey == SettingKeys.E() && !string.IsNullOrEmpty(result[rKey]) && Guid.TryParse(result[rKey], out tempGuid))
				{
					FragmentHelper.BME = tempGuid.ToString();
				}
			}
		}

		/// <summary>
		/// Keeps only grating fragments selected and deselects everything else. If at least one
		/// fragment remains, the rotation command runs on them in the active view.
		/// </summary>
		private void RotateFragments(Document doc) {
			List<Fragment3D> list_frag = new List<Fragment3D>();
			foreach (ModelObject mo in doc.Selection.GetAllObjects()) {

				if (mo is Fragment3D && FragmentHelper.IsGrating(mo as Fragment3D)) {
					list_frag.Add((mo as Fragment3D));
					continue;
				}
				doc.Selection.Deselect(mo);
			}

			if (list_frag.Count <= 0) return;

			var rotationCommand = new FragmentRotationCommand(context, UnitProvider.GetDocumentGuid(doc), settings);
			rotationCommand.SetFragments(list_frag);
			
			((CustomCommand)new GridCommand(context, doc, rotationCommand)).Run(doc.ActiveView);
		}

		/// <summary>
		/// Walks the selection in order and deselects each object until the first node, LCS or
		/// point-vertex reference. That object becomes the placement target, and objects after it
		/// stay selected. The file name and point LCS are passed only when given.
		/// </summary>
		private void PlaceLcs(Document document, string fileName = null, PointsLCS pointsLCS = null)
		{
			var placementCommand = new LcsPlacementCommand(context, UnitProvider.GetDocumentGuid(document), settings);
			if (document.Selection != null)
			{
				ModelObject target = null;
				foreach (ModelObject mo in document.Selection.GetAllObjects())
				{
					if (mo is Node3D || mo is LCS ||
						mo is TopolReference && ((mo as TopolReference).Topol as ModelVertex)?.Point is ModelPoint3D)
					{
						target = mo;
						break;
					}
					document.Selection.Deselect(mo);
				}

				if (target != null)
					placementCommand.SetTargetObject(target);
			}

			if (fileName != null)
				placementCommand.SetTargetName(fileName);

			if (pointsLCS != null)
				placementCommand.SetPointsLcs(pointsLCS);

			((CustomCommand)new GridCommand(context, document, placementCommand)).Run(document.ActiveView);
		}

		/// <summary>
		/// Collects the positions of selected nodes and point vertices in selection order. After
		/// each object, the status-bar prompt shows the running count.
		/// </summary>
		private List<ModelPoint3D> pointsLists(Document document)
		{
			var modelPoints = new List<ModelPoint3D>();
			foreach (ModelObject mo in document.Selection.GetAllObjects())
			{
				if (mo is Node3D)
				{
					modelPoints.Add((mo as Node3D).Geometry.Point);
				}
				else if (mo is TopolReference)
				{
					if (((mo as TopolReference).Topol as ModelVertex)?.Point is ModelPoint3D)
					{
						modelPoints.Add((((mo as TopolReference).Topol.CreateReference()).Topol as ModelVertex).Point as ModelPoint3D);
					}
				}

				TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandLabels.dH() + StringTable.GetString1() + modelPoints.Count.ToString();
			}
			return modelPoints;
		}

		/// <summary>
		/// Opens the template file, creates a new document from its file name and closes the
		/// template. The contour is then drawn in one change block on the page whose lowercased
		/// name matches a fixed string. Any exception is shown in a message box. The document
		/// created so far is returned, so the result may be null, or a document without an outline
		/// if no page matched.
		/// </summary>
		private Document CreateTemplateDocument(ContourResult contour)
		{

			Document tmpDoc = null;
			try
			{
				Document newDoc1 = TFlex.Application.OpenDocument(PathKeys.Bh() + PathKeys.g(), false);
				if (newDoc1 != null)
				{
					tmpDoc = TFlex.Application.NewDocument(newDoc1.FileName, false);
					newDoc1.Close();
				}

				if (tmpDoc != null)
				{
					var tmpDocPage = (from p in tmpDoc.GetPages()
										where p.Name.ToLower() == StringTable.GetString105()
										select p).FirstOrDefault();

					if (tmpDocPage != null)
					{
						tmpDoc.BeginChanges(StringTable.GetString3());
						contour.DrawOutline(tmpDoc, tmpDocPage, false);
						tmpDoc.EndChanges();
					}
				}
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
			return tmpDoc;
		}

		private void CreateGridFromPoints(Document value)
		{
			var listModelPoint3D = new List<ModelPoint3D>();
			var points = pointsLists(value);

			if (points.Count < 3)
			{
				return;
			}

			// The plane has its origin at the first point and its X axis along the first edge. Its
			// normal is the cross product of the first two edge directions. For points (0,0,0),
			// (1,0,0) and (1,1,0), dir0 is (1,0,0), dir1 is (0,1,0) and the normal is (0,0,1).
			ModelPoint3D point0 = points[0];
			Direction dir0 = points[1] - points[0];
			Direction dir1 = points[2] - points[1];
			Direction normal = ((BaseDirection)dir0.NormalizedVector()).CrossProduct((BaseDirection)dir1.NormalizedVector());
			

			Plane plane = new Plane(point0, ((BaseDirection)normal.NormalizedVector()), ((BaseDirection)dir0.NormalizedVector()));

			PlaneProjector planeProjector = new PlaneProjector(plane);

			var listDrawin3dPoints = new List<TFlex.Drawing.Point>();

			foreach (ModelPoint3D mp3d in points)
			{
				// Each point is projected into plane coordinates. X and Y are then divided by the
				// document's length-unit scale, so a scale of 2 turns X = 10 into 5.
				var transformedPoint3d = planeProjector.A(mp3d);

				var newPointD = transformedPoint3d;

				newPointD.X /= UnitProvider.GetLengthUnitScale(value);
				newPointD.Y /= UnitProvider.GetLengthUnitScale(value);
				listDrawin3dPoints.Add(newPointD);
			}

			var lineRingCoordinates = new List<LineSegment>();

			// Joins consecutive points, and the segment below closes the ring from the last point
			// back to the first. So n points give n segments: A, B, C give AB, BC and CA.
			for (int i2 = 0; listDrawin3dPoints.Count - 1 > i2; i2++)
			{
				lineRingCoordinates.Add(new LineSegment((Point2D)listDrawin3dPoints[i2], (Point2D)listDrawin3dPoints[i2 + 1]));
			}

			lineRingCoordinates.Add(new LineSegment((Point2D)listDrawin3dPoints[listDrawin3dPoints.Count - 1], (Point2D)listDrawin3dPoints[0]));

			var lr = new ContourBuilder();

			foreach (var w in lineRingCoordinates)
			{
				lr.Add(w);
			}

			var PolygonWKT = lr.Build();


			// The point-defined LCS is created in a change block on the source document before the
			// outline is checked. It therefore exists even when a later step returns early.
			value.BeginChanges(CommandLabels.GQ());


			PointsLCS newPointsLCS = new PointsLCS(value);

			newPointsLCS.PointToOrigin = point0;
			//Create X axis direction. Use point 2, because the point 1 is the origin.
			newPointsLCS.PointToAxisX = points[1];

			//Create Y axis direction. Use point 3, because the point 1 is the origin.
			newPointsLCS.PointToAxisY = points[2];
			value.EndChanges();

			// A null build result ends the method without creating a template document or a file.
			if (PolygonWKT == null)
				return;

			// If the template cannot be opened, doc is null and nothing is saved.
			Document doc = this.CreateTemplateDocument(PolygonWKT);
			if (doc == null)
				return;

			// Returns if the configured folder is empty, and otherwise makes sure the path ends
			// with the separator string.
			string fileDir = FolderPaths.GetFolder(PathKeys.f());
			if (String.IsNullOrEmpty(fileDir))
				return;
			if (!fileDir.EndsWith(StringTable.GetString2()))
				fileDir += StringTable.GetString2();

			TFlex.Application.ActiveMainWindow.StatusBar.Prompt = CommandLabels.hz();

			// A cancelled dialog returns before anything is saved.
			if (!DocumentSession.CreateFromDialog())
				return;

			// The save path comes from the session's default template, and the name passed to
			// placement comes from its current path. The target directory is created if it is
			// missing, and both session values are cleared after saving.
			var fuleSaveAs = DocumentSession.GetDefaultTemplate();
			string fileName = DocumentSession.GetCurrentPath();

			FileInfo fi = new FileInfo(fuleSaveAs);
			if (!fi.Directory.Exists)
				fi.Directory.Create();

			doc.SaveAs(fuleSaveAs);
			DocumentSession.SetDefaultTemplate(null);
			DocumentSession.SetCurrentPath(null);
			doc.Close();

			// Reactivates the source document, then starts placement with the saved file name and
			// the point LCS.
			value.Activate();

			this.PlaceLcs(value, fileName, newPointsLCS);
		}

		/// <summary>
		/// Inserts the rotate item at the top of the context menu and appends a separator. This
		/// happens when the clicked object is a grating fragment or, failing that, when the
		/// selection holds one. Counting stops once it exceeds 1, because only a positive count
		/// matters. With no grating under the cursor and an empty selection, nothing is added.
		/// </summary>
		public override void AddPopupMenuItem(TrackingContextPopupMenuEventArgs e)
		{
			var countResult = 0;
			if (e.Object != null && e.Object is Fragment3D && FragmentHelper.IsGrating(e.Object as Fragment3D))
			{
				countResult++;
			}
			else
			{
				if (e.Document.Selection.GetSize() > 0)
				{

					foreach (ModelObject mo in e.Document.Selection.GetAllObjects())
					{
						if (mo is Fragment3D && FragmentHelper.IsGrating(mo as Fragment3D))
						{
							countResult++;
						}

						if (countResult > 1)
						{
							break;
						}
					}

				}
				else
				{
					return;

				}
			}

			if (countResult <= 0) return;


			e.Menu.Insert(0, CommandIds.Bzf, MenuCaptions.aMr, context);

			e.Menu.AppendSeparator();
		}



		/// <summary>
		/// Acts only when the closing document is the session's active one. It then turns off the
		/// startup dialog and clears the session's active document.
		/// </summary>
		public override void OnDocumentClosing(DocumentEventArgs newActiveDocument)
		{

			if (DocumentSession.GetActiveDocument() != newActiveDocument.Document)
				return;


			DocumentSession.SetShowStartupDialog(false);
			DocumentSession.SetActiveDocument(null);
		}



	}



}
