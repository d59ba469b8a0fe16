/*
 * Builds a one-column dialog grid of model-object tiles for editing a straight beam and relays
 * their events outward; its list form instead holds a single multiple-selection list behind the
 * collection interface. In the editor form, the tiles' transform and action callbacks pass through
 * private handlers. Those handlers drop the event while isUpdating is set, and otherwise raise the
 * matching public event with the original sender. Choosing a kind writes straight into the
 * StraightBeamEditor shared with the owner. Refresh pushes the editor's kind back into the
 * selector with isUpdating set, so that echo is not reported as a user change.
 */
using System.Linq;
using Icon = System.Drawing.Icon;
using System;
using System.Drawing;
using A;
using a;
using m;
using x;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Fragments
{
  public class ModelObjectPanel : IModelObjectCollection<ModelObject[]>
  {
    /// <summary>
    /// Set only inside Refresh; while true, every private handler returns before raising its public
    /// event, though OnKindSelected still writes the editor first.
    /// </summary>
    private bool isUpdating;
    /// <summary>
    /// Passed in by the owner and shared with it; OnKindSelected writes its Kind and Profile, and
    /// Refresh reads Kind back into the selector.
    /// </summary>
    private readonly StraightBeamEditor editor;
    private readonly ObjectTile primaryTile;
    private readonly ObjectTile secondaryTile;
    private readonly ObjectTile tertiaryTile;
    private readonly ObjectSelectorControl kindSelector;

    public event EventHandler<ObjectEventArgs> ObjectChanged;

    public event EventHandler<ControlEventArgs> SecondaryTileAction;

    public event EventHandler<ControlEventArgs> TertiaryTileAction;

    public event EventHandler<TransformEventArgs> PrimaryTileTransformed;

    public event EventHandler<TransformEventArgs> SecondaryTileTransformed;

    public event EventHandler<TransformEventArgs> TertiaryTileTransformed;

    /// <summary>
    /// Reads the tertiary tile; the null-conditional yields null in the list form, where no tiles
    /// are created.
    /// </summary>
    public ModelObject SelectedObject => ((IValueControl<ModelObject>)this.tertiaryTile)?.A();

    public GridControl Grid { get; private set; }

    /// <summary>
    /// The panel of 038's beam properties window: the same tiles over an editor of its own; the beam chosen is shown in
    /// the last tile (SetParameter), whose action hands it on (AfterApply).
    /// </summary>
    public ModelObjectPanel() : this(new StraightBeamEditor { Profile = new global::D.EditContext() })
    {
    }

    /// <summary>
    /// Alias of TertiaryTileAction: adding or removing here changes that event's handler list, so a
    /// handler added under one name can be removed under the other.
    /// </summary>
    public event EventHandler<ControlEventArgs> AfterApply
    {
      add => TertiaryTileAction += value;
      remove => TertiaryTileAction -= value;
    }

    public void SetParameter(ModelObject modelObject) => SetTertiaryObject(modelObject);

    /// <summary>
    /// Returns the grid built by whichever constructor ran; no new controls are created per call.
    /// </summary>
    public GridControl Build() => Grid;

    /// <summary>
    /// The list form of the panel, as 039's trim window builds it: one list of objects under its caption (the objects
    /// the command adds, read back all or the first, cleared).
    /// </summary>
    public ModelObjectPanel(string caption, Icon icon, bool hasAction, double width)
    {
      // The grid here is a single cell holding the list, and the editor, tiles and kind selector
      // stay null in this form.
      objectList = new ObjectSelectControl(caption, ObjectSelectControlMode.Multiple) { Label = caption };
      this.Grid = new GridControl();
      this.Grid.SetDimensions(1, 1);
      this.Grid.SetControl(0, 0, objectList);
    }

    private readonly ObjectSelectControl objectList;
    private EventHandler<ObjectsEventArgs> objectsPicked;
    private EventHandler<SettingsEventArgs> settingsChanged;

    BaseControl IModelObjectCollection<ModelObject[]>.a() => Grid;

    /// <summary>
    /// Unwraps each list entry to its ModelObject in list order; an empty list gives an empty
    /// array.
    /// </summary>
    ModelObject[] IModelObjectCollection<ModelObject[]>.A() => objectList.Objects.Select(o => o.ModelObject).ToArray();

    /// <summary>
    /// The first entry's ModelObject, or null when the list is empty.
    /// </summary>
    ModelObject IModelObjectCollection<ModelObject[]>.b() => objectList.Objects.Select(o => o.ModelObject).FirstOrDefault();

    void IModelObjectCollection<ModelObject[]>.A(ModelObject modelObject)
    {
      // Null is ignored, and the object is added only when the list's Contains check does not
      // already find it, so repeating a call with an object already found there leaves the list as
      // it is.
      if (modelObject != null && !objectList.Objects.Contains(modelObject))
        objectList.Objects.Add(modelObject);
    }

    /// <summary>
    /// After clearing, the array form returns an empty array and the single form returns null.
    /// </summary>
    void IModelObjectCollection<ModelObject[]>.B() => objectList.Objects.Clear();

    void IModelObjectCollection<ModelObject[]>.A(EventHandler<ObjectsEventArgs> handler) => objectsPicked += handler;

    void IModelObjectCollection<ModelObject[]>.A(EventHandler<SettingsEventArgs> handler) => settingsChanged += handler;

    public ModelObjectPanel(StraightBeamEditor editor)
    {
      this.editor = editor;
      this.Grid = new GridControl();
      // Five rows, one column: row 0 primary tile, 1 secondary tile, 2 kind selector, 3 static
      // caption, 4 tertiary tile; adding a row means raising this count as well.
      this.Grid.SetDimensions(5, 1);
      // The primary tile gets only a transform handler, so it never raises an action; the
      // secondary and tertiary tiles get both kinds of handler.
      primaryTile = new ObjectTile(LocalizedResources.LocalizedText27, (Icon)null, true, 70.0);
      ((IValueControl<ModelObject>)primaryTile).A(new EventHandler<TransformEventArgs>(OnPrimaryTileTransformed));
      this.Grid.SetControl(0, 0, ((IValueControl<ModelObject>)primaryTile).a());

      secondaryTile = new ObjectTile(LocalizedResources.LocalizedText19, (Icon)null, true, 70.0);
      ((IValueControl<ModelObject>)secondaryTile).A(new EventHandler<TransformEventArgs>(OnSecondaryTileTransformed));
      ((IValueControl<ModelObject>)secondaryTile).A(new EventHandler<ControlEventArgs>(OnSecondaryTileAction));
      this.Grid.SetControl(1, 0, ((IValueControl<ModelObject>)secondaryTile).a());

      kindSelector = new ObjectSelectorControl();
      // The selector is set to the editor's current kind before its handler is attached, so this
      // initial value never reaches OnKindSelected.
      kindSelector.A(editor.Kind);
      kindSelector.A(new EventHandler<ObjectEventArgs>(OnKindSelected));
      this.Grid.SetControl(2, 0, kindSelector.A());

      var staticTextControl = new StaticTextControl
      {
        Text = LocalizedResources.LocalizedText22
      };
      this.Grid.SetControl(3, 0, staticTextControl);

      tertiaryTile = new ObjectTile(StringResources.GetText36(), (Icon)null, true, 0.0);
      ((IValueControl<ModelObject>)tertiaryTile).A(new EventHandler<TransformEventArgs>(OnTertiaryTileTransformed));
      ((IValueControl<ModelObject>)tertiaryTile).A(new EventHandler<ControlEventArgs>(OnTertiaryTileAction));
      this.Grid.SetControl(4, 0, ((IValueControl<ModelObject>)tertiaryTile).a());
    }

    private void OnKindSelected(object sender, ObjectEventArgs args)
    {
      // The editor is updated before the isUpdating check, so during Refresh the kind and profile
      // are still written; only the ObjectChanged notification is suppressed.
      this.editor.Kind = args.A();
      this.editor.Profile.A(args.A());
      if (isUpdating)
      {
        return;
      }
      // Copying the delegate to a local before the null check keeps a concurrent unsubscribe from
      // nulling it between the check and the call.
      EventHandler<ObjectEventArgs> handler = ObjectChanged;
      handler?.Invoke(sender, args);
    }

    private void OnSecondaryTileAction(object sender, ControlEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      EventHandler<ControlEventArgs> handler = SecondaryTileAction;
      handler?.Invoke(sender, args);
    }

    private void OnTertiaryTileAction(object sender, ControlEventArgs args)
    {
      if (isUpdating)
      {
        return;
      }
      EventHandler<ControlEventArgs> handler = TertiaryTileAction;
      handler?.Invoke(sender, args);
    }

    public void SetPrimaryObject(ModelObject modelObject) => ((IValueControl<ModelObject>)primaryTile).A(modelObject);

    public void SetSecondaryObject(ModelObject modelObject) => ((IValueControl<ModelObject>)secondaryTile).A(modelObject);

    public void SetTertiaryObject(ModelObject modelObject) => ((IValueControl<ModelObject>)tertiaryTile).A(modelObject);

    public void ClearTertiaryObject(ModelObject modelObject) => ((IValueControl<ModelObject>)tertiaryTile).a(modelObject);

    private void OnPrimaryTileTransformed(object sender, TransformEventArgs args)
    {
      // Only events whose sender is an ObjectTile pass; the sender is forwarded unchanged, so
      // subscribers see the tile rather than this panel.
      if (isUpdating || !(sender is ObjectTile))
      {
        return;
      }
      EventHandler<TransformEventArgs> handler = PrimaryTileTransformed;
      handler?.Invoke(sender, args);
    }

    private void OnSecondaryTileTransformed(object sender, TransformEventArgs args)
    {
      if (isUpdating || !(sender is ObjectTile))
      {
        return;
      }
      EventHandler<TransformEventArgs> handler = SecondaryTileTransformed;
      handler?.Invoke(sender, args);
    }

    private void OnTertiaryTileTransformed(object sender, TransformEventArgs args)
    {
      if (isUpdating || !(sender is ObjectTile))
      {
        return;
      }
      EventHandler<TransformEventArgs> handler = TertiaryTileTransformed;
      handler?.Invoke(sender, args);
    }

    /// <summary>
    /// Visibility and enablement act on the same control the constructor placed in the grid for
    /// that tile.
    /// </summary>
    public void SetPrimaryVisible(bool value) => ((IValueControl<ModelObject>)primaryTile).a().IsVisible = value;

    public void SetPrimaryEnabled(bool value) => ((IValueControl<ModelObject>)primaryTile).a().IsEnabled = value;

    public void SetSecondaryEnabled(bool value) => ((IValueControl<ModelObject>)secondaryTile).a().IsEnabled = value;

    public void Refresh()
    {
      // With the flag set, any selection event raised by reselecting the kind still lets
      // OnKindSelected rewrite the editor, but ObjectChanged is not raised.
      isUpdating = true;
      this.kindSelector.A(this.editor.Kind);
      isUpdating = false;
    }
  }
}
