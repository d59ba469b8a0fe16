using System.Collections.Generic;
using System.Collections.ObjectModel;
using a;

namespace App.FragmentModel
{
    /// <summary>
    /// Словарь параметров деталей и действий по переносу их значений.
    /// </summary>
    class SetterTable : ReadOnlyDictionary<string, FieldSetter>
    {
        /// <summary>
        /// The static setter table is shared by all instances. Its keys also appear in
        /// ParameterMap.Names, so the parameters it fills are among those listed there.
        /// </summary>
        public SetterTable() : base(Actions)
        {

        }
        /// <summary>
        /// Соответствие параметров определяющих КП, и действий по переносу их значений.
        /// </summary>
        private static readonly Dictionary<string, FieldSetter> Actions = new Dictionary<string, FieldSetter>
        {
            { StringStore.StringTable.KE(), new FieldSetter((b, c, d) => b.Description.Abbreviation = AttributeReader.b(c, d)) },
            { StringStore.StringTable.Ke(), new FieldSetter((b, c, d) => b.Description.Name = AttributeReader.b(c, d)) },
            { StringStore.StringTable.KF(), new FieldSetter((b, c, d) => b.Description.Standard = AttributeReader.b(c, d)) }
        };
    }
}
