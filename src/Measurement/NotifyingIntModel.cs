/*
 * Holds a nullable integer and raises PropertyChanged when it changes, so bound UI can refresh.
 */
using Resources;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Measurement
{
    public class NotifyingIntModel : INotifyPropertyChanged
    {
        private int? _count;
        public int? NumericValue
        {
            get
            {
                return _count;
            }
            set
            {
                // Nullable comparison: null to null counts as unchanged, while null to 0 counts as
                // a change. Setting the same value raises nothing.
                if (_count != value)
                {
                    _count = value;
                    // Passes the property name from the resource table explicitly, so the
                    // CallerMemberName default is not used here.
                    OnPropertyChanged(global::Resources.BeamPanels.StringTable.ResourceString004());
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
