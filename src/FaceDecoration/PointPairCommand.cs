/*
 * Lets the user pick two items, then cuts each one with a plane taken from the joint between them,
 * previewing the cut inside an open change block of the document. OnInitialize opens that block.
 * Dialog value and settings changes, object removals, the W key and any pick that leaves both
 * items set rerun ApplyTrim. ApplyTrim applies the cut once both items are set; otherwise it
 * cancels an earlier cut and reopens the block. The Mirrored flag of the shared settings chooses
 * the mirrored plane over the mitre plane. OnExit removes the point markers and cancels any
 * changes still open.
 */
using l;
using CommandBase = RalreRio.Commands.Lcs.PlacementCommandBase;
using ConstructionResult = f.RodCut;
using GenerationMode = G.RodEnd;
using ValueBinder = App.Fragments.ParameterValues;
using PickedItem = f.Rod;
using RodJoint = f.RodJoint;
using cQ = Bootstrap.IResolver;
using CommandContext = App.Commands.MainPlugin;
using c;
using E;
using N;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using Localization;
using System;
using TFlex;
using a;
using m;
using TFlex.Model.Model3D;

namespace FaceDecoration
{
	public class PointPairCommand : CommandBase
	{
		/// <summary>
		/// Key codes compared with the button input in OnCommandEvent: 1014 clears both picks,
		/// while 1021 and 10001 step the command back.
		/// </summary>
		private const int StepBackCommand = 1014;

		private const int BackCommand = 1021;

		private const int DeleteCommand = 10001;

		/// <summary>
		/// Filled by the first pick and kept when the same object is picked again; a pick with a
		/// different ObjectId goes to secondItem instead.
		/// </summary>
		private PickedItem firstItem = null;

		/// <summary>
		/// Replaced by every later pick whose ObjectId differs from firstItem's.
		/// </summary>
		private PickedItem secondItem = null;

		public override string CommandName
		{
			get
			{
				return StringPool.LookupString23();
			}
		}

		private DecorationManager decorationManager;

		private RodJoint trimGeometry;

		/// <summary>
		/// False when either set pick reports NO_SEGMENT_CONNECTION; UpdateMenu then disables the W
		/// button.
		/// </summary>
		private bool mirrorAvailable = true;

		/// <summary>
		/// Unset while there is no first item and Set once there is one; it is recomputed in
		/// OnModeChanged, CancelTrim and ApplyTrim and passed as an int to base.A.
		/// </summary>
		private OptionState state = OptionState.Unset;

		private readonly MirroredSettings settings;

		private ExtendModeDialog dialog;

		private readonly NLog.ILogger logger;

		/// <summary>
		/// True after ApplyTrim has applied a cut, so that a pick lost later makes ApplyTrim cancel
		/// the cut and reopen the block.
		/// </summary>
		private bool changesApplied;

		public PointPairCommand(CommandContext context, Guid id, cQ resolver) : base(context, id, resolver)
		{
			this.settings = new MirroredSettings();
			this.logger = resolver.A<NLog.ILogger>();
		}

		public override void OnInitialize(InitializeEventArgs args)
		{
			base.OnInitialize(args);
			this.SetupStates();
			this.CreateDialog();
			this.UpdateMenu();
			// The manager must exist before UpdateDecorations runs below, because
			// UpdateDecorations uses it without a null check.
			this.decorationManager = DecorationManager.GetManager(args.Document);
			// The block has to be open before the first trim, since ApplyTrim and CancelTrim
			// cancel and reopen it.
			args.Document.BeginChanges(TooltipResources.mR());
			this.UpdateDecorations();
			this.ApplyTrim();
		}

		/// <summary>
		/// Only stores the item, with no menu, marker or trim update, so items set before
		/// OnInitialize are picked up by its calls.
		/// </summary>
		public void SetFirstPoint(PickedItem item)
		{
			this.firstItem = item;
		}

		public void SetSecondPoint(PickedItem item)
		{
			this.secondItem = item;
		}

