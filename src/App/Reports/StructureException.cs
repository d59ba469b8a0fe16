/*
 * Exception for structure errors whose message ignores any constructor text and always comes from
 * the string table.
 */
#pragma warning disable
using System;
using App.Reports.Strings;

namespace App.Reports
{
    /// <summary>
    /// Исключение
    /// </summary>
    public class StructureException : Exception
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public StructureException()
            : base()
        {

        }

        /// <summary>
        /// Сообщение
        /// </summary>
        public override string Message
        {
            get
            {
                // Looked up again on every read of Message.
                return StringTable.GetText250();
            }
        }
    }
}
