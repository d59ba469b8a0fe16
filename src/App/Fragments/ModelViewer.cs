/*
 * Shows a 3D model in which ten named profile objects can be clicked; a click makes the matching
 * profile name current, writes it to the current fragment, recolors that object and raises
 * DocumentLoaded with the kind from ResolveKind. When the view loads outside the designer, the
 * default model is opened, two option variables are set to 100 and the view is configured before
 * LoadModel applies the current fragment. LoadModel pushes a fragment into the document, sets the
 * construction visibility variable, regenerates and highlights the object named after the
 * fragment's display name. Object names come from profile names by one string replacement, so
 * profileNames, the click mapping and ResolveKind must stay in step.
 */
using System;
using App.Config;
using App.Controls;
using App.Geometry.Contracts;
using D;
using a;

namespace App.Fragments
{
  public class ModelViewer : DocumentViewHost
  {
    public const string EpCode = "EP";
    public const string PhCode = "PH";
    /// <summary>
    /// Color parameter values: SelectedColor for the highlighted profile object, DefaultColor for
    /// every other entry of profileNames.
    /// </summary>
    private const int SelectedColor = 10;
    private const int DefaultColor = 12;
    /// <summary>
    /// True writes 0.0 to the document's visibility variable, false writes 1.0; read by
    /// ApplyVisibility and LoadModel.
    /// </summary>
    private bool hideConstructions = true;
    private string selectedProfile = Localization2.ResourceStrings.ZA();
    /// <summary>
    /// The ten selectable profile names; ResetColors walks this list, turning each into an object
    /// name by the same replacement used in HighlightSelected and LoadModel.
    /// </summary>
    private System.Collections.Generic.List<string> profileNames = new System.Collections.Generic.List<string>()
    {
      Localization2.ResourceStrings.aAv(),
      Localization2.ResourceStrings.aAW(),
      Localization2.ResourceStrings.aAw(),
      Localization2.ResourceStrings.aAX(),
      Localization2.ResourceStrings.ZA(),
      Localization2.ResourceStrings.aAx(),
      Localization2.ResourceStrings.aAY(),
      Localization2.ResourceStrings.aAy(),
      Localization2.ResourceStrings.aAZ(),
      Localization2.ResourceStrings.aAz()
    };
    private FragmentBase currentFragment;
    private EventHandler<DocumentEventArgs> kindChanged;

    /// <summary>
    /// Name of the model opened by InitializeView, and by LoadModel when no document is open; as an
    /// assignable static field, a change affects every viewer.
    /// </summary>
    public static string DefaultProfileName = global::Localization.StringResources.LocalizedText139() + Localization2.ResourceStrings.CachedText027();

    /// <summary>
    /// Returns the selected profile name, not the model; the model itself is reached through
    /// base.GetDocument().
    /// </summary>
    public string GetDocument()
    {
      return this.selectedProfile;
    }

    /// <summary>
    /// Called on a click as well as from outside: the name goes into selectedProfile and the
    /// current fragment's display name, the matching object is highlighted, then DocumentLoaded
    /// subscribers receive ResolveKind() for the new name.
    /// </summary>
    public void CreateTempCopy(string profileName)
    {
      this.selectedProfile = profileName;
      FragmentBase.GetCurrent().SetDisplayName(profileName);
      this.HighlightSelected();
      if (this.kindChanged == null)
        return;
      this.kindChanged((object) this, this.ResolveKind());
    }

    public bool GetPage()
    {
      return this.hideConstructions;
    }

    /// <summary>
    /// Stores the flag, then writes it to the document at once through ApplyVisibility.
    /// </summary>
    public void SetHideConstructions(bool hide)
    {
      this.hideConstructions = hide;
      this.ApplyVisibility();
    }

