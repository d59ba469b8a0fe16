/*
 * Application module that adds one command, Code01, to menus and a ribbon group and runs it on a
 * 3D view. BindCommandUI enables the command only when a document's active view is a View3D. When
 * the command runs, OpenDocument narrows the document's current selection to operations. It keeps
 * the fragments of those classed as line, arc or spline, deselects the rest, and starts a
 * FragmentSelectionCommand wrapped in an OperationCommand on the active view. The lifecycle and
 * document-event overrides do nothing.
 */
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Model.Model3D.Geometry;
using System.Collections.Generic;

namespace FragmentSelection
{
	using d = System.Drawing; // inside the namespace: 009's namespace d stands beside it
	[App.Selection.Order(2)]
	internal class View3DPlugin : App.Selection.ApplicationModule
	{
		public View3DPlugin(ILogger logger, App.Commands.MainPlugin mainPlugin, Profiles.IRecordRepository coordinateService, Bootstrap.IResolver systemStorage) : base(logger, mainPlugin, systemStorage, coordinateService)
		{

		}

		public override void Start()
		{
		}

		public override void BindCommandUI(CommandUI args)
		{
			// Other command IDs return here without any call to Enable.
			if (args.ID != App.Commands.CommandCodes.Code01)
				return;

			if (args.Document != null && args.Document.ActiveView is TFlex.Model.Model3D.View3D)
				args.Enable(true);
			else
				args.Enable(false);
		}

		public override void OnSessionInitialized(SessionInitializedEventArgs args)
		{
		}

		public override void Stop()
		{
		}

		public override void OnDocumentOpened(DocumentEventArgs args)
		{
		}

		public override void OnDocumentClosed(DocumentEventArgs args)
		{
		}

		public override void OnDocumentRenamed(DocumentEventArgs args)
		{
		}

		public override void OnDocumentChanged(DocumentEventArgs args)
		{
		}

		public override void OnDocumentSaved(DocumentEventArgs args)
		{
		}

		public override IEnumerable<App.Selection.ToolbarEntry> GetMenuItems()
		{
			// The same icon stream name is loaded twice, once for the 16 pixel icon and once for
			// the 32 pixel icon.
			yield return new App.Selection.ToolbarEntry(App.Commands.CommandCodes.Code01, E.PluginResources.RodSplit(),
				new d.Icon(c.ResourceStreams.GetStream(N.IconNames.SplitRods()), 16, 16),
				new d.Icon(c.ResourceStreams.GetStream(N.IconNames.SplitRods()), 32, 32));
		}

		public override void OpenDocument(TFlex.Model.Document document, int commandId)
		{
			if (commandId != App.Commands.CommandCodes.Code01)
				return;

			TFlex.Model.ModelObject[] modelObjectArray = document.Selection.GetAllObjects();
			List<TFlex.Model.Model3D.Operation> source = new List<TFlex.Model.Model3D.Operation>();
			// Keeps only Operation objects; other selected objects are ignored and stay selected.
			for (int index = 0; index < modelObjectArray.Length; ++index)
			{
				if (modelObjectArray[index] is TFlex.Model.Model3D.Operation)
					source.Add(modelObjectArray[index] as TFlex.Model.Model3D.Operation);
			}

			List<TFlex.Model.Model3D.Fragment3D> fragment3DList = new List<TFlex.Model.Model3D.Fragment3D>();
			if (source.Count > 0)
			{
				foreach (TFlex.Model.Model3D.Operation operation in source)
				{
					if (operation == null)
						continue;

					TFlex.Model.Model3D.Operation parentOperation = null;
					// The returned status picks the branch; for example, an operation classed as
					// Arc gets a pick result built with a default base point.
					G.OperationStatus kind = G.OperationHelper.A(operation, ref parentOperation, true);
					if (kind == G.OperationStatus.Line || kind == G.OperationStatus.Arc || kind == G.OperationStatus.Spline)
					{
						J.PointPickResult result = G.OperationHelper.CreatePickResult(operation, CoordinateService, default(BasePoint3D));
						fragment3DList.Add(result.Fragment as TFlex.Model.Model3D.Fragment3D);
					}
					else
					{
						// Operations of any other status are taken out of the document selection.
						document.Selection.Deselect(operation);
					}
				}
			}

			// Stays null rather than an empty array when no fragment was collected.
			TFlex.Model.Model3D.Fragment3D[] fragments = null;
			if (fragment3DList.Count > 0)
				fragments = fragment3DList.ToArray();

			FragmentSelectionCommand selectionCommand = new FragmentSelectionCommand(MainPlugin, a.DocumentHelper.a(document), SystemStorage, fragments);
			// The selection command is passed in as the command state, and the tool then runs on
			// the active view.
			new OperationCommand(document, MainPlugin, selectionCommand).Run(document.ActiveView);
		}

		public override IEnumerable<App.Commands.IdentifiedLabel> FindCommands(string groupCaption)
		{
			// Only the group whose caption equals TooltipText lists the command; AddRibbonGroup
			// uses the same test.
			if (groupCaption == App.Commands.ResourceStrings.TooltipText)
			{
				yield return new App.Commands.IdentifiedLabel(App.Commands.CommandCodes.Code01, E.PluginResources.RodSplit());
			}
		}

		public override void AddRibbonGroup(RibbonGroup ribbonGroup)
		{
			if (ribbonGroup.Caption == App.Commands.ResourceStrings.TooltipText)
			{
				ribbonGroup.AddButton(App.Commands.CommandCodes.Code01, MainPlugin, (RibbonButtonStyle)1);
			}
		}

		protected override void Dispose(bool active)
		{
		}

	}
}
