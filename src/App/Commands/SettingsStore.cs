/*
 * Exposes a ConfigSectionCollection through row-and-name string access to satisfy
 * ConfigProviderBase. Reads never create anything: an unknown row gives null from GetSection and
 * an empty string from GetValue. Writes go through GetOrAddSection, so setting a value in an
 * unknown row first appends that row. The two-key indexer simply forwards to GetValue and
 * SetValue.
 */
namespace App.Commands
{
    using System;
    using System.Collections.Generic;

    using System.Reflection;

    using App.Resources;
    using H;

    /// <summary>
    /// Предоставляет доступ к параметрам расширения WELBETOR.RalreRio.Plugins.Core.
    /// </summary>
    [Obfuscation(Exclude = false)]
    public class SettingsStore : ConfigProviderBase
    {
        /// <summary>
        /// Readonly and assigned only in the constructor, which rejects null, so it is non-null for
        /// the object's whole lifetime.
        /// </summary>
        private readonly ConfigSectionCollection root;

        public SettingsStore(ConfigSectionCollection section) {
            if (section == null) {
                throw new ArgumentNullException(StringTable.GetString37());
            }

            this.root = section;
        }

        /// <summary>
        /// Returns null for an unknown row. Otherwise it returns a new dictionary filled by looking
        /// up each key, so edits to it do not reach the stored section.
        /// </summary>
        public Dictionary<string, string> GetSection(string row) {
			Dictionary<string, string> ar = null;

            if (root != null) {
				ConfigSection ma = root[row];
				if (ma != null) {
                    ar = new Dictionary<string, string>();
                    string[] names = ma.GetKeys();
                    for (int i = 0; i < names.Length; i++) {
                        ar.Add(names[i], ma.GetValue(names[i]));
                    }
				}
			}

            return ar;
		}

		/// <summary>
		/// Names come back in collection order, starting with the eighteen defaults.
		/// </summary>
		public string[] GetSectionNames() {
            List<string> lam = new List<string>();

			if (root != null) {
				for (int i = 0; i < root.Count; i++) {
					lam.Add(root[i].Name);
				}
			}

            return lam.ToArray();
		}

		public void SetValue(string row, string name, string value) {
			if (root == null) {
                return;
            }

			// For example, SetValue("X", "k", "v") with no section "X" appends section "X" and
			// then adds k=v to it.
			root.GetOrAddSection(row).SetValue(name, value);
		}

		public string GetValue(string row, string name) {
            string value = string.Empty;

            if (root != null) {
                ConfigSection MA = root[row];
                if (MA != null) {
                    value = MA.GetValue(name);
                }
            }

            // A parameter stored with a null value makes ConfigSection.GetValue return null. This
            // step turns that into an empty string, so this method never returns null.
            if (value == null) {
                value = string.Empty;
            }

            return value;
		}

        /// <summary>
        /// Получает или устанавливает значение параметра расширения с типом данных <see cref="string"/> с именем <paramref name="name"/> в группе параметров с именем <paramref name="row"/>.
        /// </summary>
        /// <param name="row">Имя группы параметров расширения.</param>
        /// <param name="name">Имя параметра расширения.</param>
        /// <returns>Значение <see cref="string"/> параметра расширения.</returns>
        public string this[string row, string name] {
            get {
                return this.GetValue(row, name);
            }
            set {
                this.SetValue(row, name, value);
            }
        }

        #region Дочерняя реализация

        public void Teardown() {

        }

        #endregion
    }
}
