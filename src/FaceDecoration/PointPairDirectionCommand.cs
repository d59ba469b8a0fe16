/*
 * Lets the user pick two items and cuts each one with a different plane from the joint between
 * them, previewing the cut inside an open change block. The first pick fills firstItem and sets
 * itemKind to On; every later pick replaces secondItem and sets it to Off. Each pick redraws the
 * markers and reruns ApplyTrim. ApplyTrim pairs a butt plane from the joint with a square plane,
 * and the Reversed flag, toggled by S, swaps which item gets which plane. Dialog changes and
 * object removals also rerun the trim. OnExit removes the markers, cancels open changes and clears
 * the selection.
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
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using Localization;
using a;
using m;
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace FaceDecoration
{
	public class PointPairDirectionCommand : CommandBase
	{
		/// <summary>
		/// Key codes checked in OnCommandEvent: 1014 ends the block and clears the picks, while
		/// 1021 and 10001 cancel the block, clear the picks and step back.
		/// </summary>
		private const int StepBackCommand = 1014;

		private const int BackCommand = 1021;

		private const int DeleteCommand = 10001;

		private PickedItem firstItem = null;

		private PickedItem secondItem = null;

		private RodJoint trimGeometry;

		public override string CommandName
		{
			get
			{
				return StringPool.LookupString33();
			}
		}

		private DecorationManager decorationManager;

		private readonly ReversedSettings settings;

		private TrimModeDialog dialog;

		/// <summary>
		/// None before the first pick, On with only the first pick, and Off once a second item is
		/// picked; OnObjectPicked uses this rather than firstItem to choose which slot a pick
		/// fills.
		/// </summary>
		private ItemKind itemKind;

		/// <summary>
		/// Name given to every change block this command opens.
		/// </summary>
		private readonly string changesName = StringPool.LookupString34();

		private readonly NLog.ILogger logger;

		/// <summary>
		/// True after ApplyTrim has applied a cut, so a pick lost later makes ApplyTrim cancel the
		/// cut, reopen the block and redraw the menu.
		/// </summary>
		private bool changesApplied;

		public PointPairDirectionCommand(CommandContext context, Guid id, cQ resolver) : base(context, id, resolver)
		{
			this.settings = new ReversedSettings();
			this.logger = resolver.A<NLog.ILogger>();
		}

		public override void OnInitialize(InitializeEventArgs args)
		{
			base.OnInitialize(args);
			((CommandEventArgs)args).Document.BeginChanges(this.changesName);
			this.CreateDialog();
			this.UpdateMenu();
			this.SetupStates();
			// UpdateDecorations creates the decoration manager on first use, so OnInitialize does
			// not need to fetch it.
			this.UpdateDecorations();
			this.ApplyTrim();
		}

		/// <summary>
		/// Stores the item without changing itemKind, so while itemKind is None the next pick still
		/// overwrites firstItem.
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
		/// OK is enabled only when both items are picked, and the S button shows as checked while
		/// Reversed is on; the method ends by passing itemKind to base.A.
		/// </summary>
		private void UpdateMenu()
		{
			TFlex.Command.Button.Style style = TFlex.Command.Button.Style.Default;
			if (this.firstItem == null || this.secondItem == null)
			{
				style = TFlex.Command.Button.Style.Disabled;
			}
			DefaultButton button = new DefaultButton(DefaultButton.Kind.Ok, style);
			DefaultButton button2 = new DefaultButton(DefaultButton.Kind.Cancel);
			TFlex.Command.Button.Style style2 = TFlex.Command.Button.Style.Default;
			if (this.settings.Reversed)
			{
				style2 = TFlex.Command.Button.Style.Checked;
			}
			CustomButton button3 = new CustomButton(Nj.bDa,
				KeyCode.S, TooltipResources.mO(), style2);
			this.Automenu = new TFlex.Command.Automenu(new List<TFlex.Command.Button>
			{
				button,
				button3,
				button2
			}.ToArray());
			base.Command.Automenu = this.Automenu;
			base.A((int)this.itemKind);
		}

		private void SetupStates()
		{
			base.A(0, StringPool.LookupString24(), StringPool.LookupString35(), true);
			base.A(1, StringPool.LookupString24(), StringPool.LookupString35(), true);
		}

		private void CreateDialog()
		{
			this.dialog = new TrimModeDialog(this.settings);
			this.dialog.AddValueChangedHandler(new EventHandler(this.OnValueChanged));
			this.dialog.AddObjectsChanged(new EventHandler(this.OnSettingsChanged));
			this.dialog.AddObjectsChanged(new EventHandler<ObjectsEventArgs>(this.OnObjectsRemoved));
			base.PropertiesWindow = this.dialog;

		}

		/// <summary>
		/// Drops any pick whose object was removed, calling this.B with the second item's object
		/// before clearing it; itemKind is then recomputed from firstItem alone.
		/// </summary>
		private void OnObjectsRemoved(object sender, ObjectsEventArgs e)
		{
			foreach (ModelObject modelObject in ((global::A.ModelObjectsEventArgs)e).A())
			{
				if (((this.firstItem != null) ? this.firstItem.C() : null) != null && this.firstItem.C().ObjectId == modelObject.ObjectId)
				{
					this.firstItem = null;
				}
				if (((this.secondItem != null) ? this.secondItem.C() : null) != null && this.secondItem.C().ObjectId == modelObject.ObjectId)
				{
					this.B(this.secondItem.C());
					this.secondItem = null;
				}
			}
			this.itemKind = (this.firstItem == null) ? ItemKind.None : ItemKind.On;
			base.A((int)this.itemKind);
			this.UpdateDecorations();
			this.ApplyTrim();
		}

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			this.UpdateMenu();
			this.ApplyTrim();
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			this.ApplyTrim();
		}

		/// <summary>
		/// Unlike OnObjectPicked, this handler calls the base method last, after the picks and the
		/// change block have been handled.
		/// </summary>
		protected override void OnCommandEvent(ButtonInput args)
		{
			KeyCode requestType = args.a();
			// StepBack ends the block, which keeps an applied cut, clears both picks and reopens a
			// fresh block under the same name.
			if ((int)requestType == StepBackCommand)
			{
				((CommandEventArgs)args.A()).Document.EndChanges();
				this.firstItem = null;
				this.secondItem = null;
				this.G();
				((CommandEventArgs)args.A()).Document.Selection.DeselectAll();
				((CommandEventArgs)args.A()).Document.BeginChanges(StringPool.LookupString34());
				base.A((int)this.itemKind);
				this.UpdateMenu();
			}
			else if ((int)requestType == BackCommand || (int)requestType == DeleteCommand)
			{
				((CommandEventArgs)args.A()).Document.CancelChanges();
				// Back and Delete have already cancelled the block, so any applied cut is
				// discarded; then the picks are cleared and the command steps back.
				this.firstItem = null;
				this.secondItem = null;
				this.G();
				((CommandEventArgs)args.A()).Document.Selection.DeselectAll();
				base.Command.GoToPrevState();
			}
			else if (args.a() == KeyCode.S)
			{
				// S toggles Reversed; the markers are redrawn as well because the white and blue
				// selection marks swap with it.
				this.settings.Reversed = !this.settings.Reversed;
				this.dialog.ApplySelectedMode();

				this.UpdateMenu();
				this.UpdateDecorations();

				this.ApplyTrim();
			}
			base.OnCommandEvent(args);
		}

		protected override void OnObjectPicked(CursorInput args)
		{
			base.OnObjectPicked(args);
			PickedItem item = args.B<PickedItem>();
			if (item == null)
			{
				return;
			}
			// With itemKind None the pick becomes the first item; otherwise it always replaces the
			// second, even when it is the same object as the first.
			if (this.itemKind == ItemKind.None)
			{
				this.firstItem = item;
				this.dialog.AddObject(this.firstItem.C());
				this.itemKind = ItemKind.On;
			}
			else
			{
				// The old second object is passed to this.B and removed from the dialog before the
				// new one is passed to base.a and added.
				if (this.secondItem != null)
				{
					this.B(this.secondItem.C());
					this.dialog.RemoveObject(this.secondItem.C());
				}
				this.secondItem = item;
				base.a(this.secondItem.C());
				this.dialog.AddObject(this.secondItem.C());
				this.itemKind = ItemKind.Off;
			}
			this.UpdateDecorations();
			// Runs on every pick, but it only cuts once both items are set.
			this.ApplyTrim();
			this.UpdateMenu();
		}

		/// <summary>
		/// Clears selection and markers and redraws them: the first item gets the white mark and a
		/// blue point, the second the blue mark and a red point. Reversed swaps the two marks but
		/// not the point colours.
		/// </summary>
		private void UpdateDecorations()
		{
			base.d().Selection.DeselectAll();
			if (this.decorationManager == null)
			{
				this.decorationManager = DecorationManager.GetManager(base.d());
			}
			this.decorationManager.RemoveAllDecorations();
			TFlex.Model.SelectionContainer.MarkType whiteMark = TFlex.Model.SelectionContainer.MarkType.WhiteMark;
			TFlex.Model.SelectionContainer.MarkType blueMark = TFlex.Model.SelectionContainer.MarkType.BlueMark;
			if (this.settings.Reversed)
			{
				whiteMark = TFlex.Model.SelectionContainer.MarkType.BlueMark;
				blueMark = TFlex.Model.SelectionContainer.MarkType.WhiteMark;
			}
			if (this.firstItem != null)
			{
				base.d().Selection.Select(this.firstItem.C(), whiteMark);

				// The first point is drawn only when GetMarkPoint returns a value.
				if (this.firstItem.GetMarkPoint() != null)
				{
					DecorationPoint decorationPoint = new DecorationPoint(Guid.NewGuid().ToString(), (FloatVector)this.firstItem.GetMarkPoint(), 5f);
					decorationPoint.Color = System.Drawing.Color.Blue;
					this.decorationManager.AddDecoration(decorationPoint);
				}
			}
			if (this.secondItem == null)
			{
				return;
			}
			base.d().Selection.Select(this.secondItem.C(), blueMark);
			DecorationPoint decorationPoint2 = new DecorationPoint(Guid.NewGuid().ToString(), (FloatVector)this.secondItem.GetMarkPoint(), 5f);
			decorationPoint2.Color = System.Drawing.Color.Red;
			this.decorationManager.AddDecoration(decorationPoint2);
		}

		/// <summary>
		/// Cuts both picks; a missing pick rolls back an earlier cut and reopens the block, and a
		/// joint without a mitre plane only shows a message, leaving any earlier cut in place.
		/// </summary>
		private void ApplyTrim()
		{
			try
			{
				this.logger.Info(StringPool.LookupString36());
				if (this.firstItem == null || this.secondItem == null)
				{
					if (this.changesApplied)
					{
						base.d().CancelChanges();
						this.changesApplied = false;
						base.d().BeginChanges(this.changesName);
						this.UpdateMenu();
					}
					this.logger.Info(StringPool.LookupString37());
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

							ConstructionResult firstResult, secondResult;
							// Not reversed: the first item is cut by the first butt plane and the
							// second by the second square plane. Reversed: the first by the first
							// square plane and the second by the second butt plane.
							if (!this.settings.Reversed)
							{
								firstResult = this.firstItem.GetPlaneCut(fw.GetFirstButtPlane(), GenerationMode.PerpendicularMode, cutWidth, fw.GetPoint());
								secondResult = this.secondItem.GetPlaneCut(fw.GetSecondSquarePlane(), GenerationMode.PerpendicularMode, cutWidth, fw.GetPoint());
							}
							else
							{
								this.logger.Info(StringPool.LookupString38());
								firstResult = this.firstItem.GetPlaneCut(fw.GetFirstSquarePlane(), GenerationMode.PerpendicularMode, cutWidth, fw.GetPoint());
								secondResult = this.secondItem.GetPlaneCut(fw.GetSecondButtPlane(), GenerationMode.PerpendicularMode, cutWidth, fw.GetPoint());
							}

							// Both results are applied and both items regenerated before
							// ApplyChanges; changesApplied is then set so a later lost pick rolls
							// the cut back.
							this.firstItem.A(firstResult, cutWidth);
							this.secondItem.A(secondResult, cutWidth);
							this.firstItem.Regenerate(false);
							this.secondItem.Regenerate(false);
							base.d().ApplyChanges();
							this.changesApplied = true;
							this.logger.Info(StringPool.LookupString39());
						}
					}
					else
					{
						ShowMessage(TooltipResources.gl(), StringPool.LookupString18());
						this.logger.Info(StringPool.LookupString40());
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are only logged here: no message is shown and the change block is left as
				// it was.
				Logging.LoggerExtensions.LogError(this.logger, StringPool.LookupString30(), ex);
			}
		}

		/// <summary>
		/// Removes the markers, cancels the block if one is still changing, and then clears the
		/// selection that UpdateDecorations left.
		/// </summary>
		public override void OnExit(ExitEventArgs args)
		{
			base.OnExit(args);
			if (this.decorationManager != null)
			{
				this.decorationManager.RemoveAllDecorations();
			}
			if (args.Document.IsChanging())
			{
				args.Document.CancelChanges();
			}
			args.Document.Selection.DeselectAll();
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
