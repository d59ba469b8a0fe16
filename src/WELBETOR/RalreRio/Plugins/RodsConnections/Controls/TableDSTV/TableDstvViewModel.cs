/*
 * Holds the table's rows and current selection. ReplaceRods clears and refills the collection,
 * then reselects the row whose entity Id matches the earlier selection, or the first row when none
 * matches. Setting Selected raises SelectedChanged only for a non-null value. Neither Selected nor
 * RodConnections calls the PropertyChanged helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using ParameterDialogs;

namespace WELBETOR.RalreRio.Plugins.RodsConnections.Controls.TableDSTV
{
    public class TableDstvViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<RodConnectionItem> _rodConnections;
        private RodConnectionItem _selected;

        [Obfuscation(Exclude = true)]
        public ObservableCollection<RodConnectionItem> RodConnections
        {
            get { return _rodConnections; }
            private set { _rodConnections = value; }
        }

        public TableDstvViewModel()
        {
            RodConnections = new ObservableCollection<RodConnectionItem>();
        }

        public EventHandler<RodConnectionItem> SelectedChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        [Obfuscation(Exclude = true)]
        public RodConnectionItem Selected
        {
            get { return _selected; }
            // Raises SelectedChanged even when the same item is assigned again; assigning null
            // raises nothing.
            set
            {
                _selected = value;

                if (_selected != null)
                {
                    SelectedChanged?.Invoke(this, _selected);
                }
            }
        }

        /// <summary>
        /// Example: earlier selection has Id X and the input is A, B (Id X), C, so idx becomes 1
        /// and B is selected. If nothing matches, idx stays 0 and A is selected. If several match,
        /// the last one wins.
        /// </summary>
        public void ReplaceRods(IEnumerable<RodConnectionItem> profiles)
        {
            RodConnections.Clear();

            var profilesList = profiles.ToList();
            // Empty input leaves the collection empty and Selected unchanged, still pointing at
            // the earlier item.
            if (!profilesList.Any()) { return; }
            var idx = 0;
            for (var i = 0; i < profilesList.Count; i++)
            {
                var item = profilesList[i];
                // Selected holds the earlier item throughout the loop because it is reassigned
                // only afterwards.
                if (Selected != null && item.InnerObject.Id == Selected.InnerObject.Id)
                {
                    idx = i;
                }

                RodConnections.Add(item);
            }

            Selected = profilesList[idx];
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the default equality comparer finds the values
        /// equal; otherwise stores the value and notifies under the caller's name.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T newValue, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return false;
            }

            field = newValue;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
