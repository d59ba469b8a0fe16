/*
 * Chooses the current profile storage and installs it through ProfileStorage.SetCurrent. Reset
 * shuts that storage down. The choice is made in steps. First it tries a preset with a fixed id
 * and name loaded from the record repository, then a fresh preset with the same id and name. Next
 * it scans repository records for one whose abbreviation matches a string-table value and builds
 * storage from that profile type. If every step fails, SetCurrent receives null.
 */
using System;

using App.Commands;
using App.Resources;

namespace App.Selection
{
    using D;
    using i;
    using j;

    /// <summary>
    /// Подготавливает хранилище профилей для работы.
    /// </summary>
    [Obsolete]
    internal class SessionInitTask : IValidatable
    {
        private readonly Profiles.IRecordRepository _data;

        public SessionInitTask(Profiles.IRecordRepository data)
        {
            _data = data;
        }

        public bool Validate() {
            StoragePreset storage = null;
           
            if (storage == null)
            {
                storage = new StoragePreset(_data);
                storage.SetId(new Guid(StringTable.GetString198()));
                storage.SetName(StringTable.GetString199());
            }

            // Ensures the preset has the default name before loading.
            if (string.IsNullOrEmpty(storage.GetName()))
            {
                storage.SetName(StringTable.GetString199());
            }

            // Load can return null. The next block retries with a newly built preset carrying the
            // same id and name.
            var sp = storage.Load();
            if (sp == null)
            {
                var preset = new StoragePreset(_data);
                preset.SetId(new Guid(StringTable.GetString198()));
                preset.SetName(StringTable.GetString199());

                sp = preset.Load();
            }

            if (sp == null)
            {
                // Scans whatever Find(null) returns and stops at the first record that yields a
                // storage.
                foreach (var p in _data.Find(null))
                {
                    // Only the record's abbreviation is lowercased and trimmed. The string-table
                    // value is compared as it stands.
                    if (p.Description.Abbreviation.ToLower().Trim() == StringTable.GetString200())
                    {
                        sp = ProfileStorage.FromProfileType(p);
                        sp.SetPath(StringTable.GetString31());
                        sp.SetName(StringTable.GetString199());
                    }

                    if (sp != null)
                    {
                        break;
                    }
                }
            }

            // sp can still be null here when none of the steps produced a storage.
            ProfileStorage.SetCurrent(sp);
            return true;
        }

        public void Reset() {
            // Reverses Validate by shutting down the storage installed through SetCurrent.
            ProfileStorage.Shutdown();
        }
    }
}
