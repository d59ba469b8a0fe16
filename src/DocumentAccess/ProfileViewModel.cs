/*
 * Wraps a section description as a WPF dependency object so its abbreviation, name and standard
 * can be bound in the UI. Each change to one of these properties runs a callback that writes the
 * new value back into the wrapped description. Abbreviation changes also set a validity flag and
 * raise handlers registered through AddChanged. All callbacks go through OnValueChanged, which
 * casts the sender to this type before acting.
 */
using ProfileDescription = Status.SectionDescription;
using System;
using System.Reflection;
using System.Windows;

namespace DocumentAccess
{
    /// <summary>
    /// Описание пользовательского профиля
    /// </summary>
    public class ProfileViewModel : DependencyObject
    {
        #region DependancyProperties

        /// <summary>
        /// The default is string.Empty and the change callback fires only when the effective value
        /// changes, so an empty abbreviation set in the constructor runs no callback and
        /// IsAbbreviationValid keeps its default of true.
        /// </summary>
        public static readonly DependencyProperty AbbreviationProperty =
            DependencyProperty.Register("Abbreviation", typeof(string), typeof(ProfileViewModel), new PropertyMetadata(string.Empty, OnAbbreviationPropertyChanged));

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(ProfileViewModel), new PropertyMetadata(string.Empty, OnNamePropertyChanged));

        public static readonly DependencyProperty StandardProperty =
            DependencyProperty.Register("Standard", typeof(string), typeof(ProfileViewModel), new PropertyMetadata(string.Empty, OnStandardPropertyChanged));

        /// <summary>
        /// Starts as true and is set only by the abbreviation callback: false for null, empty or
        /// whitespace input, true otherwise.
        /// </summary>
        public static readonly DependencyProperty IsAbbreviationValidProperty =
            DependencyProperty.Register("IsAbbreviationValid", typeof(bool), typeof(ProfileViewModel), new PropertyMetadata(true));

        #endregion DependancyProperties

        //поле для связи классов обертки и обернутого
        readonly ProfileDescription _description;
        //событие обновления аббревиатуры для проверки её уникальности
        EventHandler _abbreviationValidationRequired;

        /// <summary>
        /// Assigning the properties here triggers the change callbacks, which write the same values
        /// back into the description. No handler can be subscribed yet, so construction raises no
        /// validation events to outside code.
        /// </summary>
        public ProfileViewModel(ProfileDescription customProfileDescription)
        {
            _description     = customProfileDescription;
            this.Abbreviation = customProfileDescription.Abbreviation;
            this.Name         = customProfileDescription.Name;
            this.Standard     = customProfileDescription.Standard;
        }

        #region NotifyProperties

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Abbreviation
        {
            // GetValue is converted with ToString, so a null value stored in the property makes
            // this getter throw instead of returning null.
            get { return GetValue(AbbreviationProperty).ToString(); }
            set { SetValue(AbbreviationProperty, value); }
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Name
        {
            get { return GetValue(NameProperty).ToString(); }
            set { SetValue(NameProperty, value); }
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string Standard
        {
            get { return GetValue(StandardProperty).ToString(); }
            set { SetValue(StandardProperty, value); }
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public bool IsAbbreviationValid
        {
            get { return (bool)GetValue(IsAbbreviationValidProperty); }
            set { SetValue(IsAbbreviationValidProperty, value); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handlers added here are called after every abbreviation change, whether or not the new
        /// abbreviation is valid.
        /// </summary>
        public void AddChanged(EventHandler handler)
        {
            _abbreviationValidationRequired += handler;
        }

        public void RemoveChanged(EventHandler handler)
        {
            _abbreviationValidationRequired -= handler;
        }

        #endregion Events

        #region StaticEvents

        private static void OnAbbreviationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OnValueChanged(d, (customProfileDescription) =>
            {
                string abbreviation = e.NewValue as string;
                // A blank abbreviation is not copied to the description, so the description keeps
                // its last non-blank abbreviation while the flag reports invalid input.
                if (!string.IsNullOrWhiteSpace(abbreviation))
                {
                    customProfileDescription._description.Abbreviation = abbreviation;
                    customProfileDescription.IsAbbreviationValid = true;
                }
                else
                {
                    customProfileDescription.IsAbbreviationValid = false;
                }

                // The event is raised after the flag is updated, so handlers can read
                // IsAbbreviationValid in its new state.
                customProfileDescription._abbreviationValidationRequired?.Invoke(customProfileDescription, EventArgs.Empty);
            });
        }

        private static void OnNamePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OnValueChanged(d, (customProfileDescription) =>
            {
                // Unlike the abbreviation, the name is written back with no check, so null or
                // empty text reaches the description as it is.
                customProfileDescription._description.Name = e.NewValue as string;
            });
        }

        private static void OnStandardPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OnValueChanged(d, (customProfileDescription) =>
            {
                customProfileDescription._description.Standard = e.NewValue as string;
            });
        }

        /// <summary>
        /// Callbacks are static, so this casts the sender back to the view model; the assert flags
        /// a wrong sender in debug builds, and the null check skips the action in release builds.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, Action<ProfileViewModel> newValueActions)
        {
            ProfileViewModel customProfileDescription = d as ProfileViewModel;
            System.Diagnostics.Debug.Assert(customProfileDescription != null);

            if (customProfileDescription != null)
            {
                newValueActions(customProfileDescription);
            }
        }

        #endregion StaticEvents


    }
}
