using ProfileEntry = Status.SteelSection;
using System;
using System.Linq;
using Text;

namespace Profiles
{
    /// <summary>
    ///     Набор методов расширений для хранилища профилей.
    /// </summary>
    public static class ProfileQueryExtensions
    {
        /// <summary>
        ///     Метод получения профиля из хранилища по его базовым признакам.
        /// </summary>
        /// <param name="repository">Хранилище профилей.</param>
        /// <param name="name">Имя.</param>
        /// <param name="abbreviation">Аббревиатура.</param>
        /// <param name="standard">Стандарт.</param>
        /// <returns>Профиль.</returns>
        public static ProfileEntry FindFirstMatch(this IRecordRepository repository, string name, string abbreviation, string standard)
        {
            if (repository == null)
            {
                throw new ArgumentNullException(StringTable.GetText25());
            }

            return repository.FindFirst(_ => Matches(_, name, abbreviation, standard));
        }

        /// <summary>
        ///     Метод получения профилей из хранилища по их базовым признакам.
        /// </summary>
        /// <param name="repository">Хранилище профилей.</param>
        /// <param name="name">Имя.</param>
        /// <param name="abbreviation">Аббревиатура.</param>
        /// <param name="standard">Стандарт.</param>
        /// <returns>Профили.</returns>
        public static ProfileEntry[] FindAllMatches(this IRecordRepository repository, string name, string abbreviation, string standard)
        {
            if (repository == null)
            {
                throw new ArgumentNullException(StringTable.GetText25());
            }

            return repository.Find(_ => Matches(_, name, abbreviation, standard)).ToArray();
        }

        /// <summary>
        /// An equal abbreviation is always required, together with an equal name or an equal
        /// standard. The first clause adds nothing, since the second one already covers it.
        /// Comparison is ordinal and case-sensitive, and null matches only null.
        /// </summary>
        private static bool Matches(ProfileEntry profile, string name, string abbreviation, string standard)
        {
            var equalName = profile.Description.Name == name;
            var equalAbbreviation = profile.Description.Abbreviation == abbreviation;
            var equalStandard = profile.Description.Standard == standard;

            return equalAbbreviation && equalName && equalStandard ||
                   equalAbbreviation && (equalName || equalStandard);
        }
    }
}
