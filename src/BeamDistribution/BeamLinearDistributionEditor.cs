/*
 * Builds the dialog for spreading beams along a line and relays what happens in its panels to
 * listeners through events. The constructor applies the current favourite's payload to the shared
 * DistributionParameters, builds the panels, then fills them from those parameters. Handlers that
 * edit a value write it into the parameters and push it to the current favourite. That favourite
 * update, and many of the outward events, are skipped while IsUpdating is set, so filling controls
 * from code is not echoed back as a user edit. The remaining public members are thin pass-throughs
 * that read or set panel state for the caller.
 */
using System;
using App.Resources;
using A;
using c;
using D;
using E;
using I;
using i;
using j;
using K;
using m;
using N;
using ModelObject = TFlex.Model.ModelObject;
using NLog;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Plugins.LinearMetalRodsArray.Controls.Favorite;
using WELBETOR.RalreRio.Shared.Classes;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model;
using TFlex.Dialogs;
using ResourceStrings = App.Resources.ResourceStrings;

namespace BeamDistribution
{
	internal class BeamLinearDistributionEditor : FavoriteEditorBase<BeamLinearDistributionFavoriteItemPayload>
	{
		public event EventHandler<bool> SelectionStateChanged;

		public event EventHandler<CommitArgs> ObjectCommitted;

		public event EventHandler<BaseDirection> DirectionChanged;

		public event EventHandler<DataRefreshArgs> ProfileChanged;

		public event EventHandler<BaseDirection> OffsetChanged;

		public event EventHandler<BaseDirection> ContourTraceChanged;

		public event EventHandler Committed;

		public event EventHandler AxisChanged;

		public event EventHandler Applied;

		private readonly Bootstrap.IResolver appContext;

		/// <summary>
		/// The same parameters instance the caller passed in: handlers write into it,
		/// LoadFromParameters reads from it, and UpdateFavorite copies it into the favourite.
		/// </summary>
		private readonly DistributionParameters context;

		private readonly ILogger logger;

		/// <summary>
		/// Created with only FixPointMode.Default; LoadFromParameters replaces its modes with those
		/// allowed for the current profile.
		/// </summary>
		private FixPointCollection fixPointCollection;

		/// <summary>
		/// ItemSelected and ParameterChanged are settable delegate properties rather than events,
		/// so assigning one replaces every earlier subscriber.
		/// </summary>
		public EventHandler<ItemSelectedArgs> ItemSelected { get; set; }

		public EventHandler<Parameter> ParameterChanged { get; set; }

		public DistributionPanel Editor { get; private set; }

		public ObjectSelectionPanel ObjectSelector { get; private set; }

		public ParameterDialogPanel Settings { get; private set; }

		public DistanceEditor Distances { get; private set; }

		public OptionsPanel Options { get; private set; }

		public ParameterGridPanel DistributionPage { get; private set; }

		public bool IsUpdating { get; private set; }

		/// <summary>
		/// Order matters: the favourite payload is applied to context before the forms are built,
		/// because Distances and Options take context.Point and context.LinearDistributeOption when
		/// they are constructed, and the panels are filled last. When there is no current favourite
		/// of this payload type, null is passed to ApplyBeamDistribution.
		/// </summary>
		public BeamLinearDistributionEditor(Bootstrap.IResolver appContext, DistributionParameters context)
			: base(appContext, ResourceStrings.GetString21())
		{
			this.appContext = appContext;
			this.context = context;
			logger = this.appContext.Resolve<ILogger>();
			BeamLinearDistributionFavoriteItemPayload payload = (base.CurrentFavoriteItem.Value?.ValueSource as FavoriteItem<BeamLinearDistributionFavoriteItemPayload>)?.Payload;
			BeamDistributionExtensions.ApplyBeamDistribution(context, payload, appContext);
			InitializeForms();
			LoadFromParameters();
		}

