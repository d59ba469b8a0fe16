/*
 * Edits one straight-beam favourite through four parts: a favourites list (shown only at level 0),
 * an element panel for profile and material, a parameter panel for insertion point, LCS, length
 * and rotation, and an optional 3D transformation form. The shared StraightBeamEditor holds the
 * values. Each committing panel event first writes them into the selected favourite and saves it
 * through LoadVariables, then re-raises the event to subscribers, while preview events are only
 * forwarded. Applying a favourite flows the other way: its payload goes into the editor, and
 * UpdateFavoriteControls refreshes both panels with isDisposed held true so the refresh raises
 * nothing. The mode level picks which panel parts are enabled.
 */
using IServiceContext = Bootstrap.IResolver;
using System;
using a;
using A;
using c;
using D;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Plugins.Beams.Straight.Controls.Favorites;
using j;
using m;
using RalreRio.Commands.Lcs;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using x;
using FavoriteEventArgs = K.FavoriteEventArgs;
using ElementEventArgs = K.ElementEventArgs;

namespace App.Fragments
{
	internal class StraightBeamFavoriteEditor : FavoriteEditorBase<StraightBeamFavoriteItemPayload>
	{
		/// <summary>
		/// Set true only inside UpdateFavoriteControls. The panel handlers check it, so values the
		/// editor writes into its own panels are neither saved nor forwarded. Dispose does not
		/// change it.
		/// </summary>
		private bool isDisposed;
		private ControlsWindowForm variablesForm;
		private ControlsWindowForm installPointControlsForm;
		private IServiceContext context;
		private ModelParameterPanel parametersPanel;
		private ElementPanel elementPanel;
		private StraightBeamEditor variables;
		/// <summary>
		/// Read at construction and in InitializeControls; its level decides whether favourites are
		/// shown and which parameter inputs are enabled.
		/// </summary>
		private CommandStateHolder mode;
		private EventHandler panelRefreshed;
		private EventHandler<ParameterEventArgs> parameterChanged;
		private EventHandler<ObjectEventArgs> objectChanged;
		private EventHandler<FavoriteEventArgs> favoriteChanged;
		private EventHandler<ControlEventArgs> insertionPointChanged;
		private EventHandler<ControlEventArgs> installationPointApplied;
		private EventHandler<TransformEventArgs> lengthMoved;
		private EventHandler<TransformEventArgs> rotationSelected;
		private EventHandler<TransformEventArgs> rotationPreviewed;
		private EventHandler favoriteApplied;
		private TFlex.Command.Object3dTransformationForm transformationForm;

		private EventHandler<TFlex.Command.Object3dTransformationForm.ChangedEventArgs> transformationChanged;

		public TFlex.Model.ModelObject GetModelObject()
		{
			// Null until CreateInstallPointAndLengthControl has built the panel.
			return parametersPanel?.SelectedObject;
		}

		public StraightBeamFavoriteEditor(IServiceContext context, StraightBeamEditor variables, CommandStateHolder mode) : base(context, StringResources.GetText37())
		{
			this.context = context;
			this.variables = variables;
			this.mode = mode;
			base.Caption = LocalizedResources.LocalizedText04;
			// At level 0 the selected favourite is loaded into the editor before any control
			// exists; with no selection, or a tag of another type, ApplyFavorite receives null.
			if (mode.GetLevel() == Level.Level0)
			{
				FavoriteItem<StraightBeamFavoriteItemPayload> favoriteItem = GetFavoriteHost().GetSelectedItem()?.GetTag() as FavoriteItem<StraightBeamFavoriteItemPayload>;
				this.variables.ApplyFavorite(favoriteItem?.Payload);
			}
			// UpdateFavoriteControls needs both panels, so it must follow InitializeControls.
			InitializeControls();
			UpdateFavoriteControls();
		}

