/*
 * Edits an existing profile. The base class is constructed from a value taken from the passed-in
 * profile together with the query object, and the profile that the base class then returns from
 * GetProfile supplies the description and dimensions that two child view models wrap. The
 * dimension fields offered follow the kind stored in the passed-in profile's description. The
 * save-button state starts enabled and afterwards tracks whether the description's abbreviation is
 * valid, re-evaluated on every description change.
 */
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using ResourceStrings = DocumentAccess.Resources.ResourceStrings;
using CustomProfile = Status.SteelSection;
using DocumentQuery = Profiles.IRecordRepository;
using WELBETOR.RalreRio.Beams.Profiles.Storage;
using System;
using System.Windows;
using a;
using DocumentAccess.Resources;
using ProfileViewModels;

namespace DocumentAccess
{
    public class ProfileEditViewModel: ProfileDuplicateChecker
    {
        public ProfileEditViewModel(CustomProfile begin, DocumentQuery profile)
            : base(begin.A(), profile)
        {
            Description = new ProfileViewModel(GetProfile().Description);
            Description.AddChanged(OnDescriptionChanged);
            Dimensions = new DimensionsViewModel(GetProfile().Dimensions);
            // The kind is read from the passed-in profile, not from GetProfile, and is cast
            // straight to ProfileKind.
            Dimensions.ApplyProfileType((ProfileKind)begin.Description.Type);
            // Starts enabled without checking the abbreviation; the first description change then
            // sets it from IsAbbreviationValid.
            SaveProfileButtonEnabled = true;
        }
        
        public static readonly DependencyProperty DescriptionProperty =
           DependencyProperty.Register(ResourceStrings.GetString118(), typeof(ProfileViewModel), typeof(ProfileEditViewModel));

        [System.Reflection.Obfuscation(Exclude = true)]
        public ProfileViewModel Description
        {
            get => GetValue(DescriptionProperty) as ProfileViewModel;
            private set => SetValue(DescriptionProperty, value);
        }

        public static readonly DependencyProperty DimensionsProperty =
            DependencyProperty.Register(ResourceStrings.GetString113(), typeof(DimensionsViewModel), typeof(ProfileEditViewModel));

        [System.Reflection.Obfuscation(Exclude =true)]
        public DimensionsViewModel Dimensions
        {
            get => GetValue(DimensionsProperty) as DimensionsViewModel;
            private set => SetValue(DimensionsProperty, value);
        }

        public static readonly DependencyProperty SaveProfileButtonEnabledProperty =
            DependencyProperty.Register(ResourceStrings.GetString119(), typeof(bool), typeof(ProfileEditViewModel));

        [System.Reflection.Obfuscation(Exclude = true)]
        public bool SaveProfileButtonEnabled
        {
            get => (bool)(GetValue(SaveProfileButtonEnabledProperty) is bool enabled && enabled);
            set => SetValue(SaveProfileButtonEnabledProperty, value);
        }


        /// <summary>
        /// Equivalent to assigning IsAbbreviationValid directly: a valid abbreviation enables
        /// saving and an invalid one disables it.
        /// </summary>
        private void OnDescriptionChanged(object sender, EventArgs e)
        {
            if (Description.IsAbbreviationValid)
            {
                SaveProfileButtonEnabled = true;
                return;
            }

            SaveProfileButtonEnabled = false;
        }
    }
}