		/// <summary>
		/// Forms are appended as favourites, profile, catalog, parameter grid (form 4) and then
		/// options (form 3), so the order they are appended in differs from the order they are
		/// created in.
		/// </summary>
		private void InitializeForms()
		{
			ControlsWindowForm controlsWindowForm = new ControlsWindowForm();
			controlsWindowForm.Caption = LocalizedStrings.BeamProfileTitle;
			Editor = new DistributionPanel();
			((SelectionHost)Editor).ItemSelected += Editor_OnItemSelected;
			Editor.StateChanged += Editor_OnStateChanged;
			FrameControl editorFrame = App.BeamSpacing.DialogFrames.CreateFrameWithControls(LocalizedStrings.GuidingProfile, new BaseControl[] { Editor.FrameControl });
			controlsWindowForm.Controls.Add(editorFrame);
			ObjectSelector = new ObjectSelectionPanel();
			ObjectSelector.Committed += ObjectSelector_OnCommitted;
			ObjectSelector.OnDockPlaneChanged += ObjectSelector_OnDockPlaneChanged;
			FrameControl selectorFrame = App.BeamSpacing.DialogFrames.CreateFrameWithControls(LocalizedStrings.LocalCoordSys, new BaseControl[] { ObjectSelector.GetControl() });
			controlsWindowForm.Controls.Add(selectorFrame);
			Settings = new ParameterDialogPanel();
			Settings.AddParameterChanged(Settings_OnParameterChanged);
			Settings.AddFirstToggleChecked(Settings_OnFirstToggleChecked);
			Settings.AddSecondToggleChecked(Settings_OnSecondToggleChecked);
			Settings.AddThirdToggleChecked(Settings_OnThirdToggleChecked);
			FrameControl settingsFrame = App.BeamSpacing.DialogFrames.CreateFrameWithControls(LocalizedStrings.Docking, new BaseControl[] { Settings.GetOptionGrid() });
			controlsWindowForm.Controls.Add(settingsFrame);
			fixPointCollection = new FixPointCollection(new FixPointMode[] { FixPointMode.Default });
			FrameControl fixPointFrame = App.BeamSpacing.DialogFrames.CreateFrameWithControls(LocalizedStrings.QuikProp, new BaseControl[] { fixPointCollection.GetControl() });
			controlsWindowForm.Controls.Add(fixPointFrame);
			ControlsWindowForm controlsWindowForm2 = new ControlsWindowForm();
			controlsWindowForm2.Caption = LocalizedStrings.BeamCatalogTitle;
			Distances = new DistanceEditor(appContext, context.Point);
			Distances.ProfileSelected += Distances_OnProfileSelected;
			Distances.EditRequested += Distances_OnEditRequested;
			controlsWindowForm2.Controls.Add(Distances.GetControl());
			ControlsWindowForm controlsWindowForm3 = new ControlsWindowForm();
			controlsWindowForm3.Caption = LocalizedStrings.BeamParamHeader;
			Options = new OptionsPanel(context.LinearDistributeOption);
			controlsWindowForm3.Controls.Add(Options.GetControl());
			ControlsWindowForm controlsWindowForm4 = new ControlsWindowForm();
			controlsWindowForm4.Caption = LocalizedStrings.BeamProfileParam;
			DistributionPage = new ParameterGridPanel();
			DistributionPage.AddGridChanged(DistributionPage_OnGridChanged);
			DistributionPage.AddParameterChanged(DistributionPage_OnParameterChanged);
			controlsWindowForm4.Controls.Add(DistributionPage.GetDetailGrid());
			// Subscribed on the same option object that Options wraps, so edits made in that panel
			// still reach the favourite.
			context.LinearDistributeOption.TypeChanged += LinearDistributeOption_OnTypeChanged;
			context.LinearDistributeOption.DistanceChanged += LinearDistributeOption_OnDistanceChanged;
			base.AppendForm(FavoritesForm);
			base.AppendForm(controlsWindowForm);
			base.AppendForm(controlsWindowForm2);
			base.AppendForm(controlsWindowForm4);
			base.AppendForm(controlsWindowForm3);
		}

