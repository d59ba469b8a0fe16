/*
 * Stacks two framed sections for a straight beam: the object panel on top and a numeric parameter
 * editor below, both bound to one StraightBeamEditor. Each event from either child reaches a
 * private handler, which drops it while isUpdating is set and otherwise re-raises it under this
 * panel's event of the same kind with the original sender. The parameter and object handlers first
 * write the received value into the editor. Refresh reloads both children from the editor under
 * the flag, and the Add and Remove methods expose the events under other names.
 */
using System;
using A;
using a;
using m;
using N;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Fragments
{
  internal class ModelParameterPanel
  {
    /// <summary>
    /// Guards only this class's handlers; each child keeps a flag of its own, so during Refresh
    /// relaying is suppressed at two levels.
    /// </summary>
    private bool isUpdating;
    private readonly StraightBeamEditor editor;
    private FrameControl objectFrame;
    private FrameControl parameterFrame;
    private readonly NumericParameterEditor parameterEditor;
    private readonly ModelObjectPanel objectPanel;

    public event EventHandler<ParameterEventArgs> ParameterChanged;

    public event EventHandler<ObjectEventArgs> ObjectChanged;

    public event EventHandler<ControlEventArgs> SecondaryTileAction;

    public event EventHandler<ControlEventArgs> TertiaryTileAction;

    public event EventHandler<TransformEventArgs> PrimaryTileTransformed;

    public event EventHandler<TransformEventArgs> SecondaryTileTransformed;

    public event EventHandler<TransformEventArgs> TertiaryTileTransformed;

    /// <summary>
    /// The null-conditional covers a null object panel; the value comes from the object panel's
    /// tertiary tile.
    /// </summary>
    public ModelObject SelectedObject => objectPanel?.SelectedObject;

    public GridControl Grid { get; private set; }

    public ModelParameterPanel(StraightBeamEditor editor)
    {
      this.editor = editor;
      this.Grid = new GridControl();
      this.Grid.SetDimensions(2, 1);

      objectPanel = new ModelObjectPanel(editor);
      // The top tile starts on the editor's beam object, and it is set before any handler is
      // attached here.
      objectPanel.SetPrimaryObject(this.editor.BeamObject);
      objectPanel.ObjectChanged += OnObjectChanged;
      objectPanel.SecondaryTileAction += OnSecondaryTileAction;
      objectPanel.TertiaryTileAction += OnTertiaryTileAction;
      objectPanel.PrimaryTileTransformed += OnPrimaryTileTransformed;
      objectPanel.SecondaryTileTransformed += OnSecondaryTileTransformed;
      objectPanel.TertiaryTileTransformed += OnTertiaryTileTransformed;
      // The object panel's grid is wrapped in a frame that fills row 0, above the parameter frame
      // in row 1.
      objectFrame = ControlBuilder.CreateFrame(LocalizedResources.LocalizedText20, new BaseControl[1]
      {
      this.objectPanel.Grid
      });
      this.Grid.SetControl(0, 0, objectFrame);

      // The parameter editor loads editor.BeamParameter in its own constructor, so no refresh is
      // needed after creating it.
      parameterEditor = new NumericParameterEditor(this.editor);
      parameterEditor.ParameterChanged += OnParameterChanged;
      parameterFrame = ControlBuilder.CreateFrame(LocalizedResources.LocalizedText05, new BaseControl[1]
      {
      this.parameterEditor.Grid
      });
      this.Grid.SetControl(1, 0, parameterFrame);
    }

    private void OnParameterChanged(object sender, ParameterEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      // Written only outside Refresh; the arguments come from the NumericParameterEditor built on
      // this same editor, and the sender passed on is that NumericParameterEditor, not this panel.
      this.editor.BeamParameter = args.A();
      EventHandler<ParameterEventArgs> handler = ParameterChanged;
      if (handler == null)
      {
        return;
      }
      handler(sender, args);
    }

    private void OnTertiaryTileTransformed(object sender, TransformEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      EventHandler<TransformEventArgs> handler = this.TertiaryTileTransformed;
      handler?.Invoke(sender, args);
    }

    private void OnSecondaryTileTransformed(object sender, TransformEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      EventHandler<TransformEventArgs> handler = this.SecondaryTileTransformed;
      handler?.Invoke(sender, args);
    }

    private void OnPrimaryTileTransformed(object sender, TransformEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      EventHandler<TransformEventArgs> handler = this.PrimaryTileTransformed;
      handler?.Invoke(sender, args);
    }

    private void OnTertiaryTileAction(object sender, ControlEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      EventHandler<ControlEventArgs> handler = this.TertiaryTileAction;
      handler?.Invoke(sender, args);
    }

    private void OnSecondaryTileAction(object sender, ControlEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      EventHandler<ControlEventArgs> handler = this.SecondaryTileAction;
      handler?.Invoke(sender, args);
    }

    private void OnObjectChanged(object sender, ObjectEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      // The object panel's OnKindSelected has already written Kind from these same arguments
      // before raising ObjectChanged, so this repeats that write; while this flag is set, the
      // repeat is skipped but the panel's own write has still happened.
      editor.Kind = args.A();
      EventHandler<ObjectEventArgs> handler = this.ObjectChanged;
      handler?.Invoke(sender, args);
    }

    public void Refresh()
    {
      // The parameter is reloaded first, then the object panel, each under its own flag as well;
      // anything that still reaches this class's handlers in between is dropped here.
      isUpdating = true;
      parameterEditor.RefreshFromModel();
      objectPanel.Refresh();
      isUpdating = false;
    }

    /// <summary>
    /// Goes straight to the parameter control without RefreshFromModel's flag, so a value-changed
    /// event raised while setting it would reach NumericParameterEditor.OnValueChanged and be
    /// written back.
    /// </summary>
    public void SetParameter(Parameter parameter) => parameterEditor.SetParameter(parameter);

    public void SetObject(ModelObject modelObject) => objectPanel.SetPrimaryObject(modelObject);

    public void SetSecondaryObject(ModelObject modelObject) => objectPanel.SetSecondaryObject(modelObject);

    public void SetTertiaryObject(ModelObject modelObject) => objectPanel.SetTertiaryObject(modelObject);

    public void SetQuaternaryObject(ModelObject modelObject) => objectPanel.ClearTertiaryObject(modelObject);

    public void SetPrimaryEnabled(bool value) => objectPanel.SetPrimaryVisible(value);

    public void SetSecondaryEnabled(bool value) => objectPanel.SetSecondaryEnabled(value);

    public void SetParameterActive(bool value) => parameterEditor.SetActive(value);

    // The panel's events under the names 038's favourites editor subscribes by: the end point tile's and the direction
    // tile's actions, the length, the fix point, and the pick requests of the end point, start point and direction
    // tiles (the editor hands them on to the placement command in that sense).
    public void AddBeamInsertionPointChanged(EventHandler<ControlEventArgs> handler) => SecondaryTileAction += handler;

    /// <summary>
    /// Each Remove must be given the same delegate that was passed to its Add; adding one handler
    /// twice makes it run twice per event.
    /// </summary>
    public void RemoveBeamInsertionPointChanged(EventHandler<ControlEventArgs> handler) => SecondaryTileAction -= handler;

    public void AddBeamInstallationPointEditEvent(EventHandler<ControlEventArgs> handler) => TertiaryTileAction += handler;

    public void RemoveBeamInstallationPointEditEvent(EventHandler<ControlEventArgs> handler) => TertiaryTileAction -= handler;

    public void AddBeamLCSEditEvent(EventHandler<ParameterEventArgs> handler) => ParameterChanged += handler;

    public void RemoveBeamLCSEditEvent(EventHandler<ParameterEventArgs> handler) => ParameterChanged -= handler;

    /// <summary>
    /// Subscribes to ObjectChanged, which fires after a kind is chosen in the object panel and Kind
    /// has been written to the shared editor.
    /// </summary>
    public void ModifyBeamInstallationPointMoveCoordinates(EventHandler<ObjectEventArgs> handler) => ObjectChanged += handler;

    public void RemoveBeamInstallationPointMoveCoordinates(EventHandler<ObjectEventArgs> handler) => ObjectChanged -= handler;

    public void AddMoveSelectRotation(EventHandler<TransformEventArgs> handler) => SecondaryTileTransformed += handler;

    public void RemoveMoveSelectRotation(EventHandler<TransformEventArgs> handler) => SecondaryTileTransformed -= handler;

    /// <summary>
    /// Primary tile transforms reach these handlers only when their sender is an ObjectTile, as
    /// filtered in ModelObjectPanel.
    /// </summary>
    public void AddLengthMovePreviewChanged(EventHandler<TransformEventArgs> handler) => PrimaryTileTransformed += handler;

    public void RemoveLengthMovePreviewChanged(EventHandler<TransformEventArgs> handler) => PrimaryTileTransformed -= handler;

    public void AddRotationPreviewChanged(EventHandler<TransformEventArgs> handler) => TertiaryTileTransformed += handler;

    public void RemoveRotationPreviewChanged(EventHandler<TransformEventArgs> handler) => TertiaryTileTransformed -= handler;
  }
}