		private void InitializeControls()
		{
			// At level 0 the favourites form is added as a base form before the other forms.
			if (mode.GetLevel() == Level.Level0)
			{
				AppendBaseForm(FavoritesForm);
			}
			CreateVariablesForm();
			CreateInstallPointAndLengthControl();
			// Level 1 disables the secondary inputs, and level 2 disables the primary ones and
			// activates the parameter. Level 0 leaves everything enabled. Any other level throws,
			// after both forms have already been appended.
			switch (mode.GetLevel())
			{
				case Level.Level1:
					parametersPanel.SetSecondaryEnabled(false);
					break;
				case Level.Level2:
					parametersPanel.SetPrimaryEnabled(false);
					parametersPanel.SetParameterActive(true);
					break;
				default:
					throw new ArgumentOutOfRangeException();
				case Level.Level0:
					break;
			}
		}

		protected void LoadVariables(StraightBeamEditor variables)
		{
			FavoriteHost<StraightBeamFavoriteItemPayload> host = GetFavoriteHost();
			// Without a selected favourite item nothing is written or saved, so edits then stay
			// only in the editor.
			if (host.GetSelectedItem()?.GetTag() is FavoriteItem<StraightBeamFavoriteItemPayload> favoriteItem)
			{
				// The payload is overwritten from the editor and then persisted, so each call
				// saves the whole current state, not just the changed field.
				favoriteItem.Payload.Update(variables);
				host?.SaveItem(favoriteItem);
			}
		}

		private void CreateVariablesForm()
		{
			variablesForm = new ControlsWindowForm
			{
				Caption = LocalizedResources.LocalizedText16
			};
			// The panel works on variables.Profile directly as its context.
			elementPanel = new ElementPanel(context, variables.Profile);
			elementPanel.ValuesChanged += MpOnParameterValueChanged;
			elementPanel.AfterRefresh += AfterPanelRefresh;
			variablesForm.Controls.Add(elementPanel.Build());
			AppendForm(variablesForm);
		}

		public void AddChangedHandler(EventHandler parameterChanged)
		{
			panelRefreshed = (EventHandler)Delegate.Combine(panelRefreshed, parameterChanged);
		}

		public void RemoveChangedHandler(EventHandler parameterChanged)
		{
			panelRefreshed = (EventHandler)Delegate.Remove(panelRefreshed, parameterChanged);
		}

		private void AfterPanelRefresh(object _, EventArgs e)
		{
			panelRefreshed?.Invoke(this, e);
		}

		private void MpOnParameterValueChanged(object _, ElementEventArgs e)
		{
			if (!isDisposed)
			{
				// Profile and material from the panel go into the shared profile before saving, so
				// the saved favourite and the FavoriteEventArgs both carry the new values.
				variables.Profile.SetProfile(e.GetProfile());
				variables.Profile.SetMaterial(e.GetMaterial());
				LoadVariables(variables);
				// The panel's sender is passed on, not this editor.
				this.favoriteChanged?.Invoke(_, new FavoriteEventArgs(variables.Profile));
			}
		}

		private void CreateInstallPointAndLengthControl()
		{
			installPointControlsForm = new ControlsWindowForm
			{
				Caption = LocalizedResources.LocalizedText15
			};
			parametersPanel = new ModelParameterPanel(variables);
			// Each registration here has a matching removal in Dispose; adding one without the
			// other leaves the panel holding this editor's handler.
			parametersPanel.AddBeamInsertionPointChanged(MpOnBeamInsertionPointChanged);
			parametersPanel.AddBeamInstallationPointEditEvent(MpOnBeamInstallationPointFormApply);
			parametersPanel.AddBeamLCSEditEvent(MpOnBeamLCSEditEvent);
			parametersPanel.ModifyBeamInstallationPointMoveCoordinates(MpOnBeamInsertionPointModificationApply);
			parametersPanel.AddMoveSelectRotation(MpOnMoveSelectRotationChanged);
			parametersPanel.AddLengthMovePreviewChanged(MpOnLengthMovePreviewChanged);
			parametersPanel.AddRotationPreviewChanged(MpOnRotationPreviewChanged);
			installPointControlsForm.Controls.Add(parametersPanel.Grid);
			AppendForm(installPointControlsForm);
		}

