/*
 * Builds a window holding three stacked sections (a settings dialog, the posts mode panel and a
 * parameter editor), all fed from parts of a FragmentBuilder's settings, and re-raises their
 * events as its own. Settings Changed, mode panel Changed and editor Applied all become Changed,
 * settings ControlChanged becomes Applied, and editor Changed becomes Refreshed. SetData hands new
 * parts to the existing sections instead of rebuilding them, while RefreshAll and ResetAll pass
 * one call on to each section in turn.
 */
using App.Text.Railings;
using Localization;
using System;
using TFlex.Dialogs;
using StringTable = App.Text.Railings.StringTable;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
    using App.Fragments;
  public class PostsWindowController
  {
    /// <summary>Its values as the railing page reads and sets them (their Get/Set methods).</summary>
    public FragmentBuilder Data { get => GetData(); set => SetData(value); }
    /// <summary>
    /// The three-row grid placed in the window; replacing it through the setter does not change the
    /// window's controls.
    /// </summary>
    public GridControl Layout { get => GetLayout(); set => SetLayout(value); }

    private TFlex.Dialogs.ControlsWindowForm window;
    private GridControl layout;
    private PostsSettingsDialog settingsDialog;
    private PostsModePanel modePanel;
    private Railings.ParameterEditor parameterEditor;
    private FragmentBuilder data;
    /// <summary>
    /// Passed only to the settings dialog at construction.
    /// </summary>
    private readonly c.ApplicationContext services;

    public event EventHandler Changed;

    public event EventHandler Refreshed;

    public event EventHandler Applied;

    public PostsWindowController(FragmentBuilder data, c.ApplicationContext services)
    {
      this.data = data;
      this.services = services;
      this.Initialize();
    }

    public TFlex.Dialogs.ControlsWindowForm GetWindow() => this.window;

    public void SetWindow(TFlex.Dialogs.ControlsWindowForm value) => this.window = value;

    public FragmentBuilder GetData() => this.data;

    public void SetData(FragmentBuilder value)
    {
      this.data = value;
      // The sections keep their controls and only their models change. The mode panel gets its
      // model before its context, and SetContext only redraws its preview, so its controls show
      // the new model only after RefreshAll.
      this.settingsDialog.Model = this.data.GetSettings().k();
      this.modePanel.SetModel(this.data.GetSettings().F().b());
      this.modePanel.SetContext(this.data.GetSettings().F().c());
      this.parameterEditor.SetOptions(this.data.GetSettings().F().B());
      this.parameterEditor.SetDocument(this.data.GetSettings().F().A());
    }

    public GridControl GetLayout() => this.layout;

    public void SetLayout(GridControl value) => this.layout = value;

    public void AddChanged(EventHandler handler) => this.Changed += handler;

    public void RemoveChanged(EventHandler handler) => this.Changed -= handler;

    public void AddRefreshed(EventHandler handler) => this.Refreshed += handler;

    public void RemoveRefreshed(EventHandler handler) => this.Refreshed -= handler;

    public void AddApplied(EventHandler handler) => this.Applied += handler;

    public void RemoveApplied(EventHandler handler) => this.Applied -= handler;

    /// <summary>
    /// addControl 添加控件 内 以及 事件绑定
    /// </summary>
    private void Initialize()
    {
      this.window = new TFlex.Dialogs.ControlsWindowForm();
      this.window.Caption = Resources2.eD();
      this.layout = new GridControl(StringTable.GetString324(), 3, 1);
      // Each section is created and subscribed before being placed in rows 0 to 2 of the layout,
      // top to bottom.
      this.settingsDialog = new PostsSettingsDialog(this.data.GetSettings().k(), this.services);
      this.settingsDialog.Changed += new System.EventHandler(this.OnSettingsChanged);
      this.settingsDialog.ControlChanged += new System.EventHandler(this.OnSettingsApplied);
      this.modePanel = new PostsModePanel(this.data.GetSettings().F().b(), this.data.GetSettings().F().c());
      this.modePanel.AddChanged(new System.EventHandler(this.OnModeChanged));
      this.parameterEditor = new Railings.ParameterEditor(this.data.GetSettings().F().A(), this.data.GetSettings().F().B());
      this.parameterEditor.AddChanged(new System.EventHandler(this.OnParametersRefreshed));
      this.parameterEditor.AddApplied(new System.EventHandler(this.OnParametersApplied));

      this.layout.SetControl(0, 0, (TFlex.Dialogs.BaseControl) this.settingsDialog.RootGrid);
      this.layout.SetControl(1, 0, (TFlex.Dialogs.BaseControl) this.modePanel.GetRootGrid());
      this.layout.SetControl(2, 0, (TFlex.Dialogs.BaseControl) this.parameterEditor.GetContentGrid());
      this.window.Controls.Add((TFlex.Dialogs.BaseControl) this.layout);
    }

    public void SetPanelsEnabled(bool enabled)
    {
      // Shows or hides only the mode panel and the parameter editor; the settings section is
      // handled by SetSettingsEnabled.
      this.modePanel.SetIsVisible(enabled);
      this.parameterEditor.SetVisible(enabled);
    }

    public void SetSettingsEnabled(bool enabled) => this.settingsDialog.SetControlsVisible(enabled);

    /// <summary>
    /// Passes the current context again, so the mode panel recomputes its line index and redraws
    /// its preview.
    /// </summary>
    public void ReloadPanel() => this.modePanel.SetContext(this.data.GetSettings().F().c());

    private void OnSettingsApplied(object sender, System.EventArgs e)
    {
      // Copying the event to a local before the null check stops a handler removed between the
      // check and the call from causing a null reference; the other forwarders do the same.
      EventHandler eventHandler = this.Applied;
      if (eventHandler == null)
      {
        return;
      }
      eventHandler(sender, e);
    }

    private void OnModeChanged(object sender, System.EventArgs e)
    {
      EventHandler eventHandler = this.Changed;
      if (eventHandler == null)
      {
        return;
      }
      eventHandler(sender, e);
    }

    private void OnParametersApplied(object sender, System.EventArgs e)
    {
      // The editor's Applied event is forwarded here as Changed, not Applied.
      var eventHandler = this.Changed;
      if (eventHandler == null)
      {
        return;
      }
      eventHandler(sender, e);
    }

    private void OnParametersRefreshed(object sender, System.EventArgs e)
    {
      // The editor's Changed event is forwarded here as Refreshed.
      EventHandler eventHandler = this.Refreshed;
      if (eventHandler == null)
      {
        return;
      }
      eventHandler(sender, e);
    }

    private void OnSettingsChanged(object sender, System.EventArgs e)
    {
      EventHandler eventHandler = this.Changed;
      if (eventHandler == null)
      {
        return;
      }
      eventHandler(sender, e);
    }

    public void RefreshAll()
    {
      // Runs in order: settings first, then the mode panel, then the parameter editor.
      this.settingsDialog.RefreshFromModel();
      this.modePanel.Refresh();
      this.parameterEditor.RefreshView();
    }

    public void ResetAll()
    {
      this.settingsDialog.ReleaseParameterSet();
      // Calls each section's release method in turn; the window and the layout are left as they
      // are.
      this.modePanel.DisposeView();
      this.parameterEditor.ReleasePreview();
    }
  }
}
