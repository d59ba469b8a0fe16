using System;
using System.IO;

namespace App.Reports
{

    /// <summary>
    /// Проверка файла модели
    /// </summary>
    internal static class ModelFileCheck
    {
        /// <summary>
        /// Возвращает true, если идентификатор соответствует документу, а имя файла совпадает с именем файла модели
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        internal static bool IsModelFile(Guid guid, string filePath)
        {
            // The id must match before the path is checked.
            if (guid != ModelConstants.DocumentClassId)
                return false;

            if (String.IsNullOrWhiteSpace(filePath))
                return false;

            try
            {

                // GetFullPath resolves relative segments first, so only the bare file name is
                // compared, without case.
                var extensionFile = Path.GetFileName(Path.GetFullPath(filePath));
                if (String.IsNullOrEmpty(extensionFile))
                    return false;

                return String.Equals(extensionFile, ModelConstants.ModelFileName, StringComparison.OrdinalIgnoreCase);
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (NotSupportedException)
            {
                return false;
            }
            catch (PathTooLongException)
            {
                return false;
            }
        }

    }
}
