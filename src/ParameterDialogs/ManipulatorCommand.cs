/*
 * Runs an interactive command that takes a picked 3D path, has a PathFragmentBuilder split it into
 * segments, shows a translation manipulator on the first segment and builds fragments from it,
 * first as a preview and then for good. Host callbacks (OnInitialize, OnCursorEvent, OnPointInput,
 * OnKeyEvent) and events raised by a RailingsFavoritePage drive one state field, which decides
 * what a pick means and what Cancel undoes, and Refresh pushes that state into the automenu and
 * prompt. Many page events only switch state to a picking state after saving previousState. The
 * next pick then writes a value into the builder's current segment, copies it to every segment and
 * restores previousState. Document edits go into a change block opened by BeginDocumentChanges,
 * which DiscardPreview or Cleanup cancels and Finish commits with EndChanges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Model3D.Visual.Manipulators;
using App.Fragments;
using App.Naming;
using App.Text.Railings;
using c;
using D;
using Gui;
using H;
using J;
using l;
using Localization;
using M;
using CommandContext = App.Commands.MainPlugin;
using StringTable = App.Text.Railings.StringTable;
using TN = App.Fragments.ContourMeasure;
// The items kept with a selected index: the host dialogs' select list (TFlex.Dialogs, as 006's dialogs keep Items with SelectedIndex), not
// WPF's ItemCollection, whose assembly Mono lacks.
using ItemCollection = TFlex.Dialogs.Collection<TFlex.Dialogs.SelectControlItem>;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
	public class ManipulatorCommand : ManipulatorCommandBase
	{
		/// <summary>
		/// Every path and edge highlight uses this style, and List.Remove matches a KeyValuePair on
		/// both key and style, so marks must be added and removed with this same constant or the
		/// removal finds nothing.
		/// </summary>
		private const MarkManager.Style SelectedStyle = (MarkManager.Style)16;

		private const ObjectType PathObjectType = (ObjectType)70;

		/// <summary>
		/// Key codes OnKeyEvent dispatches on; any other code gets only the base handling.
		/// </summary>
		private const KeyCode ReverseKey = (KeyCode)71;

		private const KeyCode PreviewKey = (KeyCode)82;

		private const KeyCode HelpKey = (KeyCode)1001;

		private const KeyCode HelpAltKey = (KeyCode)1009;

		private const KeyCode FinishKey = (KeyCode)1014;

		private const KeyCode CancelKey = (KeyCode)1021;

		private const KeyCode CancelMouseKey = (KeyCode)10000;

		private const KeyCode CancelMouseAltKey = (KeyCode)10001;

		public override string GetTitle()
		{
			return StringTable.GetString356();
		}

		/// <summary>
		/// Finish passes this to SetFragmentSaving just before committing the document changes.
		/// </summary>
		private bool ShouldSaveFragments()
		{
			return this.ReadSaveFragmentsSetting();
		}

		/// <summary>The command's services and host under the names its page and child command are built with.</summary>
		private ApplicationContext BUE => AppContext;

		private CommandContext BUe => CommandContext;

		/// <summary>
		/// Returns null when the host command is not a ProgressCommand; OnShapeSaved and OnClosed
		/// cast the result to CustomCommand to hand control on.
		/// </summary>
		internal ProgressCommand GetCustomCommand()
		{
			return base.Command as ProgressCommand;
		}

		public ManipulatorCommand(CommandContext context, TFlex.Model.Document document, ManipulatorMode mode, CommandState2 initialState, ApplicationContext services) : base(context, global::a.DocumentHelper.a(document), services)
		{
			// document and displaySettings must be set before the builder is created, and the
			// builder and mode before the automenu provider, because each later object takes the
			// earlier ones.
			this.document = document;
			displaySettings = services.A<DisplaySettings>();
			builder = new PathFragmentBuilder(this.document, displaySettings);
			hasChanges = false;
			state = initialState;
			this.mode = mode;
			automenuProvider = new AutomenuProvider(builder, this.mode);
			childCommand = null;
			exitCode = ExitCode.Normal;
			isInitialized = false;
			itemCollection = null;
			selectedIndex = -1;
			decorationManager = DecorationManager.GetManager(this.document);
			markManager = new MarkManager();
			marks = new List<KeyValuePair<Object3D, MarkManager.Style>>();
			// The same marks list is handed to markManager again after every change to it, so the
			// list itself is the source of the shown highlights.
			markManager.Add(this.marks);
			// The update lock is owned by this command until Cleanup disposes it.
			this.uiLock = Application.LockUpdateUI(this.document);
			markedEdges = new List<Object3D>();
			// Creates the empty manipulator list up front so ShowManipulator and HideManipulators
			// can rely on it.
			this.EnsureManipulators();
		}

		/// <summary>
		/// Called after almost every state or hasChanges change, so the automenu, the base
		/// command's state and the status prompt follow the state field.
		/// </summary>
		internal void Refresh()
		{
			if (automenuProvider != null)
			{
				this.Automenu = automenuProvider.A(this.state, this.hasChanges);
			}
			base.Command.Automenu = this.Automenu;
			base.A((int)this.state);
			this.UpdatePrompt();
		}

		private void UpdatePrompt()
		{
			PromptSetter.SetPrompt(this.state, 0);
		}

		/// <summary>
		/// Runs at start and again whenever control returns from a child or other command. With
		/// exitCode Child, the child's result operation is copied to the page, the current segment
		/// and then all segments, and ApplyChanges saves it. exitCode is set back to Normal at the
		/// end, so a later exit releases resources.
		/// </summary>
		public override void OnInitialize(InitializeEventArgs e)
		{
			base.OnInitialize(e);
			this.InitializeModel();
			this.RegisterSelectors();
			if (this.exitCode == ExitCode.Child && !this.childCommand.I() && this.childCommand != null)
			{
				BendOperation operation = this.childCommand.h().r();
				this.page.ApplyBalusterSet(operation);
				this.builder.CurrentSegment.A().B().f().A(operation);
				this.builder.CurrentSegment.A().B().f().b(operation.f());
				this.builder.CurrentSegment.A().B().f().cma = true;
				this.builder.CurrentSegment.A().B().f().cmd = true;
				this.builder.ApplyCurrentToAll();
				this.hasChanges = true;
				this.ApplyChanges();
			}
			else
			{
				if (this.exitCode == ExitCode.Child)
				{
					this.childCommand.I();
				}
			}
			this.Refresh();
			this.exitCode = ExitCode.Normal;
		}

		internal virtual void InitializeModel()
		{
			// Only the first run looks for a selected path, so on re-entry this stays null, the
			// state is not forced to cHm and no object is reselected.
			Path3D path3D = null;
			if (!this.isInitialized)
			{
				if (path3D == null)
				{
					// Passing true asks for a path that is already selected, so a command started
					// with a path picked skips the picking step.
					path3D = this.builder.GetSelectedPath(true);
				}
				if (path3D != null)
				{
					this.builder.SetDocument(this.document);
					this.builder.UpdateEndpoints();
				}
			}
			if (path3D != null)
			{
				this.state = CommandState2.cHm;
			}
			if (!this.isInitialized)
			{
				// The page is built once per initialized cycle; Finish clears isInitialized, so
				// the next run after a commit makes a new page.
				this.CreatePage();
				this.AttachPropertiesWindow();
			}
			else
			{
				this.AttachPropertiesWindow();
			}
			if (path3D != null)
			{
				this.page.SelectObject(this.builder.SourceObject);
				this.ShowManipulator();
			}
			if (this.isInitialized)
			{
				this.page.ResetPanels();
			}
			if (this.builder.HasPath())
			{
				// A builder that already holds a path counts as pending work, which BuildPreview
				// requires before it runs.
				this.hasChanges = true;
			}
			this.isInitialized = true;
			this.Refresh();
		}

		private void RegisterSelectors()
		{
			base.A(0, PathObjectType, Resources2.Hu(), true);
			base.A(21, StringTable.GetString357(), Resources2.ig(), true);
			base.A(7, StringTable.GetString357(), Resources2.ig(), true);
			base.A(8, StringTable.GetString357(), Resources2.ig(), true);
			base.A(9, StringTable.GetString357(), Resources2.ig(), true);
			base.A(10, StringTable.GetString358(), Resources2.f(), true);
			base.A(11, StringTable.GetString357(), Resources2.ig(), true);
			base.A(12, StringTable.GetString357(), Resources2.ig(), true);
			base.A(13, StringTable.GetString357(), Resources2.ig(), true);
			base.A(14, StringTable.GetString357(), Resources2.ig(), true);
			base.A(15, StringTable.GetString357(), Resources2.ig(), true);
			base.A(16, StringTable.GetString357(), Resources2.ig(), true);
		}

		/// <summary>
		/// The current state decides what a pick does: path states add a path, value states take an
		/// operation, and cHR or cHU read a value from the picked object.
		/// </summary>
		protected override void OnCursorEvent(M.CursorEvent cursorEvent)
		{
			base.OnCursorEvent(cursorEvent);
			ModelObject selectedObject = ((CursorEventArgs)cursorEvent.A()).SelectedObject;
			Document document = ((CommandEventArgs)cursorEvent.A()).Document;
			switch (this.state)
			{
			case CommandState2.cHm:
			case CommandState2.cHM:
			{
				// Opens the change block before the checks so the builder's edits below land in
				// it; a second call while changing does nothing.
				this.BeginDocumentChanges();
				// The path the picked object gives (GetCheckedPath: a path, referenced into this document when picked elsewhere; GetPathReference is the coordinate-system/node pick).
				Path3D path3D = BendLineBuilder.GetCheckedPath(selectedObject, document);
				// Paths without segments are ignored, as is a path the builder already holds, so
				// picking the same path twice adds it once.
				if (!BendLineBuilder.HasSegments(path3D) || this.builder.ContainsPath(path3D))
				{
					break;
				}
				this.page.SelectObject(selectedObject);
				this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(selectedObject as Object3D, SelectedStyle));
				this.markManager.Add(this.marks);
				this.builder.AssignPath(path3D, selectedObject);
				// After the first accepted path the state is cHm, which keeps further path picks
				// and preview available.
				this.state = CommandState2.cHm;
				this.document.Selection.DeselectAll();
				this.builder.UpdateEndpoints();
				// UpdateSegments needs the endpoints from UpdateEndpoints, and ApplySelection and
				// ShowManipulator need the linked segments from UpdateSegments, so this order is
				// needed.
				this.UpdateSegments();
				this.ApplySelection(BendOptions.cGt);
				this.EnsureManipulators();
				this.hasChanges = true;
				this.ShowManipulator();
				this.Refresh();
				break;
			}
			// In the value-picking states a picked Operation is handed to the base class; any
			// other pick is ignored here.
			case CommandState2.cHp:
			case CommandState2.cHQ:
			case CommandState2.cHq:
			case CommandState2.cHr:
			case CommandState2.cHS:
			case CommandState2.cHs:
			case CommandState2.cHT:
			case CommandState2.cHt:
			case CommandState2.cHw:
			{
				Operation operation = selectedObject as Operation;
				if (operation == null)
				{
					break;
				}
				base.A(operation);
				return;
			}
			// Entered through OnParameterChanged. The picked object is deselected after use so the
			// same pick is not read again, and the state falls back to previousState.
			case CommandState2.cHR:
			{
				j.Result result = AngleHelper.A(selectedObject, false);
				if (result == null)
				{
					break;
				}
				this.page.ApplyBalusterSet(result.ac());
				this.builder.CurrentSegment.A().B().f().A(result.ac());
				this.builder.CurrentSegment.A().B().f().cmd = true;
				this.builder.ApplyCurrentToAll();
				this.state = this.previousState;
				this.document.Selection.Deselect(selectedObject);
				this.hasChanges = true;
				this.Refresh();
				return;
			}
			// Entered through OnShapeChanged; the value and its flag are written as a pair, then
			// the page and all segments are updated.
			case CommandState2.cHU:
			{
				ParameterValue value = AngleHelper.A(selectedObject, this.displaySettings);
				if (value == null)
				{
					break;
				}
				this.builder.CurrentSegment.B().A().c().cMg = value;
				this.builder.CurrentSegment.B().A().c().cMm = true;
				this.page.ReapplyFillValue(value);
				this.builder.ApplyCurrentToAll();
				this.state = this.previousState;
				this.document.Selection.Deselect(selectedObject);
				this.hasChanges = true;
				this.Refresh();
				return;
			}
			}
		}

		/// <summary>
		/// Each Apply or Reapply method returns unless the state equals its own value, and the nine
		/// values are distinct, so at most one stores the point. For example, after OnStepChanged
		/// sets cHt, only ApplyFillPoint writes. Copying to all segments, restoring previousState
		/// and deselecting then run in every case.
		/// </summary>
		protected override void OnPointInput(ModelObject selectedObject, JointData joint)
		{
			this.ApplyBalusterPoint(joint);
			this.ReapplyBalusterPoint(joint);
			this.ApplyRailPoint(joint);
			this.ReapplyRailPoint(joint);
			this.ApplyPostPoint(joint);
			this.ReapplyPostPoint(joint);
			this.ApplyTopRailPoint(joint);
			this.ReapplyTopRailPoint(joint);
			this.ApplyFillPoint(joint);
			this.builder.ApplyCurrentToAll();
			this.state = this.previousState;
			this.document.Selection.Deselect(selectedObject);
			this.hasChanges = true;
			this.Refresh();
		}

		/// <summary>
		/// Reached after OnBalusterChanged sets cHw. Like the methods below, it stores the value
		/// and sets the paired flag true on the current segment, then shows the value on the page.
		/// </summary>
		private void ApplyBalusterPoint(JointData joint)
		{
			if (this.state != CommandState2.cHw)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.A().B().G().cMT = value;
			this.builder.CurrentSegment.A().B().G().cMt = true;
			this.page.ApplyBalusterValue(value);
		}

		/// <summary>
		/// Reached after OnTopChanged sets cHp.
		/// </summary>
		private void ReapplyBalusterPoint(JointData joint)
		{
			if (this.state != CommandState2.cHp)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.A().B().f().cMW = value;
			this.builder.CurrentSegment.A().B().f().cMx = true;
			this.page.ReapplyBalusterValue(value);
		}

		/// <summary>
		/// Reached after OnModelSaved sets cHQ.
		/// </summary>
		private void ApplyRailPoint(JointData joint)
		{
			if (this.state != CommandState2.cHQ)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.A().B().f().cMw = value;
			this.builder.CurrentSegment.A().B().f().cMY = true;
			this.page.ApplyRailValue(value);
		}

		/// <summary>
		/// Reached after OnBaseChanged sets cHq.
		/// </summary>
		private void ReapplyRailPoint(JointData joint)
		{
			if (this.state != CommandState2.cHq)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.A().B().f().cMX = value;
			this.builder.CurrentSegment.A().B().f().cMy = true;
			this.page.ReapplyRailValue(value);
		}

		/// <summary>
		/// Reached after OnGroupChanged sets cHr.
		/// </summary>
		private void ApplyPostPoint(JointData joint)
		{
			if (this.state != CommandState2.cHr)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.B().A().c().cME = value;
			this.builder.CurrentSegment.B().A().c().cMK = true;
			this.page.ApplyPostValue(value);
		}

		/// <summary>
		/// Reached after OnDetailChanged sets cHS.
		/// </summary>
		private void ReapplyPostPoint(JointData joint)
		{
			if (this.state != CommandState2.cHS)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.B().A().c().cMF = value;
			this.builder.CurrentSegment.B().A().c().cML = true;
			this.page.ReapplyPostValue(value);
		}

		/// <summary>
		/// Reached after OnRefreshed sets cHs.
		/// </summary>
		private void ApplyTopRailPoint(JointData joint)
		{
			if (this.state != CommandState2.cHs)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.B().A().c().cMe = value;
			this.builder.CurrentSegment.B().A().c().cMk = true;
			this.page.ApplyTopRailValue(value);
		}

		/// <summary>
		/// Reached after OnPostChanged sets cHT.
		/// </summary>
		private void ReapplyTopRailPoint(JointData joint)
		{
			if (this.state != CommandState2.cHT)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.B().A().c().cMf = value;
			this.builder.CurrentSegment.B().A().c().cMl = true;
			this.page.ReapplyTopRailValue(value);
		}

		/// <summary>
		/// Reached after OnStepChanged sets cHt.
		/// </summary>
		private void ApplyFillPoint(JointData joint)
		{
			if (this.state != CommandState2.cHt)
			{
				return;
			}
			ParameterValue value = ParameterValue.a(joint);
			this.builder.CurrentSegment.B().A().c().cMG = value;
			this.builder.CurrentSegment.B().A().c().cMM = true;
			this.page.ApplyFillValue(value);
		}

		/// <summary>
		/// Places a single manipulator on the first segment: the base point falls back to the
		/// origin and the direction to +Y when the contour normal is missing or shorter than 1E-05.
		/// The axis points against that direction, so a normal of (0,0,1) gives an axis along
		/// (0,0,-1).
		/// </summary>
		private void ShowManipulator()
		{
			if (this.builder.GetSegmentCount() == 0)
			{
				return;
			}
			BasePoint3D basePoint3D = null;
			if (this.builder.GetSegments() != null && this.builder.GetSegments().Count > 0 && this.builder.GetSegments()[0].cLn != null)
			{
				basePoint3D = this.builder.GetSegments()[0].cLn.A();
			}
			if (basePoint3D == null)
			{
				basePoint3D = new Point3D(0.0, 0.0, 0.0);
			}
			BaseDirection baseDirection = BendLineBuilder.GetContourNormalDirection(this.builder.GetSegments()[0].cLn, this.document, true, false);
			if (baseDirection == null || baseDirection.Magnitude < 1E-05)
			{
				baseDirection = new Direction(0.0, 1.0, 0.0);
			}
			Axis axis = new Axis(basePoint3D, baseDirection * -1.0);
			this.EnsureManipulators();
			// HideManipulators empties the list, so a new manipulator is created here after every
			// hide; only index 0 is ever used.
			if (this.manipulators.Count == 0)
			{
				this.manipulators.Add(new TranslationManipulator());
			}
			ManipulatorCommand.SetupManipulator(this.manipulators[0]);
			this.manipulators[0].SetAxis(axis);
			// The offset is reset after the axis is set so the handle starts at the base point.
			this.manipulators[0].ResetOffset(0.0);
			this.manipulators[0].Visible = true;
		}

		/// <summary>
		/// Creates the list only once; afterwards HideManipulators empties it but keeps the same
		/// list.
		/// </summary>
		private void EnsureManipulators()
		{
			if (this.manipulators != null)
			{
				return;
			}
			this.manipulators = new List<TranslationManipulator>();
		}

		/// <summary>
		/// Leaves the manipulator hidden with a zero offset; ShowManipulator makes it visible once
		/// the axis is set.
		/// </summary>
		private static void SetupManipulator(TranslationManipulator manipulator)
		{
			manipulator.Color = Color.GreenYellow;
			manipulator.UseDynamicEditor = true;
			manipulator.ResetOffset(0.0);
			manipulator.Visible = false;
		}

		/// <summary>
		/// For each segment this builds a measure from its node and stores the measured value
		/// divided by the document factor in cme. It also copies the measure, cmJ and cme into the
		/// cNb/cer/ceq fields of the segment before and the cNC/ceR/ceQ fields of the segment
		/// after. With three segments, segment 1 gets cNC from the pass over segment 0 and cNb from
		/// the pass over segment 2.
		/// </summary>
		private void UpdateSegments()
		{
			if (!this.builder.HasPath())
			{
				return;
			}
			for (int i = 0; i < this.builder.GetSegmentCount(); i++)
			{
				TN tn = BendLineBuilder.CreateFromNode(this.builder.GetSegments()[i].cLn, this.document);
				this.builder.GetSegments()[i].cLO.cme = tn.GetSegment().d() / global::a.DocumentHelper.A(this.document);
				this.builder.GetSegments()[i].cLO.cNB = tn;
				if (i > 0)
				{
					this.builder.GetSegments()[i - 1].cLO.cNb = tn;
					this.builder.GetSegments()[i - 1].cLO.cer = this.builder.GetSegments()[i].cLO.cmJ;
					this.builder.GetSegments()[i - 1].cLO.ceq = this.builder.GetSegments()[i].cLO.cme;
				}
				if (i < this.builder.GetSegmentCount() - 1)
				{
					this.builder.GetSegments()[i + 1].cLO.cNC = tn;
					this.builder.GetSegments()[i + 1].cLO.ceR = this.builder.GetSegments()[i].cLO.cmJ;
					this.builder.GetSegments()[i + 1].cLO.ceQ = this.builder.GetSegments()[i].cLO.cme;
				}
			}
			int j;
			// Runs as a separate pass so each segment's f() sees both neighbours' fields already
			// filled.
			for (j = 0; j < this.builder.GetSegmentCount(); j++)
			{
				this.builder.GetSegments()[j].f();
			}
			this.page.RefreshParameters();
			this.builder.ResetSelection();
			BendLineBuilder.ApplyStepLayout(this.builder.GetSegments());
		}

		private void OnHandrailChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Uses cGT, the option preview and reverse use, while picks, loading and selection changes
		/// use cGt.
		/// </summary>
		private void OnMaterialChanged(object sender, EventArgs e)
		{
			this.ApplySelection(BendOptions.cGT);
		}

		private void ApplySelection(BendOptions options)
		{
			// markAll is read before the segment states change, and the same flag drives both the
			// post toggle and ApplySegmentStates.
			bool markAll = BendLineBuilder.ShouldMarkAllEdges(this.builder.GetSegments(), this.builder.Selection);
			BendLineBuilder.SetSegmentEdgeStates(this.builder.CurrentSegment, this.builder.GetSegments(), this.builder.Selection);
			this.page.SetPostEnabled(markAll);
			BendLineBuilder.ApplyOrientations(this.builder.GetSegments());
			BendLineBuilder.ApplySegmentStates(this.builder.GetSegments(), this.builder.Selection, markAll, options);
			this.builder.ApplyFirstSegment();
			this.builder.ApplySelectionToSegments();
			this.page.SetModel(this.builder);
			this.UpdateMarks();
			this.page.ApplyModelKindState();
			this.page.UpdatePostEnabled();
			this.page.RefreshBalusters();
		}

		/// <summary>
		/// First removes every highlight this method added last time, plus the source path's. It
		/// then marks either the whole source path or the edges of the selected segments. Each edge
		/// reference is also kept in markedEdges so the next call can remove it.
		/// </summary>
		private void UpdateMarks()
		{
			foreach (Object3D markedEdge in this.markedEdges)
			{
				this.marks.Remove(new KeyValuePair<Object3D, MarkManager.Style>(markedEdge, SelectedStyle));
			}
			this.markedEdges.Clear();
			if (this.builder.SourcePath != null)
			{
				this.marks.Remove(new KeyValuePair<Object3D, MarkManager.Style>(this.builder.SourcePath, SelectedStyle));
			}
			if (this.builder.Selection.A())
			{
				if (this.builder.SourcePath == null)
				{
					return;
				}
				this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(this.builder.SourcePath, SelectedStyle));
			}
			else
			{
				if (this.builder.Selection.a() == null || this.builder.Selection.a().Count == 0 || this.builder.GetSegments() == null || this.builder.GetSegments().Count == 0)
				{
					return;
				}
				for (int i = 0; i < this.builder.Selection.a().Count; i++)
				{
					// Indexes past the segment list are skipped, so a selection of [0, 5] over
					// three segments marks only segment 0's edge.
					if (this.builder.Selection.a()[i] < this.builder.GetSegments().Count)
					{
						// The edge is taken from the first body of the source path's contour, at
						// the index the segment's cLn gives.
						ModelEdge modelEdge = ((ModelBodies)this.builder.SourcePath.Geometry.Contour)[0].Edges[this.builder.GetSegments()[this.builder.Selection.a()[i]].cLn.f()] as ModelEdge;
						if (modelEdge != null)
						{
							TopolReference topolReference = modelEdge.CreateReference();
							if (topolReference != null)
							{
								this.marks.Add(new KeyValuePair<Object3D, MarkManager.Style>(topolReference, SelectedStyle));
								this.markedEdges.Add(topolReference);
							}
						}
					}
				}
			}
			this.markManager.Add(this.marks);
		}

		protected override void OnKeyEvent(M.KeyEvent keyEvent)
		{
			base.OnKeyEvent(keyEvent);
			KeyCode keyCode = keyEvent.a();
			switch (keyCode)
			{
			case PreviewKey:
				this.BuildPreview();
				return;
			case ReverseKey:
				this.Reverse();
				return;
			case HelpKey:
			case HelpAltKey:
				Application.ShowHelp();
				return;
			case FinishKey:
				this.Finish();
				return;
			case CancelKey:
			case CancelMouseKey:
			case CancelMouseAltKey:
				this.Cancel();
				return;
			}
		}

		/// <summary>
		/// In path states a build that is running with event pumping is not torn down; it is only
		/// flagged with SkipRegeneration, and BuildPreview or Finish rolls back once the builder
		/// returns. Otherwise everything is cleared and the command leaves with
		/// GoToNextState(null). In value-picking states Cancel only drops the pick and returns to
		/// previousState.
		/// </summary>
		private void Cancel()
		{
			switch (this.state)
			{
			case CommandState2.cHm:
			case CommandState2.cHM:
			case CommandState2.cHy:
			case CommandState2.chA:
				if (this.isBuilding && this.builder.PumpEvents)
				{
					this.state = CommandState2.chA;
					this.UpdatePrompt();
					this.builder.SkipRegeneration = true;
					return;
				}
				this.decorationManager.RemoveAllDecorations();
				this.document.Selection.DeselectAll();
				this.builder.ClearFragments();
				this.Cleanup();
				base.Command.GoToNextState(null);
				return;
			case CommandState2.cHp:
			case CommandState2.cHQ:
			case CommandState2.cHq:
			case CommandState2.cHR:
			case CommandState2.cHr:
			case CommandState2.cHS:
			case CommandState2.cHs:
			case CommandState2.cHT:
			case CommandState2.cHt:
			case CommandState2.cHU:
			case CommandState2.cHw:
				this.state = this.previousState;
				this.Refresh();
				return;
			}
		}

		/// <summary>
		/// Runs only in cHM or cHm, with pending changes and when not busy. During the build the
		/// state is cHy, which Cancel treats like a path state so it can interrupt.
		/// </summary>
		private void BuildPreview()
		{
			CommandState2 current = this.state;
			if (current != CommandState2.cHM && current != CommandState2.cHm)
			{
				return;
			}
			if (!this.hasChanges)
			{
				return;
			}
			if (this.isBusy)
			{
				return;
			}
			this.decorationManager.RemoveAllDecorations();
			this.previousState = this.state;
			this.hasChanges = false;
			this.state = CommandState2.cHy;
			this.page.SetObjectSelectionEnabled(true);
			this.Refresh();
			// Cancels the change block of the last preview so its fragments are rolled back before
			// a new block is opened for this build.
			this.DiscardPreview();
			this.BeginDocumentChanges();
			this.builder.SetPath(this.builder.SourcePath, this.builder.SourcePath);
			this.UpdateSegments();
			this.ApplySelection(BendOptions.cGT);
			this.BeginDocumentChanges();
			this.isBuilding = true;
			this.fragments.Clear();
			// isBuilding is true only around this call, which is the window in which Cancel and
			// OnSelectionChanged just flag SkipRegeneration.
			this.fragments.AddRange(this.builder.BuildFragmentsFor(this.document));
			this.isBuilding = false;
			this.builder.RefreshFragments();
			// An interrupted build is thrown away and the path reset in a fresh change block;
			// hasChanges stays true so the preview can be run again. A finished build keeps its
			// change block open, so the fragments stay shown until Finish commits or a later
			// discard cancels them.
			if (this.builder.PumpEvents && this.builder.SkipRegeneration)
			{
				this.hasChanges = true;
				this.builder.SkipRegeneration = false;
				this.DiscardPreview();
				this.state = this.previousState;
				this.BeginDocumentChanges();
				this.builder.SetPath(this.builder.SourcePath, this.builder.SourcePath);
			}
			else
			{
				this.builder.IsFinished = true;
				this.hasChanges = false;
			}
			this.page.SetObjectSelectionEnabled(false);
			this.state = this.previousState;
			this.Refresh();
		}

		/// <summary>
		/// When a preview was already built, hasChanges is set true first because BuildPreview
		/// refuses to run without it, so the preview is rebuilt at once in the new direction.
		/// </summary>
		private void Reverse()
		{
			this.BeginDocumentChanges();
			this.builder.ReverseDirection();
			this.UpdateSegments();
			this.ApplySelection(BendOptions.cGT);
			this.ShowManipulator();
			this.hasChanges = false;
			this.Refresh();
			if (this.builder.IsFinished)
			{
				this.hasChanges = true;
				this.BuildPreview();
			}
			else
			{
				this.hasChanges = true;
			}
			this.Refresh();
		}

		/// <summary>
		/// With pending changes this rebuilds the fragments as BuildPreview does, and an
		/// interrupted build returns with the state restored and a change block open. Otherwise, or
		/// after a good build, it commits the document changes and resets builder, page, marks and
		/// manipulators to cHM. A new change block is then opened for the next path.
		/// </summary>
		private void Finish()
		{
			if (this.hasChanges)
			{
				this.previousState = this.state;
				this.state = CommandState2.cHy;
				this.page.SetObjectSelectionEnabled(true);
				this.Refresh();
				this.DiscardPreview();
				this.BeginDocumentChanges();
				this.builder.SetPath(this.builder.SourcePath, this.builder.SourcePath);
				this.UpdateSegments();
				this.isBuilding = true;
				this.fragments.Clear();
				this.fragments.AddRange(this.builder.BuildFragmentsFor(this.document));
				this.isBuilding = false;
				if (this.builder.PumpEvents && this.builder.SkipRegeneration)
				{
					this.hasChanges = true;
					this.builder.SkipRegeneration = false;
					this.DiscardPreview();
					this.state = this.previousState;
					this.BeginDocumentChanges();
					this.builder.SetPath(this.builder.SourcePath, this.builder.SourcePath);
					this.Refresh();
					return;
				}
				this.builder.IsFinished = true;
				this.hasChanges = false;
			}
			this.decorationManager.RemoveAllDecorations();
			this.document.Selection.DeselectAll();
			this.builder.IsFinished = false;
			this.builder.RefreshFragments();
			this.builder.SetFragmentSaving(this.ShouldSaveFragments());
			DocumentHelper.A(this.document);
			this.document.FileLinks.RefreshNonActual();
			// This is where the block opened by BeginDocumentChanges is committed; every other
			// exit path cancels it instead.
			this.document.EndChanges(true, true);
			this.page.a();
			int linkCount = this.builder.CountSegmentLinks();
			if (linkCount > 0)
			{
				this.builder.CountFragments();
			}
			this.fragments.Clear();
			this.builder.ResetSegments();
			this.builder.ClearFragments();
			this.builder.ResetAll();
			this.HideManipulators();
			this.marks.Clear();
			this.markManager.Add(this.marks);
			this.page.ReleaseAndHideModelElements();
			this.page.SetObjectSelectionEnabled(false);
			this.page.ResetObjectSelection();
			this.state = CommandState2.cHM;
			// Clearing isInitialized makes the next InitializeModel create the page again and look
			// for a selected path.
			this.isInitialized = false;
			this.BeginDocumentChanges();
			this.hasChanges = false;
			this.Refresh();
		}

		/// <summary>
		/// Clears the builder's segments and fragments and cancels an open change block, rolling
		/// back the document edits made in it; with no open block the document is left alone.
		/// </summary>
		private void DiscardPreview()
		{
			this.builder.ResetSegments();
			this.builder.ClearFragments();
			if (!this.document.IsChanging())
			{
				return;
			}
			this.document.CancelChanges();
		}

		/// <summary>
		/// Hides each manipulator and empties the list, so ShowManipulator must add a new one
		/// before the next display.
		/// </summary>
		private void HideManipulators()
		{
			if (this.manipulators == null)
			{
				return;
			}
			for (int i = 0; i < this.manipulators.Count; i++)
			{
				TranslationManipulator translationManipulator = this.manipulators[i];
				if (translationManipulator != null)
				{
					translationManipulator.Visible = false;
				}
			}
			this.manipulators.Clear();
		}

		private void AttachPropertiesWindow()
		{
			base.PropertiesWindow = this.page;
		}

		/// <summary>
		/// The page gets the same builder, so values edited on the page and values picked here work
		/// on one model.
		/// </summary>
		private void CreatePage()
		{
			this.page = new RailingsFavoritePage(this.builder, this.BUE);
			this.page.AddChanged(new EventHandler(this.OnChanged));
			this.page.AddValuesChanged(new EventHandler(this.OnValuesChanged));
			this.page.AddLoaded(new EventHandler(this.OnLoaded));
			this.page.AddSelectionChanged(new EventHandler(this.OnSelectionChanged));
			this.page.AddMaterialChanged(new EventHandler(this.OnMaterialChanged));
			this.page.AddHandrailChanged(new EventHandler(this.OnHandrailChanged));
			this.page.AddBalusterChanged(new EventHandler(this.OnBalusterChanged));
			this.page.AddTopChanged(new EventHandler(this.OnTopChanged));
			this.page.AddModelSaved(new EventHandler(this.OnModelSaved));
			this.page.AddBaseChanged(new EventHandler(this.OnBaseChanged));
			this.page.AddParameterChanged(new EventHandler(this.OnParameterChanged));
			this.page.AddPostSelected(new EventHandler(this.OnPostSelected));
			this.page.AddGroupChanged(new EventHandler(this.OnGroupChanged));
			this.page.AddDetailChanged(new EventHandler(this.OnDetailChanged));
			this.page.AddRefreshed(new EventHandler(this.OnRefreshed));
			this.page.AddPostChanged(new EventHandler(this.OnPostChanged));
			this.page.AddStepChanged(new EventHandler(this.OnStepChanged));
			this.page.AddShapeChanged(new EventHandler(this.OnShapeChanged));
			this.page.AddSubmodelChanged(new EventHandler(this.OnSubmodelChanged));
			this.page.AddShapeSaved(new EventHandler(this.OnShapeSaved));
			this.page.AddClosed(new EventHandler(this.OnClosed));
		}

		private void OnSubmodelChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Transfer exit code makes OnExit skip the base exit and Cleanup keep resources, because
		/// control passes to the active railing command.
		/// </summary>
		private void OnShapeSaved(object sender, EventArgs e)
		{
			if (this.document.IsChanging())
			{
				this.document.CancelChanges();
			}
			this.exitCode = ExitCode.Transfer;
			((CustomCommand)this.GetCustomCommand()).GoToNextState(RailingCommands.instance.ActiveCommand);
		}

		/// <summary>
		/// Pending exit code works like Transfer, but control passes to the pending railing
		/// command.
		/// </summary>
		private void OnClosed(object sender, EventArgs e)
		{
			if (this.document.IsChanging())
			{
				this.document.CancelChanges();
			}
			this.exitCode = ExitCode.Pending;
			((CustomCommand)this.GetCustomCommand()).GoToNextState(RailingCommands.instance.PendingCommand);
		}

		/// <summary>
		/// The child command is created once and reused. exitCode Child makes OnInitialize read the
		/// child's result when control returns.
		/// </summary>
		private void OnPostSelected(object sender, EventArgs e)
		{
			if (this.childCommand == null)
			{
				this.childCommand = new ChildCommand(global::a.DocumentHelper.a(this.document), this.BUe, this.BUE, SideKind.None, ActionKind.Edit);
			}
			this.exitCode = ExitCode.Child;
			this.childCommand.A(this.builder.CurrentSegment.A().B().f().f().r());
			base.Command.GoToNextState(this.childCommand);
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			// This uses the same interrupt protocol as Cancel. If the page reports a selection
			// change mid-build, the running build is only flagged to be skipped, and the builder
			// is left alone until the build returns.
			if (this.isBuilding && this.builder.PumpEvents)
			{
				this.state = CommandState2.chA;
				this.UpdatePrompt();
				this.builder.SkipRegeneration = true;
				return;
			}
			// Without a running build, the selection change resets the path, preview, manipulators
			// and parameters and goes back to cHM.
			this.marks.Remove(new KeyValuePair<Object3D, MarkManager.Style>(this.builder.SourcePath, SelectedStyle));
			this.markManager.Add(this.marks);
			this.decorationManager.RemoveAllDecorations();
			this.document.Selection.DeselectAll();
			this.HideManipulators();
			this.DiscardPreview();
			this.builder.ResetAll();
			this.page.ResetParameters();
			this.state = CommandState2.cHM;
			this.Refresh();
			this.UpdateSegments();
			this.ApplySelection(BendOptions.cGt);
		}

		/// <summary>
		/// Loading counts as pending work, so a preview can follow without another edit.
		/// </summary>
		private void OnLoaded(object sender, EventArgs e)
		{
			this.hasChanges = true;
			this.Refresh();
			this.UpdateSegments();
			this.ApplySelection(BendOptions.cGt);
		}

		/// <summary>
		/// previousState is saved only when the current state is not in
		/// PromptStateList.PromptStates. If cHw is in that list, a switch from cHw to cHp keeps the
		/// original state, such as cHm, as the one the pick returns to.
		/// </summary>
		private void OnBalusterChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHw;
			this.Refresh();
		}

		private void OnTopChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHp;
			this.Refresh();
		}

		private void OnParameterChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHR;
			this.Refresh();
		}

		private void OnBaseChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHq;
			this.Refresh();
		}

		private void OnModelSaved(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHQ;
			this.Refresh();
		}

		private void OnGroupChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHr;
			this.Refresh();
		}

		private void OnDetailChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHS;
			this.Refresh();
		}

		private void OnRefreshed(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHs;
			this.Refresh();
		}

		private void OnPostChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHT;
			this.Refresh();
		}

		private void OnStepChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHt;
			this.Refresh();
		}

		private void OnShapeChanged(object sender, EventArgs e)
		{
			if (!PromptStateList.PromptStates.Contains(this.state))
			{
				this.previousState = this.state;
			}
			this.state = CommandState2.cHU;
			this.Refresh();
		}

		private void OnChanged(object sender, EventArgs e)
		{
			this.ApplyChanges();
		}

		/// <summary>
		/// Also used when a child command returns with a result, so such a result is saved to the
		/// favourite like a page edit.
		/// </summary>
		private void ApplyChanges()
		{
			this.builder.ApplyCurrentToAll();
			this.page.ResetPanels();
			this.page.SaveToFavorite();
			this.hasChanges = true;
			this.Refresh();
		}

		/// <summary>
		/// Unlike ApplyChanges it reapplies the first segment and the selection, and it does not
		/// save to the favourite.
		/// </summary>
		private void OnValuesChanged(object sender, EventArgs e)
		{
			this.builder.ApplyCurrentToAll();
			this.builder.ApplyFirstSegment();
			this.builder.ApplySelectionToSegments();
			this.page.ResetPanels();
			this.hasChanges = true;
			this.Refresh();
		}

		/// <summary>
		/// Disposes the page, the properties window and the builder, then clears the shared
		/// RailingCommands slots and releases the active and pending commands kept there.
		/// </summary>
		internal virtual void ReleaseResources()
		{
			if (this.page != null)
			{
				this.page.ClearPanelSelections();
				this.page.Dispose();
				this.page = null;
			}
			if (base.PropertiesWindow != null)
			{
				base.PropertiesWindow.Dispose();
				base.PropertiesWindow = null;
			}
			if (this.builder != null)
			{
				this.builder.Dispose();
			}
			RailingCommands.instance.Command = null;
			if (RailingCommands.instance.ActiveCommand != null)
			{
				RailingCommands.instance.ActiveCommand.ReleaseResources();
				RailingCommands.instance.ActiveCommand = null;
			}
			if (RailingCommands.instance.PendingCommand == null)
			{
				return;
			}
			RailingCommands.instance.PendingCommand.DisposeUi();
			RailingCommands.instance.PendingCommand = null;
		}

		/// <summary>
		/// Opens a block only when none is open, so nested calls share one block that a single
		/// commit or cancel closes.
		/// </summary>
		internal void BeginDocumentChanges()
		{
			if (this.document.IsChanging())
			{
				return;
			}
			this.document.BeginChanges(BendConstants.add);
		}

		private bool ReadSaveFragmentsSetting()
		{
			return DocumentHelper.A(StringTable.GetString359(), StringTable.GetString360(), false);
		}

		/// <summary>
		/// Cleanup always runs; the base exit runs only on a Normal exit, so handing control to a
		/// child or another command does not end the base command.
		/// </summary>
		public override void OnExit(ExitEventArgs e)
		{
			this.Cleanup();
			if (this.exitCode != ExitCode.Normal)
			{
				return;
			}
			base.OnExit(e);
		}

		/// <summary>
		/// Marks, decorations, the update lock, manipulators and the status bar are reset on every
		/// exit. Only a Normal exit cancels open document changes and releases the page, builder
		/// and child command, because other exit codes leave them to the command taking over.
		/// </summary>
		private void Cleanup()
		{
			this.marks.Clear();
			this.markManager.Remove();
			this.decorationManager.RemoveAllDecorations();
			this.document.Selection.DeselectAll();
			if (this.uiLock != null)
			{
				this.uiLock.Dispose();
				this.uiLock = null;
			}
			if (this.document.IsChanging() && this.exitCode == ExitCode.Normal)
			{
				this.document.CancelChanges();
			}
			if (this.exitCode == ExitCode.Normal)
			{
				this.ReleaseResources();
				if (this.childCommand != null)
				{
					this.childCommand.R();
				}
			}
			this.HideManipulators();
			Application.ActiveMainWindow.StatusBar.UnlockProgress();
			Application.ActiveMainWindow.StatusBar.Prompt = StringTable.GetString0();
		}

		/// <summary>
		/// Fragments from the last build; cleared before each build and after a commit.
		/// </summary>
		private List<Fragment3D> fragments = new List<Fragment3D>();

		private RailingsFavoritePage page;

		/// <summary>
		/// Null until EnsureManipulators runs; only the first entry is ever placed or shown.
		/// </summary>
		private List<TranslationManipulator> manipulators;

		/// <summary>
		/// Edge references UpdateMarks added to marks, kept so the next call can remove exactly
		/// those.
		/// </summary>
		private List<Object3D> markedEdges;

		private DecorationManager decorationManager;

		private MarkManager markManager;

		private List<KeyValuePair<Object3D, MarkManager.Style>> marks;

		private IDisposable uiLock;

		private Document document;

		private PathFragmentBuilder builder;

		private ManipulatorMode mode;

		private AutomenuProvider automenuProvider;

		/// <summary>
		/// Chooses what picks, point input and Cancel do; the value-picking states are set by page
		/// events and left again through previousState.
		/// </summary>
		private CommandState2 state;

		/// <summary>
		/// State to return to after a value pick or a build; the page events save it only from a
		/// state outside PromptStateList.PromptStates.
		/// </summary>
		private CommandState2 previousState;

		/// <summary>
		/// Gates BuildPreview, makes Finish rebuild before committing, and is passed to the
		/// automenu provider.
		/// </summary>
		private bool hasChanges;

		private bool isBusy;

		/// <summary>
		/// True only while fragments are being built, the window in which Cancel and
		/// OnSelectionChanged defer to the build.
		/// </summary>
		private bool isBuilding;

		private ChildCommand childCommand;

		/// <summary>
		/// Set before control leaves for a child or another command; OnExit, Cleanup and
		/// OnInitialize read it to decide what to release or take back.
		/// </summary>
		private ExitCode exitCode;

		private bool isInitialized;

		private ItemCollection itemCollection;

		private int selectedIndex;

		private readonly DisplaySettings displaySettings;
	}
}
