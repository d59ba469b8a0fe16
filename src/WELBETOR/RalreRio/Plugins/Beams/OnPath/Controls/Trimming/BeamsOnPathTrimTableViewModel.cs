/*
 * Builds the per-parameter trim table and relays row picks outward. LoadParameters replaces all
 * rows, creating an individual trim picker for each parameter with a non-empty Alias and
 * subscribing to its view model. Any row's pick is re-raised through TrimChanged with the row's
 * view model as sender.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming
{
    public class BeamsOnPathTrimTableViewModel
    {
        [Obfuscation(Exclude = true)]
        public ObservableCollection<KeyValuePair<string,BeamsOnPathTrimIndividualControl>> Parameters { get; private set; } = 
            new ObservableCollection<KeyValuePair<string, BeamsOnPathTrimIndividualControl>>();
        /// <summary>
        /// Replaces all rows with one per parameter whose Alias is not empty; a null filter or null
        /// parameter list leaves the table empty.
        /// </summary>
        /// <summary>The trim panel's name for LoadParameters.</summary>
        public void LoadFilter(ObjectFilter filter) => LoadParameters(filter);

        public void LoadParameters(ObjectFilter filter)
        {
            Parameters.Clear();
            if (filter != null && filter.Parameters != null)
            {
                foreach (var parameter in filter.Parameters.Where(param => param.Alias.Length > 0))
                {
                    var name = parameter.Name;
                    var control = new BeamsOnPathTrimIndividualControl(16, false);
                    control.viewModel.SetParameter(parameter);
                    // The default is set before subscribing, so this initial value is not
                    // forwarded through TrimChanged; only later picks are.
                    control.viewModel.Selected = parameter.DefaultTrimmingParam;
                    control.viewModel.TrimChanged += TrimIndividualControlViewModel_TrimModeChanged;
                    // Rows are keyed by Name though filtered by Alias, and keys need not be unique
                    // since the collection is a plain list.
                    Parameters.Add(new KeyValuePair<string, BeamsOnPathTrimIndividualControl>(name, control));
                }
            }
        }
        #region Подобие событий
        public event EventHandler<TrimModeEventArgs> TrimChanged;

        private void TrimIndividualControlViewModel_TrimModeChanged(object sender, TrimModeEventArgs e)
        {
            this.TrimChanged?.Invoke(sender, e);
        }
        #endregion
    }
}