    public void AddDocumentLoaded(EventHandler<DocumentEventArgs> handler)
    {
      EventHandler<DocumentEventArgs> eventHandler;
      // Same lock-free compare-and-swap pattern as the add below: retry until the field was not
      // replaced between read and write.
      EventHandler<DocumentEventArgs> comparand = this.kindChanged;
      do
      {
        eventHandler = comparand;
        EventHandler<DocumentEventArgs> combined = (EventHandler<DocumentEventArgs>) Delegate.Combine((Delegate) eventHandler, (Delegate) handler);
        comparand = System.Threading.Interlocked.CompareExchange<EventHandler<DocumentEventArgs>>(ref this.kindChanged, combined, eventHandler);
      }
      while (comparand != eventHandler);
    }

    public void RemoveDocumentLoaded(EventHandler<DocumentEventArgs> handler)
    {
      EventHandler<DocumentEventArgs> eventHandler;
      EventHandler<DocumentEventArgs> comparand = this.kindChanged;
      do
      {
        eventHandler = comparand;
        EventHandler<DocumentEventArgs> remaining = (EventHandler<DocumentEventArgs>) Delegate.Remove((Delegate) eventHandler, (Delegate) handler);
        comparand = System.Threading.Interlocked.CompareExchange<EventHandler<DocumentEventArgs>>(ref this.kindChanged, remaining, eventHandler);
      }
      while (comparand != eventHandler);
    }

    public ModelViewer()
    {
      this.Load += new EventHandler(this.OnViewLoad);
    }

    private void OnViewLoad(object sender, EventArgs args)
    {
      // Nothing is opened while the base class reports a designer process.
      if (base.IsDesignerProcess())
        return;
      this.InitializeView();
    }

    private void InitializeView()
    {
      TFlex.Control control = base.GetViewControl() as TFlex.Control;
      if (control == null)
        return;
      this.OpenDocument(ModelViewer.DefaultProfileName, (string) null, false, false);
      if (control.Document == null)
        return;
      // Diagnostics stay off during setup; the previous state is restored as the last step.
      bool enabled = control.Document.Diagnostics.Enable(false);
      this.BeginDocumentChanges(Localization2.ResourceStrings.LookupString4373());
      // Both option variables are set to 100 inside one change block.
      this.SetVariableValue(OptionTexts.Option02, 100.0);
      this.SetVariableValue(OptionTexts.Option01, 100.0);
      this.EndDocumentChanges();
      this.ApplyVisibility();
      control.ViewType = true;
      control.Cursor = System.Windows.Forms.Cursors.Hand;
      // The control's own construction flag is cleared; whether constructions show is driven by
      // the document variable set in ApplyVisibility.
      control.HideConstructions = false;
      control.Document.Regenerate(new TFlex.Model.RegenerateOptions()
      {
        Full = true
      });
      control.Document.EndChanges();
      control.ViewStyle = TFlex.Control.ViewStyleMode.FrameWithConcealedLinesSurface;
      control.Redraw();
      control.Update();
      control.MouseDown += new TFlex.ControlMouseDown(this.OnControlMouseDown);
      this.ExpandZoomRectangle(0.0);
      this.LoadModel(FragmentBase.GetCurrent());
      control.Document.Diagnostics.Enable(enabled);
    }

    public override void ExpandZoomRectangle(double factor = 0.0)
    {
      // The factor argument is ignored: the base always gets 0, then the control fits the zoom to
      // its limits.
      base.ExpandZoomRectangle(0);
      TFlex.Control control = base.GetViewControl() as TFlex.Control;
      if (control == null)
        return;
      control.ZoomLimits();
    }

