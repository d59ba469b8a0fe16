/*
 * Bundles one list entry's sequential id, its element data and the header panel that shows it, so
 * the enclosing list can find an entry by id or by panel and reach its data. The three values are
 * set once in the constructor and exposed only through read-only properties, so an entry never
 * changes after it is created.
 */
using App.Fragments;
using Localization;

namespace App.Controls
{
    public partial class EntryListPanel
    {
        /// <summary>
        /// Элемент списка: идентификатор + данные + панель
        /// </summary>
        private class PanelEntry
        {
            #region РЕДАКТИРУЕМЫЕ ПОЛЯ

            /// <summary>
            /// Идентификатор
            /// </summary>
            private int identifier;

            /// <summary>
            /// Идентификатор
            /// </summary>
            public int Id
            {
                get
                {
                    return identifier;
                }
            }

            /// <summary>
            /// Данные элемента
            /// </summary>
            private ElementData equipment;

            /// <summary>
            /// Данные элемента
            /// </summary>
            public ElementData View
            {
                get
                {
                    return equipment;
                }
            }

            /// <summary>
            /// The panel that displays this entry; the list matches a focused panel against this
            /// reference to find which entry was activated.
            /// </summary>
            private HeaderPanel control;

            public HeaderPanel Panel
            {
                get
                {
                    return control;
                }
            }
            #endregion РЕДАКТИРУЕМЫЕ ПОЛЯ

            #region КОНСТРУКТОР
            /// <summary>
            /// Конструктор
            /// </summary>
            /// <param name="identifier">Идентификатор</param>
            /// <param name="equipment">Данные элемента</param>
            /// <param name="control">Контрол</param>
            public PanelEntry(int identifier, ElementData equipment, HeaderPanel control)
            {
                // The data is passed in separately, though in the list it is the panel's own
                // Viewer.
                this.identifier = identifier;
                this.equipment = equipment;
                this.control = control;
            }
            #endregion КОНСТРУКТОР
        }
    }
}
