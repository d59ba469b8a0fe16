/*
 * Base for selection filters: active, visible and pressed flags plus a tooltip, each raising
 * PropertyChanged when set, and a separate StateChanged event that subclasses raise through
 * RaiseChanged. Subclasses decide acceptance, names, type matching, button handling and saved
 * state, and SelectionFilterSet drives them in bulk.
 */
using App.Commands;
using App.Resources;
using System;
using System.ComponentModel;
using TFlex.Command;
using TFlex.Model;

namespace App.Selection
{
    public abstract class SelectionFilter : IObjectState, INotifyPropertyChanged
    {
        private bool isActive = true;
        private bool isVisible = true;
        private bool isPressed = true;
        private string toolTip = StringTable.GetString31();

        public event EventHandler StateChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Overrides the field initializer for isPressed, so each new filter starts active, visible
        /// and not pressed.
        /// </summary>
        protected SelectionFilter()
        {
            isActive = true;
            isVisible = true;
            isPressed = false;
        }

        public abstract bool CanAccept(ModelObject InObject);

        public abstract FilterDescriptor GetDescriptor(ModelObject InObject);

        public abstract void Attach(SelectionCommand IODoc);

        public abstract void HandleButtonClick(SelectionFilterButtonClickEventArgs e, SelectionCommand io);

        public abstract void Detach(SelectionCommand IODoc);

        public abstract bool IsFor(ObjectType InType);

        public abstract bool MatchesName(string Word);

        protected internal abstract ObjectDescriptor CreateState();

        public bool IsActive
        {
            get { return isActive; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged;
            // StateChanged is not raised here.
            set
            {
                isActive = value;
                OnPropertyChanged(StringTable.GetString168());
            }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                OnPropertyChanged(StringTable.GetString169());
            }
        }

        public bool IsPressed
        {
            get { return isPressed; }
            set
            {
                isPressed = value;
                OnPropertyChanged(StringTable.GetString170());
            }
        }

        public string Title => toolTip;

        /// <summary>
        /// Write-only; the value is read back through Title.
        /// </summary>
        public string ToolTip
        {
            set
            {
                toolTip = value;
                OnPropertyChanged(StringTable.GetString171());
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Kept apart from PropertyChanged so that listeners hear only the changes a subclass
        /// chooses to announce, such as a toggle from a button click.
        /// </summary>
        protected void RaiseChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