		/// <summary>
		/// IsUpdating brackets the loads so that handlers fired by setting panel values neither
		/// touch the favourite nor raise outward events; it is reset to false on exit even when the
		/// caller had set it.
		/// </summary>
		public void LoadFromParameters()
		{
			IsUpdating = true;
			Settings.LoadSettings(context);
			fixPointCollection.SetModes(ModelConverter.GetFixPointModes(context.Point.Profile));
			Distances.SetValue(context.Point, context.Point.FixPoint);
			DistributionPage.ShowParameterValue((Parameter)context.Length);
			Options.Refresh();
			IsUpdating = false;
		}

		/// <summary>
		/// A null point is ignored and the panel keeps its current value.
		/// </summary>
		public void ApplyDistance(PointValue point)
		{
			if (point != null)
			{
				Distances.SetValue(point, point.FixPoint);
			}
		}

		/// <summary>
		/// The profile is derived from the newly selected point, so context.Point and
		/// context.BeamProfile stay consistent before the favourite copies both.
		/// </summary>
		private void Distances_OnProfileSelected(object sender, DataRefreshArgs e)
		{
			context.Point = Distances.Value;
			context.BeamProfile = ModelConverter.GetProfile(context.Point);
			UpdateFavorite(context);
			if (!IsUpdating)
			{
				ProfileChanged?.Invoke(sender, e);
			}
		}

		private void DistributionPage_OnParameterChanged(object sender, Parameter e)
		{
			context.Length = e.Value;
			UpdateFavorite(context);
			if (!IsUpdating)
			{
				ParameterChanged?.Invoke(sender, e);
			}
		}

		private void ObjectSelector_OnDockPlaneChanged(object sender, BaseDirection e)
		{
			UpdateFavorite(context);
			if (!IsUpdating)
			{
				DirectionChanged?.Invoke(sender, e);
			}
		}

		/// <summary>
		/// The input is the beams' rotation, the angle the rotation handle edits and the favourite keeps. It is reported
		/// together with the current fix plane rather than the edited value, since listeners rebuild from the plane.
		/// </summary>
		private void Settings_OnParameterChanged(object sender, Parameter e)
		{
			context.Rotation = e.Value;
			UpdateFavorite(context);
			if (!IsUpdating)
			{
				OffsetChanged?.Invoke(sender, ObjectSelector.SelectedFixPlane);
			}
		}

		private void ObjectSelector_OnCommitted(object sender, CommitArgs e)
		{
			if (!IsUpdating)
			{
				ObjectCommitted?.Invoke(sender, e);
			}
		}

		/// <summary>
		/// The auto-rotation state is forwarded to ObjectSelector even while IsUpdating is set, so
		/// loading settings also syncs the selector.
		/// </summary>
		private void Settings_OnSecondToggleChecked(object sender, bool e)
		{
			context.IsAutoRotationEnabled = e;
			UpdateFavorite(context);
			ObjectSelector.SetAutoRotation(e);
		}

		/// <summary>
		/// Flipping the direction re-invokes ObjectSelector's OnDockPlaneChanged delegate with the
		/// current plane, which runs ObjectSelector_OnDockPlaneChanged here, so an inversion
		/// reaches listeners as DirectionChanged.
		/// </summary>
		private void Settings_OnThirdToggleChecked(object sender, bool e)
		{
			context.IsInverse = e;
			UpdateFavorite(context);
			if (!IsUpdating)
			{
				ObjectSelector.OnDockPlaneChanged?.Invoke(sender, ObjectSelector.SelectedFixPlane);
			}
		}

		/// <summary>
		/// ContourTraceChanged carries the current fix plane, not the toggle state; listeners read
		/// the flag from the parameters.
		/// </summary>
		private void Settings_OnFirstToggleChecked(object sender, bool e)
		{
			context.ContourTrace = e;
			UpdateFavorite(context);
			if (!IsUpdating)
			{
				ContourTraceChanged?.Invoke(sender, ObjectSelector.SelectedFixPlane);
			}
		}