		/// <summary>
		/// Rebuilds the automenu on every call: OK is disabled until both items are picked, and the
		/// W button is disabled when mirroring is unavailable, checked when Mirrored is on and
		/// default otherwise.
		/// </summary>
		private void UpdateMenu()
		{
			TFlex.Command.Button.Style style = TFlex.Command.Button.Style.Default;
			if (this.firstItem == null || this.secondItem == null)
			{
				style = TFlex.Command.Button.Style.Disabled;
			}

			TFlex.Command.Button.Style style2 = TFlex.Command.Button.Style.Default;
			if (!this.mirrorAvailable)
			{
				style2 = TFlex.Command.Button.Style.Disabled;
			}
			else
			{
				if (this.settings.Mirrored)
				{
					style2 = TFlex.Command.Button.Style.Checked;
				}
			}

			DefaultButton button = new DefaultButton(DefaultButton.Kind.Ok, style);
			DefaultButton button2 = new DefaultButton(DefaultButton.Kind.Cancel, TFlex.Command.Button.Style.Default);
			CustomButton button3 = new CustomButton(Nj.bDB,
				KeyCode.W, TooltipResources.ms(), style2);
			this.Automenu = new Automenu(new TFlex.Command.Button[]
{
				button,
				button3,
				button2
			});
			base.Command.Automenu = this.Automenu;
			base.A((int)this.state);
		}

		private void CreateDialog()
		{
			this.dialog = new ExtendModeDialog(this.settings);
			// Value changes rerun the trim, ObjectsEventArgs go to OnObjectsRemoved, and the two
			// EventHandler registrations route to OnModeChanged and OnSettingsChanged.
			this.dialog.AddValueChangedHandler(new EventHandler(this.OnValueChanged));
			this.dialog.AddObjectsChanged(new EventHandler<ObjectsEventArgs>(this.OnObjectsRemoved));
			((ModelPropertiesWindow<MirroredSettings>)this.dialog).AddObjectsChanged(new EventHandler(this.OnModeChanged));
			this.dialog.AddObjectsChanged(new EventHandler(this.OnSettingsChanged));
			base.PropertiesWindow = this.dialog;
		}

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			this.UpdateMenu();
			this.ApplyTrim();
		}

		private void OnModeChanged(object sender, EventArgs e)
		{
			// Set as soon as the first item exists, whether or not the second does.
			this.state = (this.firstItem == null) ? OptionState.Unset : OptionState.Set;
			base.A((int)this.state);
		}

		private void OnObjectsRemoved(object sender, ObjectsEventArgs e)
		{
			// Each removed object is checked against both picks by ObjectId, and a matching pick
			// is dropped, so the ApplyTrim call below then rolls back any applied cut.
			foreach (ModelObject modelObject in ((global::A.ModelObjectsEventArgs)e).A())
			{
				if (((this.firstItem != null) ? this.firstItem.C() : null) != null && this.firstItem.C().ObjectId == modelObject.ObjectId)
				{
					this.firstItem = null;
				}
				if (((this.secondItem != null) ? this.secondItem.C() : null) != null && this.secondItem.C().ObjectId == modelObject.ObjectId)
				{
					this.secondItem = null;
				}
			}
			this.UpdateDecorations();
			this.ApplyTrim();
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			this.ApplyTrim();
		}

		private void SetupStates()
		{
			base.A(0, StringPool.LookupString24(), TooltipResources.iH(), true);
			base.A(1, StringPool.LookupString24(), TooltipResources.iH(), true);
		}

		/// <summary>
		/// Discards the previewed cut and opens a new block so the command can go on; the picks
		/// themselves are kept.
		/// </summary>
		private void CancelTrim()
		{
			TFlex.Model.Document document = base.d();
			document.Selection.DeselectAll();
			document.CancelChanges();
			this.state = (((this.firstItem != null) ? OptionState.Set : OptionState.Unset));
			this.changesApplied = false;
			document.BeginChanges(TooltipResources.mR());
		}

