/*
 * Shows a properties window with a two-item mode selector and keeps the bool Mirrored on the
 * MirroredSettings model in step with it. Picking an item writes its id (1 or 0) to Mirrored and
 * raises ObjectsChanged. ApplySelectedMode pushes the model value back into the selector.
 */
using IconLoader = c.IconProvider;
using WELBETOR.RalreRio.Plugins.Beams.Trim.Ui.Controls.ModeSelector;
using Localization;
using System;
using System.Collections.Generic;
using TFlex.Dialogs;

namespace FaceDecoration
{
  internal class ExtendModeDialog : ModelPropertiesWindow<MirroredSettings>
  {
    /// <summary>
    /// Item ids 1 and 0 are the Int32 forms of true and false, so the id is the value that
    /// round-trips with Mirrored.
    /// </summary>
    private readonly List<ModeItem> list = new List<ModeItem>()
    {
      new ModeItem(1, IconLoader.GetPath(IconIds.Mode()), StringPool.LookupString18()),
      new ModeItem(0, IconLoader.GetPath(IconIds.Mode()), StringPool.LookupString18())
    };
    private ModeSelectorControl modeSelectorControl;

    public ExtendModeDialog(MirroredSettings state)
      : base(TrimResources.GetHintText(), state)
    {
    }

    public event EventHandler ObjectsChanged;

    /// <summary>
    /// Needs the page to be built first, since modeSelectorControl is set only in
    /// CreateTrimOptionPage. For example, true selects the item with id 1 and false selects id 0.
    /// </summary>
    public void ApplySelectedMode() => this.modeSelectorControl.viewModel.SetSelected(Convert.ToInt32(this.model.Mirrored));

    protected override IEnumerable<BaseControl> CreateControls()
    {
      yield return this.CreateTrimOptionPage();
    }

    private NativeControl CreateTrimOptionPage()
    {
      this.modeSelectorControl = new ModeSelectorControl();
      this.modeSelectorControl.viewModel.SelectionChanged += new EventHandler(this.OnPageModeChanged);
      this.modeSelectorControl.viewModel.SetItems(this.list);
      return new NativeControl()
      {
        Window = new WPFWindow((System.Windows.FrameworkElement) this.modeSelectorControl)
      };
    }

    private void OnPageModeChanged(object sender, EventArgs e)
    {
      this.model.Mirrored = Convert.ToBoolean(this.modeSelectorControl.viewModel.Selected);
      // The delegate is copied first, so a handler removed after the null check is not invoked
      // through a null field.
      EventHandler objectsChanged = this.ObjectsChanged;
      if (objectsChanged == null)
        return;
      objectsChanged((object) this, EventArgs.Empty);
    }
  }
}
