using ProfileEntry = Status.SteelSection;
using EntryType = Status.StatusCode;
using System;
using System.Collections.Generic;
using System.Linq;
using Text;

namespace Profiles
{
    /// <summary>
    ///     Одноразовая миграция: в файле C-Profil.grb у профилей были перепутаны местами ширина и высота.
    ///     Приводит параметры в порядок, меняя местами значения ширины и высоты.
    ///     Миграция НЕ удаляется: после успешного применения её имя записывается в журнал применённых миграций,
    ///     и при следующих запусках она пропускается.
    ///     Регистрация в ProfileBindingModule:
    ///     Bind{IFilterableSource}().To{CProfileSwapMigration}().InSingletonScope();
    /// </summary>
    internal class CProfileSwapMigration : IFilterableSource
    {
        /// <summary>Уникальное имя миграции; записывается в журнал применённых миграций после успешного применения.</summary>
        private const string MigrationName = "20260227_swap_c_profile_width_and_height_for_c_profiles";
        /// <summary>Имя файла GRB, в котором были перепутаны ширина и высота.</summary>
        private const string TargetFileName = "Stab_C-Profil.grb";
        /// <summary>Дата создания миграции; задаёт порядок применения миграций.</summary>
        private readonly DateTime _createdAt = new DateTime(2026, 02, 27, 0, 0, 0, DateTimeKind.Utc);

        public string Label => StringTable.GetText43();
        public DateTime LastUpdated => _createdAt;

        /// <summary>
        /// Swaps width and height on user profiles whose file path contains the target text,
        /// changing the objects in place; running it twice restores the original values, so it
        /// depends on the journal.
        /// </summary>
        public IEnumerable<ProfileEntry> Filter(IEnumerable<ProfileEntry> source)
        {
            if (source == null) return Enumerable.Empty<ProfileEntry>();
            var profiles = source.ToArray();
            foreach (var profile in profiles)
            {
                // Entries without description or dimensions are skipped instead of throwing.
                if (profile?.Description == null || profile.Dimensions == null)
                    continue;
                if (!(profile.Description.Type == EntryType.FromFile
                      && !string.IsNullOrWhiteSpace(profile.FilePath)
                      && profile.FilePath.IndexOf(StringTable.GetText44(), StringComparison.OrdinalIgnoreCase) >= 0))
                    continue;
                var originalWidth = profile.Dimensions.Width;
                profile.Dimensions.Width  = profile.Dimensions.Height;
                profile.Dimensions.Height = originalWidth;
            }
            return profiles;
        }
    }
}