		/// <summary>
		/// Empties the objects shown with the preview (its caller starts a new row).
		/// </summary>
		public void ClearPreviewObjects()
		{
			((ArrayHolder<ModelObject[]>)DistributionPage.GetModelObjectsControl()).Value = new ModelObject[0];
		}

		public void Undo()
		{
			Editor.Undo();
		}

		public void Redo()
		{
			Editor.Redo();
		}

		public void BeginEdit()
		{
			Editor.BeginEdit();
		}

		public void EndEdit()
		{
			Editor.EndEdit();
		}

		/// <summary>
		/// These four properties each unwrap the array held by one of Editor's list sources; a cast
		/// throws InvalidCastException if that source is of another type.
		/// </summary>
		public ModelObject[] SourceObjects
		{
			get
			{
				return ((ArrayHolder<ModelObject[]>)((ObjectCollectionSource)Editor.SecondaryList).Source).Value;
			}
		}

		public ModelObject[] TargetObjects
		{
			get
			{
				return ((ArrayHolder<ModelObject[]>)Editor.TertiaryList.Source).Value;
			}
		}

		public ModelObject[] PathObjects
		{
			get
			{
				return ((ArrayHolder<ModelObject[]>)((ObjectSource)Editor.PointList).Source).Value;
			}
		}

		public ModelObject[] ReferenceObjects
		{
			get
			{
				return ((ArrayHolder<ModelObject[]>)Editor.PrimaryList.Source).Value;
			}
		}

		public bool IsValid
		{
			get
			{
				return Editor.IsValid;
			}
		}

		public BaseDirection Direction
		{
			get
			{
				return ObjectSelector.SelectedFixPlane;
			}
			set
			{
				ObjectSelector.SelectedFixPlane = value;
			}
		}

		/// <summary>
		/// This is the toggle whose handler stores context.ContourTrace.
		/// </summary>
		public void SetChecked(bool isChecked)
		{
			Settings.GetFirstToggle().IsChecked = isChecked;
		}

		/// <summary>
		/// The value goes to the Settings panel parameter, the same one whose edits
		/// Settings_OnParameterChanged stores as context.Rotation.
		/// </summary>
		public void SetDistance(double distance)
		{
			Settings.ShowParameter(new Parameter(distance));
		}

		public ModelObject[] GetTargets()
		{
			return ObjectSelector.GetModelObjects();
		}

		public ModelObject[] PreviewObjects
		{
			get
			{
				return ((ArrayHolder<ModelObject[]>)DistributionPage.GetModelObjectsControl()).Value;
			}
		}

		public SelectionKind GetSpacing
		{
			get
			{
				return Editor.CurrentKind;
			}
		}

		/// <summary>
		/// An object missing from the fix point catalog raises an exception with a resource
		/// message. Any exception here is logged at Fatal level and then rethrown with its original
		/// stack.
		/// </summary>
		public BasePoint3D FindPoint(ModelObject modelObject)
		{
			try
			{
				if (Editor.PointList.FixPointCatalog.TryGetValue(modelObject, out var value))
				{
					return value;
				}
				throw new Exception(ResourceStrings.GetString22());
			}
			catch (Exception ex)
			{
				logger.Fatal(ex.Message);
				throw;
			}
		}

		public void AddObject(ModelObject modelObject)
		{
			((ArrayHolder<ModelObject[]>)DistributionPage.GetModelObjectsControl()).Add(modelObject);
		}

		public void SetPlaneOption(TargetEvents.PlaneOrientation orientation, bool setCurrent)
		{
			ObjectSelector.SetPlaneOption(orientation, setCurrent);
		}

		public void SetMode(SelectionKind kind, bool setCurrent)
		{
			Editor.SetMode(kind, setCurrent);
		}

		/// <summary>
		/// Only the kind is passed on to Options.
		/// </summary>
		public void SetDistanceType(WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl.DistanceType kind, bool setCurrent)
		{
			Options.SetDistanceKind(kind);
		}

