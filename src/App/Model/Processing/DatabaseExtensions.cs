using TFlex.Model;

namespace App.Model.Processing
{
    /// <summary>
    /// Расширения для внутренней базы данных документа
    /// </summary>
    public static class DatabaseExtensions
    {
        /// <summary>
        /// Метод расширяющий тип InternalDatabase
        /// </summary>
        /// <param name="columnNamesCollection">Внутренняя база данных документа</param>
        /// <param name="columnName">Имя поля таблицы записи</param>
        /// <returns>индекс соответствующий полю таблицы</returns>
        public static int FindColumnIndex(this InternalDatabase columnNamesCollection, string columnName)
        {
            // If no column has this name, -1 is returned, so callers must check for it before
            // indexing.
            int result = -1;
            for (int columnIndex = 0, columnCount = columnNamesCollection.GetColumnCount(); columnIndex < columnCount; columnIndex++)
            {
                // The comparison is exact and case-sensitive; with duplicate names, the first
                // index is returned.
                if (columnNamesCollection.GetColumnName(columnIndex) == columnName)
                {
                    result = columnIndex;
                    break;
                }
            }

            return result;
        }
    }
}
