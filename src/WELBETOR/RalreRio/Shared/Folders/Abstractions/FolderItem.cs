/*
 * Abstract base for items in the folder tree: name, folder, visibility, favorite flag, icon and a
 * Clone method, plus property-change notification. Derived setters call SetField, which raises
 * PropertyChanged only when the value actually changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace WELBETOR.RalreRio.Shared.Folders.Abstractions
{
    [System.Reflection.Obfuscation(Exclude = true)]
    public abstract class FolderItem : INotifyPropertyChanged
    {
        protected FolderItem()
        {
        }

        /// <summary>
        /// Plain auto-property with a default of true; changing it raises no PropertyChanged.
        /// </summary>
        public bool IsExpanded { get; set; } = true;

        public abstract string Name { get; }

        public abstract string Folder { get; }

        public abstract bool Visible { get; set; }

        public abstract bool IsFavorite { get; set; }

        public abstract ImageSource Icon { get; }

        public abstract FolderItem Clone();

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the default equality for T; an equal value returns false and sends no
            // notification.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
