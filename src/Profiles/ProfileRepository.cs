using A;
using Storage;
using ProfileEntry = Status.SteelSection;
using EntryType = Status.StatusCode;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Profiles
{
    /// <summary>
    /// Сервис для управления профилями.
    /// </summary>
    internal class ProfileRepository : StoreWrapper<ProfileEntry>, IRecordRepository
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="context">Сторидж профилей.</param>
        public ProfileRepository(IStore<ProfileEntry> context) : base(context)
        {
        }

        #endregion
        
        #region Методы

        /// <inheritdoc />
        public IEnumerable<ProfileEntry> Find(Func<ProfileEntry, bool> predicate = null)
        {
            if (predicate != null)
            {
                return base.GetStore().GetItems().Where(predicate);
            }

            return base.GetStore().GetItems();
        }

        /// <inheritdoc />
        public ProfileEntry FindFirst(Func<ProfileEntry, bool> predicate)
        {
            return base.GetStore().GetItems().FirstOrDefault(predicate);
        }

        /// <inheritdoc />
        public IEnumerable<ProfileEntry> Search(string abbreviation = null, string name = null, string standard = null, bool? hasStandard = null,
            bool? fromFile = null)
        {
            // Filters run in sequence and are joined by AND; a null argument skips that filter.
            var result = base.GetStore().GetItems();

            result = FilterBySource(result, fromFile);
            result = FilterByStandardPresence(result, hasStandard);
            result = FilterByAbbreviation(result, abbreviation);
            result = FilterByName(result, name);
            result = FilterByStandard(result, standard);

            return result.ToArray();
        }

        /// <inheritdoc />
        public void Add(ProfileEntry entry)
        {
            base.GetStore().Add(entry);
        }

        /// <inheritdoc />
        public int GetCount()
        {
            // Returns the highest Id plus one, not a count: Ids 0, 3 and 7 give 8. Max throws on
            // an empty store.
            return base.GetStore().GetItems().Max(_ => _.Id) + 1;
        }

        /// <inheritdoc cref="IRecordRepository" />
        public string Describe(EntryType type)
        {
            // For EntryType.FromFile the second half of the condition is always true, so this just
            // returns the first file path of the given type, or an empty string.
            return base.GetStore().GetItems().Where(_ => _.Description.Type == type && (_.Description.Type != EntryType.FromFile || _.Description.Type != default(EntryType)))
                       .Select(_ => _.FilePath).FirstOrDefault() ?? string.Empty;
        }

        /// <inheritdoc />
        public void Remove(ProfileEntry entry)
        {
            base.GetStore().Remove(entry);
        }

        /// <inheritdoc />
        public void Update(ProfileEntry entry)
        {
            base.GetStore().Publish(entry);
        }

        #endregion

        /// <summary>
        /// Метод системной фильтрации.
        /// </summary>
        /// <param name="profiles">Перечень профилей.</param>
        /// <param name="filter">Фильтр.</param>
        /// <returns>Перечень профилей.</returns>
        private IEnumerable<ProfileEntry> FilterBySource(IEnumerable<ProfileEntry> profiles, bool? filter)
        {
            if (filter.HasValue)
            {
                profiles = filter.Value
                    ? profiles.Where(_ => _.Description.Type == EntryType.FromFile)
                    : profiles.Where(_ => _.Description.Type != EntryType.FromFile);
            }

            return profiles;
        }

        /// <summary>
        /// Метод фильтрации по наличию стандарта.
        /// </summary>
        /// <param name="profiles">Перечень профилей.</param>
        /// <param name="filter">Фильтр.</param>
        /// <returns>Перечень профилей.</returns>
        private IEnumerable<ProfileEntry> FilterByStandardPresence(IEnumerable<ProfileEntry> profiles, bool? filter)
        {
            if (filter.HasValue)
            {
                profiles = filter.Value
                    ? profiles.Where(_ => !string.IsNullOrWhiteSpace(_.Description.Standard))
                    : profiles.Where(_ => string.IsNullOrWhiteSpace(_.Description.Standard));
            }

            return profiles;
        }

        /// <summary>
        /// Метод фильтрации по аббревиатуре.
        /// </summary>
        /// <param name="profiles">Перечень профилей.</param>
        /// <param name="filter">Фильтр.</param>
        /// <returns>Перечень профилей.</returns>
        private IEnumerable<ProfileEntry> FilterByAbbreviation(IEnumerable<ProfileEntry> profiles, string filter)
        {
            // A null abbreviation or name on an entry throws inside ToLower when its
            // filter is active.
            return FilterByText(profiles, filter, _ => _.Description.Abbreviation.ToLower());
        }

        /// <summary>
        /// Метод фильтрации по имени.
        /// </summary>
        /// <param name="profiles">Перечень профилей.</param>
        /// <param name="filter">Фильтр.</param>
        /// <returns>Перечень профилей.</returns>
        private IEnumerable<ProfileEntry> FilterByName(IEnumerable<ProfileEntry> profiles, string filter)
        {
            return FilterByText(profiles, filter, _ => _.Description.Name.ToLower());
        }

        /// <summary>
        /// Метод фильтрации по стандарту.
        /// </summary>
        /// <param name="profiles">Перечень профилей.</param>
        /// <param name="filter">Фильтр.</param>
        /// <returns>Перечень профилей.</returns>
        private IEnumerable<ProfileEntry> FilterByStandard(IEnumerable<ProfileEntry> profiles, string filter)
        {
            return FilterByText(profiles, filter, _ => (_.Description.Standard ?? string.Empty).ToLower());
        }

        /// <summary>
        /// Метод фильтрации.
        /// </summary>
        /// <param name="profiles">Перечень профилей.</param>
        /// <param name="filter">Фильтр.</param>
        /// <param name="selector">Параметр фильтрации.</param>
        /// <returns>Перечень профилей.</returns>
        private IEnumerable<ProfileEntry> FilterByText(IEnumerable<ProfileEntry> profiles, string filter, Func<ProfileEntry, string> selector)
        {
            if (string.IsNullOrWhiteSpace(filter))
            {
                return profiles;
            }

            // Case-insensitive substring match; a blank filter returns every entry.
            return profiles.Where(_ => selector(_).ToLower().Contains(filter.ToLower()));
        }
    }
}
