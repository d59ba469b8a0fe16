/*
 * Backs the profile-kind picker. It builds the combo box items from the ProfileKind values, wraps
 * the profile's description in a child view model, and relays that child's changes as its own
 * event. When RaiseProfileTypeChanged is called with the chosen kind, it first makes the
 * description visible and then notifies handlers of the kind-changed event. Both events are
 * private, so handlers attach and detach only through the Add and Remove methods.
 */
using CustomProfile = Status.SteelSection;
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using a;
using DocumentAccess.Resources;
using DocumentAccess;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ProfileViewModels
{
    public class ProfileSelectionViewModel : DependencyObject
    {
        private readonly CustomProfile customProfile;
        public static readonly DependencyProperty DescriptionIsVisibleProperty =
            DependencyProperty.Register(ResourceStrings.GetString33(), typeof(bool), typeof(ProfileSelectionViewModel));
        [System.Reflection.Obfuscation(Exclude = true)]
        public bool DescriptionIsVisible
        {
            // Starts false and is switched on within this class only by RaiseProfileTypeChanged,
            // never back off.
            get => GetValue(DescriptionIsVisibleProperty) as bool? ?? false;
            set => SetValue(DescriptionIsVisibleProperty, value);
        }


        public static readonly DependencyProperty ComboBoxItemsProperty = DependencyProperty.Register(
            ResourceStrings.GetString34(), typeof(IEnumerable<ComboBoxItem>), typeof(ProfileSelectionViewModel));
        public IEnumerable<ComboBoxItem> ComboBoxItems
        {
            // An unset value reads as an empty sequence instead of null, so enumeration sees no
            // items.
            get => GetValue(ComboBoxItemsProperty) as IEnumerable<ComboBoxItem> ?? Array.Empty<ComboBoxItem>();
            private set => SetValue(ComboBoxItemsProperty, value);
        }

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(ResourceStrings.GetString35(), typeof(ProfileViewModel), typeof(ProfileSelectionViewModel));
        public ProfileViewModel Description
        {
            get => GetValue(DescriptionProperty) as ProfileViewModel;
            private set => SetValue(DescriptionProperty, value);
        }
        /// <summary>
        /// Over a custom profile (called by the create-profile view model): its
        /// description is shown and edited in the description view model, whose changes are passed on; the kinds to
        /// choose from are the named shapes, each item tagged with its kind.
        /// </summary>
        public ProfileSelectionViewModel(CustomProfile customProfile)
        {
            this.customProfile = customProfile;
            Description = new ProfileViewModel(customProfile.Description);
            Description.AddChanged(OnDescriptionChanged);
            var items = new List<ComboBoxItem>();
            // None is never offered. Ngrb is added only while no item already carries that kind,
            // so it appears at most once even if Enum.GetValues yields its value more than once.
            // The cast of each Tag holds because every item here is tagged with a ProfileKind.
            foreach (ProfileKind kind in Enum.GetValues(typeof(ProfileKind)))
                if (kind != ProfileKind.None && (kind != ProfileKind.Ngrb || items.TrueForAll(item => (ProfileKind)item.Tag != kind)))
                    items.Add(new ComboBoxItem { Content = kind.ToString(), Tag = kind });
            ComboBoxItems = items;
        }

        private event EventHandler descriptionChanged;
        public delegate void ProfileTypeChangedHandler(object sender, ProfileTypeChangedEventArgs e);
        private event ProfileTypeChangedHandler profileTypeChanged;
        /// <summary>
        /// Re-raises with this view model as sender and empty arguments, so handlers never see the
        /// child view model or its original arguments.
        /// </summary>
        private void OnDescriptionChanged(object sender, EventArgs e) => this.descriptionChanged?.Invoke((object) this, EventArgs.Empty);

        public void AddDescriptionChanged(EventHandler handler) => this.descriptionChanged += handler;

        public void RemoveDescriptionChanged(EventHandler handler) => this.descriptionChanged -= handler;

        public void AddProfileTypeChanged(ProfileTypeChangedHandler handler) => this.profileTypeChanged += handler;

        public void RemoveProfileTypeChanged(ProfileTypeChangedHandler handler) => this.profileTypeChanged -= handler;

        /// <summary>
        /// Called by the parameters control when a combo box item is selected. Visibility is set
        /// before the event is raised, so handlers already see the description shown.
        /// </summary>
        internal void RaiseProfileTypeChanged(ProfileKind profileType)
        {
            this.DescriptionIsVisible = true;
            this.profileTypeChanged?.Invoke((object)this, new ProfileTypeChangedEventArgs(profileType));
        }
    }
    public class ProfileTypeChangedEventArgs : EventArgs
    {
        private readonly ProfileKind profileType;

        public ProfileTypeChangedEventArgs(ProfileKind profileType) => this.profileType = profileType;
        public ProfileKind ProfileType => this.profileType;
    }
}