		protected override void OnCommandEvent(ButtonInput args)
		{
			base.OnCommandEvent(args);
			KeyCode requestType = args.a();
			// Back and Delete only step the command back; the picks and the open changes are left
			// as they are.
			if ((int)requestType == BackCommand || (int)requestType == DeleteCommand)
			{
				base.Command.GoToPrevState();
				return;
			}
			// StepBack ends the open block instead of cancelling it, so an applied cut is kept; it
			// then clears both picks and opens a fresh block.
			if ((int)requestType == StepBackCommand)
			{
				((CommandEventArgs)args.A()).Document.Selection.DeselectAll();
				((CommandEventArgs)args.A()).Document.EndChanges();
				this.firstItem = null;
				this.secondItem = null;
				this.state = OptionState.Unset;
				((CommandEventArgs)args.A()).Document.BeginChanges(TooltipResources.mR());
				base.A((int)this.state);
				this.UpdateMenu();
				return;
			}
			// W toggles Mirrored, pushes the new value to the dialog, redraws the menu so the
			// button's checked style follows, and reapplies the cut.
			if (args.a() == KeyCode.W)
			{
				this.settings.Mirrored = !this.settings.Mirrored;
				this.dialog.ApplySelectedMode();
				this.UpdateMenu();
				this.ApplyTrim();
			}
		}

		protected override void OnObjectPicked(CursorInput args)
		{
			base.OnObjectPicked(args);
			PickedItem item = args.B<PickedItem>();
			if (item != null)
			{
				// A pick goes to firstItem while that is empty or when it is the same object
				// again; any other pick replaces the second item after the old second object is
				// removed from the dialog.
				if (this.firstItem == null || this.firstItem.C().ObjectId == item.C().ObjectId)
				{
					this.firstItem = item;
					this.dialog.AddObject(this.firstItem.C());
				}
				else
				{
					if (((this.secondItem != null) ? this.secondItem.C() : null) != null)
					{
						this.dialog.RemoveObject(this.secondItem.C());
					}
					this.secondItem = item;
					this.dialog.AddObject(this.secondItem.C());
				}
				// Mirroring stays available only while no set pick reports NO_SEGMENT_CONNECTION;
				// an empty slot counts as available.
				this.mirrorAvailable = ((this.firstItem == null || this.firstItem.e().A() != ObjectStatus.NO_SEGMENT_CONNECTION) && (this.secondItem == null || this.secondItem.e().A() != ObjectStatus.NO_SEGMENT_CONNECTION));
			}
			// With a single pick nothing is cut yet.
			if (this.firstItem != null && this.secondItem != null)
			{
				this.ApplyTrim();
			}
			this.UpdateMenu();
			this.UpdateDecorations();
		}

		/// <summary>
		/// Clears all selection and markers and redraws them from scratch: each set item is
		/// selected and marked at its mark point, red for the first and blue for the second.
		/// </summary>
		private void UpdateDecorations()
		{
			base.d().Selection.DeselectAll();
			this.decorationManager.RemoveAllDecorations();
			if (this.firstItem != null)
			{
				base.d().Selection.Select(this.firstItem.C());
				DecorationPoint decorationPoint = new DecorationPoint(Guid.NewGuid().ToString(), (FloatVector)this.firstItem.GetMarkPoint());
				decorationPoint.LineWidth = 5f;
				decorationPoint.Color = System.Drawing.Color.Red;
				this.decorationManager.AddDecoration(decorationPoint);
			}
			if (this.secondItem == null)
			{
				return;
			}
			base.d().Selection.Select(this.secondItem.C());
			DecorationPoint decorationPoint2 = new DecorationPoint(Guid.NewGuid().ToString(), (FloatVector)this.secondItem.GetMarkPoint());
			decorationPoint2.LineWidth = 5f;
			decorationPoint2.Color = System.Drawing.Color.Blue;
			this.decorationManager.AddDecoration(decorationPoint2);
		}

		public override void OnExit(ExitEventArgs args)
		{
			base.OnExit(args);
			if (this.decorationManager != null)
			{
				this.decorationManager.RemoveAllDecorations();
			}
			// Cancels only while a block is still changing, which avoids cancelling when no block
			// is open.
			if (!args.Document.IsChanging())
			{
				return;
			}
			args.Document.CancelChanges();
		}

