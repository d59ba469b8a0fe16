using System;
using TFlex.Dialogs;

namespace L
{
    /// <summary>
    /// A step page's stringer-profile cell: a button showing the stringer's
    /// profile and material under its caption. Clicking it (AddClickedHandler(EventHandler)) starts taking the profile from a beam
    /// picked in the model; AddProfileChosenHandler(EventHandler&lt;ParameterEditArgs&gt;) subscribes to a profile chosen for it (nothing
    /// raises it).
    /// </summary>
    public class ParameterEditor : App.Controls.WrappedControlBase, a.IControlItem
    {
        private readonly ButtonControl button;

        private EventHandler<ParameterEditArgs> chosen;

        private EventHandler clicked;

        public ParameterEditor(global::Stairs.Catalog.Dimension profile, string caption, string material, c.ServiceLocator services, object tag)
        {
            button = new ButtonControl(caption) { Tag = tag };
            ShowProfile(profile, material);
            button.Clicked += (sender, e) => clicked?.Invoke(this, EventArgs.Empty);
        }

        public override BaseControl GetControl() => button;

        public void AddProfileChosenHandler(EventHandler<ParameterEditArgs> handler) => chosen += handler;

        public void AddClickedHandler(EventHandler handler) => clicked += handler;

        /// <summary>The cell's button.</summary>
        public ButtonControl GetButton() => button;

        /// <summary>Shows a stringer's profile and material.</summary>
        public void ShowProfile(global::Stairs.Catalog.Dimension profile, string material) => button.Text = (profile?.Profile?.Description?.Name ?? string.Empty) + " " + material;

        protected override void OnEnabledChanged() => button.IsEnabled = IsEnabled();

        protected override void OnVisibilityChanged() => button.IsVisible = IsVisible();
    }
}
