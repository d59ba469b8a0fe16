using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using StringTable = global::Configuration.StringTable;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector
{
    /// <summary>
    /// One entry of the cone-type combo box, pairing a display title with its bore-hole type.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class ComboBoxConeItemViewModel : INotifyPropertyChanged
    {
        private BoreHoleType _type;
        private string _title;

        public ComboBoxConeItemViewModel(string title, BoreHoleType type)
        {
            Title = title;
            Type = type;
        }

        [Obfuscation(Exclude = true)]
        public string Title
        {
            get => _title;
            set => SetField(ref _title, value, StringTable.TableString146());
        }

        [Obfuscation(Exclude = true)]
        public BoreHoleType Type
        {
            get => _type;
            set => SetField(ref _type, value, StringTable.TableString147());
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged only when the default equality comparer sees a change, and
        /// returns whether it did. Callers pass string-table names, which override
        /// CallerMemberName.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }

    /// <summary>
    /// A selectable image for one bore-hole type. ToolTip and Type are fixed after construction;
    /// Image and IsSelected can change.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class ImageWithTooltipViewModel : INotifyPropertyChanged
    {
        #region Property
        [Obfuscation(Exclude = true)]
        private string _toolTip;
        [Obfuscation(Exclude = true)]
        private ImageSource _image;
        private bool _isSelected = false;
        private BoreHoleType _type;
        public string ToolTip
        {
            get => _toolTip;
            private set => SetField(ref _toolTip, value, StringTable.TableString148());
        }
        public ImageSource Image
        {
            get => _image;
            set => SetField(ref _image, value, StringTable.TableString149());
        }
        [Obfuscation(Exclude = true)]
        public bool IsSelected
        {
            get => _isSelected;
            set => SetField(ref _isSelected, value, StringTable.TableString150());
        }
        [Obfuscation(Exclude = true)]
        public BoreHoleType Type
        {
            get => _type;
            private set => SetField(ref _type, value, StringTable.TableString147());
        }
        public ImageWithTooltipViewModel(string toolTip, ImageSource image, BoreHoleType type)
        {
            ToolTip = toolTip;
            Image = image;
            Type = type;
        }
        #endregion
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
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
