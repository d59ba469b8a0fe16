/*
 * Backs the two distance-type choices. A click command carrying a DistanceType sets Selected,
 * whose setter raises PropertyChanged and then SelectionChanged for DistanceTypeControl to
 * forward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using App.BeamSpacing;
using Resources;
using DelegateCommand = FavoriteContracts.RelayCommand;

namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl
{
    public class DistanceTypeViewModel : INotifyPropertyChanged
    {
        private DistanceType distanceType;

        public event EventHandler<DistanceType> SelectionChanged;

        public DistanceTypeViewModel()
        {
            // The command is enabled only for a DistanceType parameter; the cast in
            // OnCommandClicked relies on that.
            ClickCommand = new DelegateCommand(OnCommandClicked, commandParameter => commandParameter is DistanceType);
            DistanceTypeMethodBeamsAxesRadioText = UiResources.ResourceText053();
            DistanceTypeMethodBetweenBeamsEdgesRadioText = UiResources.ResourceText054();
        }

        [Obfuscation(Exclude = true)]
        public string DistanceTypeMethodBeamsAxesRadioText { get; private set; }
        [Obfuscation(Exclude = true)]
        public string DistanceTypeMethodBetweenBeamsEdgesRadioText { get; private set; }
        /// <summary>
        /// Starts as BetweenAxesBeamsDistance; the property below starts at the enum's default
        /// value.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public DistanceType DistanceTypeMethodBetweenBeamsAxes { get; set; } = DistanceType.BetweenAxesBeamsDistance;

        [Obfuscation(Exclude = true)]
        public DistanceType DistanceTypeMethodBetweenBeams { get; set; }


        [Obfuscation(Exclude = true)]
        public DistanceType Selected
        {
            get => distanceType;
            // Unlike SetField, this setter has no equality check. Setting the same value again
            // still raises both events, so SpacingPanelBase writes the model and notifies again.
            set
            {
                distanceType = value;
                RaisePropertyChanged(global::Resources.BeamPanels.StringTable.ResourceString003());
                SelectionChanged?.Invoke(this, distanceType);
            }
        }

        [Obfuscation(Exclude = true)]
        public ICommand ClickCommand { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling member's name when no name is passed.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Stores the value and raises PropertyChanged only when it differs by the type's default
        /// equality, and returns whether it changed. For example, setting 5 over 5 returns false
        /// and raises no event.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        private void OnCommandClicked(object commandParameter) =>
            Selected = (DistanceType)commandParameter;
    }
}
