using System;

namespace App.Reports
{
    /// <summary>
    /// Данные элемента спецификации
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Name} - {Value}")]
    public class ParameterValue
    {
        /// <summary>
        /// Имя поля
        /// </summary>
        public String Name { get; internal set; }

        /// <summary>
        /// Значение поля
        /// </summary>
        public String Value { get; internal set; }

        /// <summary>
        /// Идентификатор параметра
        /// </summary>
        public Guid Uid { get; internal set; }

        /// <summary>
        /// Коструктор
        /// </summary>
        internal ParameterValue()
        {
        }
        /// <summary>
        /// Коструктор
        /// </summary>
        internal ParameterValue(String name, String value, String uid)
        {
            this.Name = name;
            this.Value = value;
            // Throws FormatException unless uid is GUID text, and ArgumentNullException if it is
            // null.
            this.Uid = new Guid(uid);
        }

        /// <summary>
        /// Клонировать
        /// </summary>
        public ParameterValue Duplicate()
        {
            // Makes a new value through the GUID text round trip.
            return new ParameterValue(this.Name, this.Value, Uid.ToString());
        }
    }
}