		public void AddToPrimaryList(ModelObject modelObject)
		{
			((SelectableList<SelectionKind>)Editor.PrimaryList).Add(modelObject);
		}

		public void AddToSecondaryList(ModelObject modelObject)
		{
			((SelectableList<SelectionKind>)Editor.SecondaryList).Add(modelObject);
		}

		public void SetPoint(ModelObject modelObject, BasePoint3D basePoint)
		{
			Editor.PointList.SetModelObjectWithPoint(modelObject, basePoint);
		}

		public void AddToTertiaryList(ModelObject modelObject)
		{
			((SelectableList<SelectionKind>)Editor.TertiaryList).Add(modelObject);
		}

		public void SetCoordinateSystem(TFlex.Model.Model3D.LCS o)
		{
			ObjectSelector.UpdateLCS(o, (LCSOrientation)3);
		}

		/// <summary>
		/// Include, Exclude and Remove each forward to a different ObjectSelector setter:
		/// SetFixPoint, SetFixObject and SetLengthObject respectively.
		/// </summary>
		public void IncludeObject(ModelObject modelObject)
		{
			ObjectSelector.SetFixPoint(modelObject);
		}

		public void ExcludeObject(ModelObject modelObject)
		{
			ObjectSelector.SetFixObject(modelObject);
		}

		public void RemoveObject(ModelObject modelObject)
		{
			ObjectSelector.SetLengthObject(modelObject);
		}

		/// <summary>
		/// LoadFromParameters clears IsUpdating itself, so Applied is raised with IsUpdating
		/// already false. The final assignment keeps it false when context is null.
		/// </summary>
		protected override void LoadFavorite(FavoriteItem<BeamLinearDistributionFavoriteItemPayload> favoriteItem)
		{
			IsUpdating = true;
			if (context != null)
			{
				BeamDistributionExtensions.ApplyBeamDistribution(context, favoriteItem.Payload, appContext);
				LoadFromParameters();
				Applied?.Invoke(this, EventArgs.Empty);
			}
			IsUpdating = false;
		}

		/// <summary>
		/// Does nothing while IsUpdating is set or when the current favourite is not of this
		/// payload type. Otherwise it copies every parameter into the payload and hands the same
		/// item back to CurrentFavoriteItem.Update. For example, a length edited to 1500 ends up as
		/// the payload's Length.Value of 1500.
		/// </summary>
		protected void UpdateFavorite(DistributionParameters modelParameter)
		{
			if (!IsUpdating)
			{
				FavoriteItem<BeamLinearDistributionFavoriteItemPayload> favoriteItem = base.CurrentFavoriteItem.Value?.ValueSource as FavoriteItem<BeamLinearDistributionFavoriteItemPayload>;
				if (favoriteItem != null)
				{
					favoriteItem.Payload.Update(modelParameter);
					base.CurrentFavoriteItem?.Update(favoriteItem);
				}
			}
		}

		/// <summary>
		/// The relays below are not gated by IsUpdating and pass the panel's sender through
		/// unchanged.
		/// </summary>
		private void Editor_OnItemSelected(object sender, ItemSelectedArgs e)
		{
			ItemSelected?.Invoke(sender, e);
		}

		private void Editor_OnStateChanged(object sender, bool e)
		{
			SelectionStateChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// Unlike the other relays, this one reports the editor itself as the sender.
		/// </summary>
		private void Distances_OnEditRequested(object sender, EventArgs e)
		{
			AxisChanged?.Invoke(this, e);
		}

		private void DistributionPage_OnGridChanged(object sender, EventArgs e)
		{
			Committed?.Invoke(sender, e);
		}

		/// <summary>
		/// Option type and distance changes only refresh the favourite; no outward event is raised
		/// for them.
		/// </summary>
		private void LinearDistributeOption_OnTypeChanged(object sender, EventArgs e)
		{
			UpdateFavorite(context);
		}

		private void LinearDistributeOption_OnDistanceChanged(object sender, EventArgs e)
		{
			UpdateFavorite(context);
		}
	}
}
