/*
 * Bindable holder for a list of material nodes, filled once from the sequence given to the
 * constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace WELBETOR.RalreRio.Core
{
    public class MaterialListModel : INotifyPropertyChanged
    {
        private List<MaterialGraphNode> _materials;

        public event PropertyChangedEventHandler PropertyChanged;

        [Obfuscation(Exclude = true)]
        public IEnumerable<MaterialGraphNode> Materials
        {
            get => _materials;
            // ToList builds a new list on every assignment, so the reference comparison in
            // SetProperty always sees a change and raises PropertyChanged; a null sequence makes
            // ToList throw.
            private set => SetProperty(ref _materials, value.ToList());
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public MaterialListModel(IEnumerable<MaterialGraphNode> equipments)
        {
            Materials = equipments;
        }
    }
}