		/// <summary>
		/// Rotation selection and the two previews below are forwarded without saving, so they do
		/// not change the stored favourite.
		/// </summary>
		private void MpOnMoveSelectRotationChanged(object _, TransformEventArgs e)
		{
			if (!isDisposed)
			{
				rotationSelected?.Invoke(_, e);
			}
		}

		private void MpOnLengthMovePreviewChanged(object _, TransformEventArgs e)
		{
			if (!isDisposed)
			{
				lengthMoved?.Invoke(_, e);
			}
		}

		private void MpOnRotationPreviewChanged(object _, TransformEventArgs e)
		{
			if (!isDisposed)
			{
				rotationPreviewed?.Invoke(_, e);
			}
		}

		/// <summary>
		/// Committing handlers save the favourite first, so subscribers see it already updated.
		/// </summary>
		private void MpOnBeamInstallationPointFormApply(object _, ControlEventArgs e)
		{
			if (!isDisposed)
			{
				LoadVariables(variables);
				installationPointApplied?.Invoke(_, e);
			}
		}

		private void MpOnBeamInsertionPointChanged(object _, ControlEventArgs e)
		{
			if (!isDisposed)
			{
				LoadVariables(variables);
				insertionPointChanged?.Invoke(_, e);
			}
		}

		private void MpOnBeamLCSEditEvent(object _, ParameterEventArgs e)
		{
			if (!isDisposed)
			{
				LoadVariables(variables);
				parameterChanged?.Invoke(_, e);
			}
		}

		private void MpOnBeamInsertionPointModificationApply(object _, ObjectEventArgs e)
		{
			if (!isDisposed)
			{
				LoadVariables(variables);
				objectChanged?.Invoke(_, e);
			}
		}

		/// <summary>
		/// Each Add/Remove pair edits one private delegate list with Delegate.Combine and
		/// Delegate.Remove; the handler's type picks the overload and with it the panel event
		/// received.
		/// </summary>
		public void AddChangedHandler(EventHandler<ParameterEventArgs> movePreviewLowPointPreview)
		{
			parameterChanged = (EventHandler<ParameterEventArgs>)Delegate.Combine(parameterChanged, movePreviewLowPointPreview);
		}

		public void RemoveChangedHandler(EventHandler<ParameterEventArgs> movePreviewLowPointPreview)
		{
			parameterChanged = (EventHandler<ParameterEventArgs>)Delegate.Remove(parameterChanged, movePreviewLowPointPreview);
		}

		public void AddChangedHandler(EventHandler<ObjectEventArgs> movePreviewHighPointPreview)
		{
			objectChanged = (EventHandler<ObjectEventArgs>)Delegate.Combine(objectChanged, movePreviewHighPointPreview);
		}

		public void RemoveChangedHandler(EventHandler<ObjectEventArgs> movePreviewHighPointPreview)
		{
			objectChanged = (EventHandler<ObjectEventArgs>)Delegate.Remove(objectChanged, movePreviewHighPointPreview);
		}

		public void AddChangedHandler(EventHandler<FavoriteEventArgs> movePreviewHighPointPreview)
		{
			favoriteChanged = (EventHandler<FavoriteEventArgs>)Delegate.Combine(favoriteChanged, movePreviewHighPointPreview);
		}

		public void RemoveChangedHandler(EventHandler<FavoriteEventArgs> movePreviewHighPointPreview)
		{
			favoriteChanged = (EventHandler<FavoriteEventArgs>)Delegate.Remove(favoriteChanged, movePreviewHighPointPreview);
		}

		public void AddChangedHandler(EventHandler<ControlEventArgs> beamInsertionPointChanged)
		{
			insertionPointChanged = (EventHandler<ControlEventArgs>)Delegate.Combine(insertionPointChanged, beamInsertionPointChanged);
		}

