using System.Linq;
using BeamDistribution;
using TFlex.Dialogs;

namespace m
{
    /// <summary>The fix points the beam's profile offers, as a choice.</summary>
    internal class FixPointCollection
    {
        private readonly SelectControl select = new SelectControl();

        public FixPointCollection(FixPointMode[] modes)
        {
            SetModes(modes);
        }

        public BaseControl GetControl() => select;

        /// <summary>Offers these fix points, keeping the chosen one when it is still offered, else the first.</summary>
        public void SetModes(FixPointMode[] modes)
        {
            object chosen = select.SelectedItem?.Tag;
            select.Items.Clear();
            foreach (FixPointMode mode in modes ?? new FixPointMode[0])
                select.Items.Add(new SelectControlItem { Text = mode.ToString(), Tag = mode });
            select.SelectedItem = select.Items.FirstOrDefault(item => item.Tag.Equals(chosen)) ?? select.Items.FirstOrDefault();
        }
    }
}
