using System;
using System.Linq;
using TFlex.Dialogs;

namespace j
{
    /// <summary>
    /// The fill command's element editor: the rods' profile, chosen from
    /// the profile catalogue, and their material; and a button that lets the user pick an operation in the model to take
    /// them from. AddSourceChanged(handler) follows a change of the element, AddPickClicked(handler) the button; GetControl() is its control,
    /// GetModel() the element shown, ShowModel(model, profile) shows another element with that profile.
    /// </summary>
    public class ModelEditor
    {
        private readonly Profiles.IRecordRepository catalogue;
        private readonly GridControl grid = new GridControl();
        private readonly SelectControl profiles = new SelectControl();
        private readonly ButtonControl pick = new ButtonControl();
        private D.CommitArgs model;
        private EventHandler<K.SourceArgs> sourceChanged;
        private EventHandler activated;
        private bool isUpdatingUi;

        public ModelEditor(Bootstrap.IResolver commandContext, D.CommitArgs model)
        {
            catalogue = commandContext.Resolve<Profiles.IRecordRepository>();
            this.model = model;
            foreach (var profile in catalogue.Find())
                profiles.Items.Add(new SelectControlItem(profile.Guid.ToString(), profile.Description?.ToString()) { Tag = profile });
            grid.SetDimensions(2, 1);
            grid.SetControl(0, 0, profiles);
            grid.SetControl(1, 0, pick);
            Show();
            profiles.SelectedItemChanged += (sender, args) =>
            {
                if (!isUpdatingUi && profiles.SelectedItem?.Tag is Status.SteelSection profile)
                {
                    this.model.SetProfile(profile);
                    sourceChanged?.Invoke(this, new K.SourceArgs(this.model));
                }
            };
            pick.Clicked += (sender, args) => activated?.Invoke(this, EventArgs.Empty);
        }

        public void AddSourceChanged(EventHandler<K.SourceArgs> handler) => sourceChanged += handler;

        public void AddPickClicked(EventHandler handler) => activated += handler;

        public BaseControl GetControl() => grid;

        public D.CommitArgs GetModel() => model;

        /// <summary>Shows the element (an operation's, picked in the model) with that profile.</summary>
        public void ShowModel(D.CommitArgs newModel, Status.SteelSection profile)
        {
            model = new D.CommitArgs(profile, newModel.Material);
            Show();
            sourceChanged?.Invoke(this, new K.SourceArgs(model));
        }

        private void Show()
        {
            isUpdatingUi = true;
            var items = profiles.Items.ToList();
            profiles.SelectedIndex = items.FindIndex(item => ReferenceEquals(item.Tag, model?.Profile) || (item.Tag as Status.SteelSection)?.Guid == model?.Profile?.Guid);
            isUpdatingUi = false;
        }
    }
}