		/// <summary>
		/// Cuts both picks; with a pick missing it only rolls back an earlier cut, and with no
		/// joint or no mitre plane it shows a message and calls CancelTrim.
		/// </summary>
		private void ApplyTrim()
		{
			try
			{
				this.logger.Info(StringPool.LookupString25());
				if (this.firstItem == null || this.secondItem == null)
				{
					// Roll back the applied cut and reopen the block; the state falls back to Set
					// or Unset depending on the first pick.
					if (this.changesApplied)
					{
						base.d().CancelChanges();
						this.state = (this.firstItem == null) ? OptionState.Unset : OptionState.Set;
						this.changesApplied = false;
						base.d().BeginChanges(TooltipResources.mR());
					}
					this.logger.Info(StringPool.LookupString26());
				}
				else
				{
					UnitConverter unitConverter = new UnitConverter(base.d());
					RodJoint fw = global::G.GC.GetJoint(this.firstItem, this.secondItem);
					if (fw != null && fw.GetMitrePlane() != null)
					{
						this.trimGeometry = fw;
						if (fw.GetMitrePlane() != null)
						{
							// The parameter value is scaled to document units, for example a value
							// of 2 with a Scale of 1000 gives a cutWidth of 2000.
							double cutWidth = ValueBinder.B(this.settings.GetParameter()) * unitConverter.Scale;

							ConstructionResult firstResult = null;
							ConstructionResult secondResult = null;
							// Both items are cut by the same plane, the mirrored one or the mitre
							// one, with the same width and joint point.
							if (this.settings.Mirrored)
							{
								this.logger.Info(StringPool.LookupString27());
								firstResult = this.firstItem.GetPlaneCut(fw.GetMirroredPlane(), GenerationMode.PerpendicularMode, cutWidth, fw.GetPoint());
								secondResult = this.secondItem.GetPlaneCut(fw.GetMirroredPlane(), GenerationMode.PerpendicularMode, cutWidth, fw.GetPoint());
							}
							else
							{
								firstResult = this.firstItem.GetPlaneCut(fw.GetMitrePlane(), GenerationMode.PerpendicularMode, cutWidth, fw.GetPoint());
								secondResult = this.secondItem.GetPlaneCut(fw.GetMitrePlane(), GenerationMode.PerpendicularMode, cutWidth, fw.GetPoint());
							}

							// Both results are applied and both items regenerated before
							// ApplyChanges; changesApplied then lets a later lost pick roll the
							// cut back.
							this.firstItem.A(firstResult, cutWidth);
							this.secondItem.A(secondResult, cutWidth);
							this.firstItem.Regenerate(false);
							this.secondItem.Regenerate(false);
							base.d().ApplyChanges();
							this.changesApplied = true;
							this.logger.Info(StringPool.LookupString28());
						}
					}
					else
					{
						// No joint or no mitre plane: after the message, CancelTrim discards any
						// earlier preview.
						ShowMessage(TooltipResources.gl(), StringPool.LookupString18());
						this.logger.Info(StringPool.LookupString29());
						this.CancelTrim();
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged, shown to the user and written to the TFlex log with the
				// inner exception's stack trace; the change block is left as it was.
				Logging.LoggerExtensions.LogError(this.logger, StringPool.LookupString30(), ex);
				ShowMessage(FailureMessages.aV(), StringPool.LookupString18());
				TFlex.Log.ForceWrite(TFlex.Log.Severity.FatalError, StringPool.LookupString31() + ex.Message + StringPool.LookupString32() + ((ex.InnerException != null) ? ex.InnerException.StackTrace : null));
			}
		}

		/// <summary>
		/// The message (a WPF message box), in a method of its own, so the trim runs where WPF doesn't load (the box's
		/// type is loaded only when it is shown).
		/// </summary>
		private static void ShowMessage(string text, string caption)
		{
			System.Windows.MessageBox.Show(text, caption);
		}
	}
}
