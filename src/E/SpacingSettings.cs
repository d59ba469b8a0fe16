using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace E
{
    /// <summary>
    /// Base of the settings of one spacing mode: a changed value raises PropertyChanged.
    /// </summary>
    public abstract class SpacingSettings : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
