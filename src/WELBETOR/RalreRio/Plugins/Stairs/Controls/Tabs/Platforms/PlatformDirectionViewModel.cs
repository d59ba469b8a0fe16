/*
 * Holds the selected direction of a platform and tells listeners when it changes. The command sets
 * SelectedDirection from its parameter. The setter goes through SetField, which raises
 * PropertyChanged, and only after that is DirectionChanged raised. Both events are raised only
 * when the value really changes.
 */
using L;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using A;

namespace WELBETOR.RalreRio.Plugins.Stairs.Controls.Tabs.Platforms
{
    public class PlatformDirectionViewModel : INotifyPropertyChanged
    {
        [Obfuscation(Exclude = true)]
        public ItemName LeftDirectionTag => leftDirectionTag;

        [Obfuscation(Exclude = true)]
        public ItemName RightDirectionTag => rightDirectionTag;

        public event EventHandler<ItemName> DirectionChanged;

        readonly ItemName leftDirectionTag = ItemName.Left;
        readonly ItemName rightDirectionTag = ItemName.Right;
        ItemName _SelectedDirection;

        [Obfuscation(Exclude = true)]
        public ItemName SelectedDirection
        {
            get => _SelectedDirection;
            set
            {
                // Assigning the current value again raises neither event.
                if (SetField(ref _SelectedDirection, value))
                {
                    DirectionChanged?.Invoke(this, value);
                }
            }
        }

        readonly FavoriteContracts.RelayCommand _ChangeDirectionCommand;

        [Obfuscation(Exclude = true)]
        public FavoriteContracts.RelayCommand ChangeDirectionCommand => _ChangeDirectionCommand;

        public PlatformDirectionViewModel()
        {
            // The command can run only when its parameter is an ItemName, such as the Left and
            // Right tags exposed above.
            _ChangeDirectionCommand = new FavoriteContracts.RelayCommand(ChangeSelectedDirectionTag, (buttonCaption) => buttonCaption is ItemName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equality uses the default comparer for T, so an unchanged enum value causes no
            // update and no notification.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        void ChangeSelectedDirectionTag(object tag)
        {
            // The cast throws InvalidCastException for a parameter that is not an ItemName.
            SelectedDirection = (ItemName)tag;
        }
    }
}