		public void RemoveChangedHandler(EventHandler<ControlEventArgs> beamInsertionPointChanged)
		{
			insertionPointChanged = (EventHandler<ControlEventArgs>)Delegate.Remove(insertionPointChanged, beamInsertionPointChanged);
		}

		/// <summary>
		/// This ControlEventArgs overload subscribes to installation-point apply events; the plain
		/// EventHandler overload further down is the one raised by ApplyFavoriteItem.
		/// </summary>
		public void AddFavoriteAppliedHandler(EventHandler<ControlEventArgs> beamInstallationPointFormEventHandler)
		{
			installationPointApplied = (EventHandler<ControlEventArgs>)Delegate.Combine(installationPointApplied, beamInstallationPointFormEventHandler);
		}

		public void RemoveFavoriteAppliedHandler(EventHandler<ControlEventArgs> beamInstallationPointFormEventHandler)
		{
			installationPointApplied = (EventHandler<ControlEventArgs>)Delegate.Remove(installationPointApplied, beamInstallationPointFormEventHandler);
		}

		/// <summary>
		/// Subscribes to length-move previews from the parameter panel.
		/// </summary>
		public void AddChangedHandler(EventHandler<TransformEventArgs> beamLengthMoveEventHandler)
		{
			lengthMoved = (EventHandler<TransformEventArgs>)Delegate.Combine(lengthMoved, beamLengthMoveEventHandler);
		}

		public void RemoveChangedHandler(EventHandler<TransformEventArgs> beamLengthMoveEventHandler)
		{
			lengthMoved = (EventHandler<TransformEventArgs>)Delegate.Remove(lengthMoved, beamLengthMoveEventHandler);
		}

		/// <summary>
		/// Subscribes to rotation selection from the parameter panel.
		/// </summary>
		public void AddFavoriteAppliedHandler(EventHandler<TransformEventArgs> moveSelectRotationChanged)
		{
			rotationSelected = (EventHandler<TransformEventArgs>)Delegate.Combine(rotationSelected, moveSelectRotationChanged);
		}

		public void RemoveFavoriteAppliedHandler(EventHandler<TransformEventArgs> moveSelectRotationChanged)
		{
			rotationSelected = (EventHandler<TransformEventArgs>)Delegate.Remove(rotationSelected, moveSelectRotationChanged);
		}

		/// <summary>
		/// Subscribes to rotation previews from the parameter panel.
		/// </summary>
		public void AddTransformCommittedHandler(EventHandler<TransformEventArgs> lengthMoveEventHandler)
		{
			rotationPreviewed = (EventHandler<TransformEventArgs>)Delegate.Combine(rotationPreviewed, lengthMoveEventHandler);
		}

		public void RemoveTransformCommittedHandler(EventHandler<TransformEventArgs> lengthMoveEventHandler)
		{
			rotationPreviewed = (EventHandler<TransformEventArgs>)Delegate.Remove(rotationPreviewed, lengthMoveEventHandler);
		}

		public void AddFavoriteAppliedHandler(EventHandler favoriteAppliedHandler)
		{
			favoriteApplied = (EventHandler)Delegate.Combine(favoriteApplied, favoriteAppliedHandler);
		}

		public void RemoveFavoriteAppliedHandler(EventHandler favoriteAppliedHandler)
		{
			favoriteApplied = (EventHandler)Delegate.Remove(favoriteApplied, favoriteAppliedHandler);
		}

		/// <summary>Saves the editor's values into the selected favourite (the placement command commits its beams).</summary>
		public void CommitChanges()
		{
			// Writes into the selected favourite only; with no selection nothing is stored.
			LoadVariables(variables);
		}

		public void SetParameter(TFlex.Model.Parameter parameter)
		{
			parametersPanel.SetParameter(parameter);
		}

		public void SetModelObject(TFlex.Model.ModelObject materialParameter)
		{
			parametersPanel.SetObject(materialParameter);
		}

		public void UpdateModelObject(TFlex.Model.ModelObject position)
		{
			parametersPanel.SetSecondaryObject(position);
		}

