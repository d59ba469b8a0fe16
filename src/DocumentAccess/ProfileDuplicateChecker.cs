using CustomProfile = Status.SteelSection;
using DocumentQuery = Profiles.IRecordRepository;
using System;
using System.Windows.Forms;
using ProfileViewModels;

namespace DocumentAccess
{
    /// <summary>
    /// Классс, предназначенный для проверки пользовательского профиля на уникальность имени
    /// </summary>
    public class ProfileDuplicateChecker : System.Windows.DependencyObject
    {
        /// <summary>
        /// профиль, текущий профиль, с которым производится работа
        /// </summary>
        private readonly CustomProfile _customProfile;

        /// <summary>
        /// Репозиторий с пользовательскими профилями
        /// </summary>
        private readonly DocumentQuery _customProfilesRepository;

        /// <summary>
        /// Текущий профиль
        /// </summary>
        public CustomProfile GetProfile()
        {
            return _customProfile;
        }

        public ProfileDuplicateChecker(CustomProfile customProfile, DocumentQuery customProfilesRepository)
        {
            _customProfile = customProfile;
            _customProfilesRepository = customProfilesRepository;
        }

        /// <summary>
        /// Проверка на неуникальность имени
        /// </summary>
        /// <returns>true - есть повторяющиеся имена, false - повторяющихся имен нет</returns>
        public bool HasDuplicate()
        {
            // Returns the first stored profile whose three description fields match; any match
            // counts as a duplicate.
            CustomProfile isAlreadyExisted = _customProfilesRepository.FindFirst(searchCustomProfile => CheckEquality(searchCustomProfile));

            if (isAlreadyExisted != null)
            {
                // Showing the warning is a side effect of the check, and true is returned only
                // after the user closes the box.
                MessageBox.Show(String.Format(DialogResources.ResourceText13, _customProfile.Description.Name + " - " +
                                                                                _customProfile.Description.Abbreviation + " - " +
                                                                                _customProfile.Description.Standard + "."), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Проверка одинаковости аббревиатуры, стандарта и имени пользовательских профилей
        /// </summary>
        /// <param name="searchCustomProfile"></param>
        /// <returns></returns>
        private bool CheckEquality(CustomProfile searchCustomProfile)
        {
            // Comparison ignores case, so "Ug" equals "UG". ToLower uses the current culture, and
            // a null field throws here.
            return _customProfile.Description.Abbreviation.ToLower() == searchCustomProfile.Description.Abbreviation.ToLower() &&
                   _customProfile.Description.Name.ToLower()         == searchCustomProfile.Description.Name.ToLower() &&
                   _customProfile.Description.Standard.ToLower()     == searchCustomProfile.Description.Standard.ToLower();
        }
    }
}
