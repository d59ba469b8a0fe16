using System.Collections.Generic;
using TFlex;

namespace App.Model.Processing
{
    /// <summary>
    /// Расширения для библиотек TFlex
    /// </summary>
    public static class LibraryExtensions
    {
        /// <summary>
        /// Поиск конфигурации библиотек по наименованию
        /// </summary>
        /// <param name="accessIen">Коллекция конфигураций библиотек TFlex</param>
        /// <param name="value">Наименование конфигурации</param>
        /// <returns>Конфигурации проекта TFlex</returns>
        public static LibraryConfiguration FindConfigurationByName(this LibraryConfigurations accessIen, string value)
        {
            LibraryConfiguration result = null;
            // The first configuration whose name matches exactly is returned, or null if none
            // matches.
            foreach (LibraryConfiguration libraryConfiguration in accessIen)
            {
                if (libraryConfiguration.Name == value)
                {
                    result = libraryConfiguration;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Поиск группы конфигурации по наименованию
        /// </summary>
        /// <param name="libraryConfiguration">Конфигурация проекта TFlex</param>
        /// <param name="value">Наименование группы</param>
        /// <returns>Группа профилей TFlex</returns>
        public static LibraryGroup FindGroupByName(this LibraryConfiguration libraryConfiguration, string value)
        {
            LibraryGroup result = null;
            // The group count is checked first, so GetGroups is only called for configurations
            // that report groups; otherwise null is returned.
            if (libraryConfiguration.GroupsCount > 0)
            {
                IEnumerator<LibraryGroup> enumerator = libraryConfiguration.GetGroups();
                while (enumerator.MoveNext())
                {
                    // The first group whose name matches exactly is returned, or null.
                    if (enumerator.Current.Name == value)
                    {
                        result = enumerator.Current;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Метод расширяет перечисление библиотек TFlex.Library
        /// </summary>
        /// <param name="enumerator">Перечисление</param>
        /// <param name="value">Наименование библиотеки</param>
        /// <returns>Библиотека TFlex</returns>
        public static Library FindLibraryByName(this IEnumerator<Library> enumerator, string value)
        {
            Library result = null;
            // The enumerator is advanced in place and not reset, so a search starts at the
            // caller's current position and leaves it just past the match or at the end.
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Name == value)
                {
                    result = enumerator.Current;
                    break;
                }
            }

            return result;
        }
    }
}