		public void SelectModelObject(TFlex.Model.ModelObject length)
		{
			parametersPanel.SetTertiaryObject(length);
		}

		public void ReloadModelObject(TFlex.Model.ModelObject format)
		{
			parametersPanel.SetQuaternaryObject(format);
		}

		public void ShowObjectTransform(TFlex.Model.Model3D.LCS lcs)
		{
			// Any previous transformation form is disposed before the new one is built, so this
			// field holds at most one live form; each call appends another base form.
			transformationForm?.Dispose();
			transformationForm = new TFlex.Command.Object3dTransformationForm(lcs) {Caption = LocalizedResources.LocalizedText28};
			// Changed events are re-raised to transformationChanged with this editor as sender.
			transformationForm.Changed += OnApplyClicked;
			AppendBaseForm(transformationForm);
		}

		public void ApplyTransform(TFlex.Model.Model3D.LCS position)
		{
			// This call and RefreshTransform do nothing until ShowObjectTransform has run.
			transformationForm?.ApplyTransformation(position);
		}

		public void RefreshTransform()
		{
			transformationForm?.Update();
		}

		public void ApplyElement(EditContext currentUnits)
		{
			// A null context is ignored and the panel keeps its values.
			if (currentUnits != null)
			{
				elementPanel.SetValues(currentUnits, currentUnits.GetMaterial());
			}
		}

		public void AddChangedHandler(EventHandler<TFlex.Command.Object3dTransformationForm.ChangedEventArgs> beamInstallationPointsLcsChanged)
		{
			transformationChanged = (EventHandler<TFlex.Command.Object3dTransformationForm.ChangedEventArgs>)Delegate.Combine(transformationChanged, beamInstallationPointsLcsChanged);
		}

		public void RemoveChangedHandler(EventHandler<TFlex.Command.Object3dTransformationForm.ChangedEventArgs> beamInstallationPointsLcsChanged)
		{
			transformationChanged = (EventHandler<TFlex.Command.Object3dTransformationForm.ChangedEventArgs>)Delegate.Remove(transformationChanged, beamInstallationPointsLcsChanged);
		}

		private void OnApplyClicked(object _, TFlex.Command.Object3dTransformationForm.ChangedEventArgs args)
		{
			this.transformationChanged?.Invoke(this, args);
		}

		protected override void ApplyFavoriteItem(FavoriteItem<StraightBeamFavoriteItemPayload> favoriteItem)
		{
			// With no editor the payload is not applied, yet favoriteApplied is still raised
			// below.
			if (variables != null)
			{
				variables.ApplyFavorite(favoriteItem.Payload);
				UpdateFavoriteControls();
			}
			this.favoriteApplied?.Invoke(this, EventArgs.Empty);
		}

		private void UpdateFavoriteControls()
		{
			// Holding the flag true across both panel writes stops their change events from saving
			// back into the favourite or reaching subscribers while the payload is shown.
			isDisposed = true;
			parametersPanel.Refresh();
			elementPanel.SetValues(variables.Profile, variables.Profile.GetMaterial());
			isDisposed = false;
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribes the seven parameter-panel handlers registered in
			// CreateInstallPointAndLengthControl before the base class disposes.
			parametersPanel.RemoveBeamInsertionPointChanged(MpOnBeamInsertionPointChanged);
			parametersPanel.RemoveBeamInstallationPointEditEvent(MpOnBeamInstallationPointFormApply);
			parametersPanel.RemoveBeamLCSEditEvent(MpOnBeamLCSEditEvent);
			parametersPanel.RemoveBeamInstallationPointMoveCoordinates(MpOnBeamInsertionPointModificationApply);
			parametersPanel.RemoveMoveSelectRotation(MpOnMoveSelectRotationChanged);
			parametersPanel.RemoveLengthMovePreviewChanged(MpOnLengthMovePreviewChanged);
			parametersPanel.RemoveRotationPreviewChanged(MpOnRotationPreviewChanged);
			base.Dispose(disposing);
		}
	}
}
