using System;
using System.Collections.Generic;
using System.Linq;
using D;
using Status;
using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// The section of a beam: its profile, chosen from the profile catalogue the container gives, and its material.
    /// A choice raises ValuesChanged with the profile and material
    /// chosen, as does setting other values. Its pick button raises AfterRefresh: the section is to be
    /// taken from a beam picked in the model.
    /// </summary>
    public class ElementPanel
    {
        private readonly SelectControl profiles;
        private readonly SelectControl materials;
        private readonly ButtonControl pick;
        private readonly List<SteelSection> catalogue;
        private readonly GridControl grid;
        private bool isUpdating;

        public event EventHandler<K.ElementEventArgs> ValuesChanged;

        public event EventHandler AfterRefresh;

        public ElementPanel(Bootstrap.IResolver context, EditContext section)
        {
            catalogue = context.Resolve<Profiles.IRecordRepository>().Find().ToList();
            profiles = new SelectControl(nameof(profiles), SelectControlMode.ComboBox);
            foreach (SteelSection profile in catalogue)
                profiles.Items.Add(new SelectControlItem(profile.Guid.ToString(), profile.Description?.Name));
            materials = new SelectControl(nameof(materials), SelectControlMode.ComboBox);
            profiles.SelectedItemChanged += OnChanged;
            materials.SelectedItemChanged += OnChanged;
            pick = new ButtonControl(nameof(pick));
            pick.Clicked += (sender, e) => AfterRefresh?.Invoke(this, EventArgs.Empty);
            grid = new GridControl(nameof(ElementPanel), 3, 1);
            grid.SetControl(0, 0, profiles);
            grid.SetControl(1, 0, materials);
            grid.SetControl(2, 0, pick);
            SetValues(section, section?.GetMaterial());
        }

        public BaseControl Build() => grid;

        /// <summary>
        /// Shows the section's profile and the material (a material not listed yet is added); when either changes, it is
        /// reported (ValuesChanged) as a choice is, once.
        /// </summary>
        public void SetValues(EditContext section, string material)
        {
            int profile = profiles.SelectedIndex, chosen = materials.SelectedIndex;
            isUpdating = true;
            profiles.SelectedIndex = catalogue.FindIndex(p => section?.GetProfile() != null && p.Guid == section.GetProfile().Guid);
            if (!string.IsNullOrEmpty(material) && materials.Items.All(i => i.Text != material))
                materials.Items.Add(new SelectControlItem(material, material));
            materials.SelectedIndex = materials.Items.ToList().FindIndex(i => i.Text == material);
            isUpdating = false;
            if (profile != profiles.SelectedIndex || chosen != materials.SelectedIndex)
                OnChanged(this, null);
        }

        private void OnChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isUpdating)
                return;
            SteelSection profile = profiles.SelectedIndex >= 0 ? catalogue[profiles.SelectedIndex] : null;
            ValuesChanged?.Invoke(this, new K.ElementEventArgs(profile, materials.SelectedItem?.Text));
        }
    }
}