    private void OnControlMouseDown(object sender, object args)
    {
      if (!(args is TFlex.ControlEventArgs))
        return;
      TFlex.ControlEventArgs controlEventArgs = args as TFlex.ControlEventArgs;
      TFlex.Control control = (TFlex.Control) (sender as TFlex.Control);
      if (control.Document == null)
        return;
      TFlex.Model.SelectionFilter selectionFilter = new TFlex.Model.SelectionFilter();
      // Only 3D objects and 3D profiles can be hit by a click.
      selectionFilter.DisableAllTypes();
      selectionFilter.Enable(TFlex.Model.ObjectType.Object3D);
      selectionFilter.Enable(TFlex.Model.ObjectType.Profile3D);
      TFlex.Model.ModelObject modelObject = control.Select(controlEventArgs.x, controlEventArgs.y, selectionFilter);
      if (modelObject == null)
        return;
      // The picked object's name is tested against ten resource suffixes in a fixed order, the
      // first match giving the profile name; a name matching none falls back to the same default
      // profile as selectedProfile's initial value. Since only suffixes are compared, if one
      // suffix is the tail of another, the longer one must be tested first or it can never match.
      string s = modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText010()) ? Localization2.ResourceStrings.aAv() : (modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText008()) ? Localization2.ResourceStrings.aAW() : (modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText006()) ? Localization2.ResourceStrings.aAw() : (modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText015()) ? Localization2.ResourceStrings.aAX() : (modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText014()) ? Localization2.ResourceStrings.ZA() : (modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText012()) ? Localization2.ResourceStrings.aAx() : (modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText021()) ? Localization2.ResourceStrings.aAY() : (modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText019()) ? Localization2.ResourceStrings.aAy() : (modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText017()) ? Localization2.ResourceStrings.aAZ() : modelObject.Name.EndsWith(Localization2.ResourceStrings.CachedText023()) ? Localization2.ResourceStrings.aAz() : Localization2.ResourceStrings.ZA()))))))));
      this.CreateTempCopy(s);
    }

    public void LoadModel(FragmentBase fragment)
    {
      // A null fragment closes the document and hides the view.
      if (fragment == null)
      {
        this.CloseDocument();
        this.Hide();
      }
      TFlex.Control control = base.GetViewControl() as TFlex.Control;
      TFlex.Model.Document model_toDocument = base.GetDocument() as TFlex.Model.Document;
      // With a fragment but no open document, the default model is opened and the view set up much
      // as in InitializeView, without the two option variables, before the fragment is applied.
      if (fragment != null && model_toDocument == null)
      {
        this.OpenDocument(ModelViewer.DefaultProfileName, (string) null, false, false);
        TFlex.Model.Document document = base.GetDocument() as TFlex.Model.Document;
        model_toDocument = document;
        if (document == null)
          return;
        control = base.GetViewControl() as TFlex.Control;
        if (control != null)
        {
          bool enabled = model_toDocument.Diagnostics.Enable(false);
          control.ViewType = true;
          control.Cursor = System.Windows.Forms.Cursors.Hand;
          control.HideConstructions = false;
          control.Document.Regenerate(new TFlex.Model.RegenerateOptions()
          {
            Full = true
          });
          control.Document.EndChanges();
          control.ViewStyle = TFlex.Control.ViewStyleMode.FrameWithConcealedLinesSurface;
          this.HighlightSelected();
          model_toDocument.Diagnostics.Enable(enabled);
        }
      }
      if (model_toDocument != null)
      {
        model_toDocument.Diagnostics.Enable(false);
        model_toDocument.BeginChanges(Localization2.ResourceStrings.LookupString4374());
        // Construction visibility is written inside this change block, together with a second
        // variable forced to 0.
        double visibility = this.hideConstructions ? 0.0 : 1.0;
        base.SetVariableValue(Localization2.ResourceStrings.CachedText028(), visibility);
        base.SetVariableValue(Localization2.ResourceStrings.LookupString4375(), 0.0);
        fragment.ApplyToDocument(model_toDocument);
        this.HideHelperObject();
        string objectName = Localization2.ResourceStrings.CachedText004();
        // An empty display name, or one equal to a reserved resource text, makes that reserved
        // text the selected profile, and objectName keeps its initial resource value.
        if (!string.IsNullOrEmpty(fragment.GetDisplayName()) && fragment.GetDisplayName() != global::Localization.ResourceStrings2.Message047())
        {
          // Object name from the display name by the same replacement used in ResetColors and
          // HighlightSelected.
          objectName = fragment.GetDisplayName().Replace(Localization2.ResourceStrings.dk(), Localization2.ResourceStrings.LookupString4376());
          this.selectedProfile = fragment.GetDisplayName();
        }
        else
          this.selectedProfile = global::Localization.ResourceStrings2.Message047();
        model_toDocument.Regenerate(new TFlex.Model.RegenerateOptions()
        {
          Full = true
        });
        model_toDocument.ApplyChanges();
        model_toDocument.EndChanges();
        this.ExpandZoomRectangle(0.0);
        this.RefreshView();
        // If the named object exists it alone gets SelectedColor; otherwise every profile object
        // gets DefaultColor.
        TFlex.Model.Model3D.Object3D object3D = model_toDocument.GetObjectByName(objectName) as TFlex.Model.Model3D.Object3D;
        if (object3D != null)
          this.HighlightObject((object) object3D);
        else
          this.ResetColors();
        this.currentFragment = fragment;
      }
      if (fragment != null && !this.Visible)
        this.Show();
      if (base.GetDocument() == null)
        return;
      // Passes this class's IsDesignerProcess result, the profile sheet found in the model or
      // null, not the base designer check used in OnViewLoad.
      fragment.UpdateSourceItem(this.IsDesignerProcess());
    }

    /// <summary>
    /// Moves one named object to level -1, inside a change block opened here only if none is
    /// already open.
    /// </summary>
    private void HideHelperObject()
    {
      TFlex.Model.Document document = base.GetDocument() as TFlex.Model.Document;
      if (document == null)
        return;
      // flag records whether a change block was already open; only a block opened here is closed
      // here, so a call from inside LoadModel's block leaves that block open.
      bool flag = true;
      if (!document.IsChanging())
      {
        document.BeginChanges(Localization2.ResourceStrings.LookupString4377());
        flag = false;
      }
      TFlex.Model.Model3D.Object3D object3D = document.GetObjectByName(Localization2.ResourceStrings.LookupString4378()) as TFlex.Model.Model3D.Object3D;
      if (object3D != null)
        object3D.Level = new TFlex.Model.Parameter(-1);
      if (!flag)
        document.EndChanges();
      (base.GetViewControl() as TFlex.Control).Refresh();
    }

    private void HighlightObject(object target)
    {
      if (!(target is TFlex.Model.Model3D.Object3D))
        return;
      TFlex.Model.Document document = base.GetDocument() as TFlex.Model.Document;
      // An object that is already selected is left unchanged.
      if (document == null || document.Selection.IsSelected(target as TFlex.Model.Model3D.Object3D))
        return;
      bool flag = true;
      if (!document.IsChanging())
      {
        document.BeginChanges(Localization2.ResourceStrings.LookupString4377());
        flag = false;
      }
      // Resetting first leaves only the target with SelectedColor; ResetColors sees the block
      // opened above, so it neither opens nor closes one of its own.
      this.ResetColors();
      (target as TFlex.Model.Model3D.Object3D).Color = new TFlex.Model.Parameter(SelectedColor);
      (target as TFlex.Model.ModelObject).Regenerate(true);
      document.Selection.DeselectAll();
      if (!flag)
        document.EndChanges();
      (base.GetViewControl() as TFlex.Control).Refresh();
    }

    private void ResetColors()
    {
      TFlex.Model.Document document = base.GetDocument() as TFlex.Model.Document;
      if (document == null)
        return;
      document.Selection.DeselectAll();
      bool flag = true;
      if (!document.IsChanging())
      {
        document.BeginChanges(Localization2.ResourceStrings.LookupString4377());
        flag = false;
      }
      foreach (string str in this.profileNames)
      {
        // Each profile name becomes an object name by one resource string replacement; names with
        // no object in the model are skipped.
        string objectName = str.Replace(Localization2.ResourceStrings.dk(), Localization2.ResourceStrings.LookupString4376());
        TFlex.Model.Model3D.Object3D object3D = document.GetObjectByName(objectName) as TFlex.Model.Model3D.Object3D;
        if (object3D != null)
        {
          object3D.Color = new TFlex.Model.Parameter(DefaultColor);
          object3D.Regenerate(true);
        }
      }
      if (!flag)
        document.EndChanges();
      (base.GetViewControl() as TFlex.Control).Refresh();
    }

    private void HighlightSelected()
    {
      TFlex.Model.Document document = base.GetDocument() as TFlex.Model.Document;
      if (document == null)
        return;
      // Finds the object for selectedProfile by the same name replacement; if none exists, colors
      // stay as they are.
      TFlex.Model.Model3D.Object3D object3D = document.GetObjectByName(this.selectedProfile.Replace(Localization2.ResourceStrings.dk(), Localization2.ResourceStrings.LookupString4376())) as TFlex.Model.Model3D.Object3D;
      if (object3D == null)
        return;
      this.HighlightObject((object) object3D);
    }

    private void ApplyVisibility()
    {
      TFlex.Model.Document document = base.GetDocument() as TFlex.Model.Document;
      if (document == null)
        return;
      // Unlike the color methods, this always opens its own change block, then applies, closes,
      // refreshes and updates the view.
      document.BeginChanges(Localization2.ResourceStrings.LookupString4374());
      double visibility = this.hideConstructions ? 0.0 : 1.0;
      base.SetVariableValue(Localization2.ResourceStrings.CachedText028(), visibility);
      document.ApplyChanges();
      document.EndChanges();
      this.RefreshView();
      this.UpdateView();
    }

    public DocumentEventArgs ResolveKind()
    {
      // A name not in the list, as well as the default profile name, yields Beam.
      DocumentEventArgs kind = DocumentEventArgs.Beam;
      if (this.selectedProfile == Localization2.ResourceStrings.aAv())
        kind = DocumentEventArgs.BeamSupportTrapezoidal;
      else if (this.selectedProfile == Localization2.ResourceStrings.aAW())
        kind = DocumentEventArgs.BeamArchedRound;
      else if (this.selectedProfile == Localization2.ResourceStrings.aAw())
        kind = DocumentEventArgs.BeamSupportArchedOutside;
      else if (this.selectedProfile == Localization2.ResourceStrings.aAX())
        kind = DocumentEventArgs.BeamTrapezoidEndToptapered;
      else if (this.selectedProfile == Localization2.ResourceStrings.ZA())
        kind = DocumentEventArgs.Beam;
      else if (this.selectedProfile == Localization2.ResourceStrings.aAx())
        kind = DocumentEventArgs.BeamEnd;
      else if (this.selectedProfile == Localization2.ResourceStrings.aAY())
        kind = DocumentEventArgs.BeamArchedWide;
      else if (this.selectedProfile == Localization2.ResourceStrings.aAy())
        kind = DocumentEventArgs.BeamArched;
      else if (this.selectedProfile == Localization2.ResourceStrings.aAZ())
        kind = DocumentEventArgs.BeamRectangle;
      else if (this.selectedProfile == Localization2.ResourceStrings.aAz())
        kind = DocumentEventArgs.BeamTrapezoidalInverted;
      return kind;
    }

    /// <summary>
    /// Finds the first Profile whose DisplayName equals one resource string, wraps it in a
    /// ProfileSheet and sizes it with the shared CurveSampler instance; returns null if no profile
    /// matches.
    /// </summary>
    public ContourSegment IsDesignerProcess()
    {
      string profileName = Localization2.ResourceStrings.aGQ();
      ContourSegment segment = (ContourSegment) null;
      foreach (TFlex.Model.ModelObject modelObject in (base.GetDocument() as TFlex.Model.Document).GetObjects())
      {
        if (modelObject is TFlex.Model.Model3D.Profile)
        {
          TFlex.Model.Model3D.Profile profile = modelObject as TFlex.Model.Model3D.Profile;
          if (profile.DisplayName == profileName)
          {
            segment = (ContourSegment) new ProfileSheet(profile);
            segment.UpdateSize(GeometryTools.CurveSampler.GetInstance());
            break;
          }
        }
      }
      return segment;
    }
  }
}
