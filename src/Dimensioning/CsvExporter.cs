/*
 * Writes a report of fragments as delimited text: a header row, then one row per fragment whose
 * owner is not in the exclusion list. Text cells are wrapped in the resource quote string when
 * they contain the separator, and numbers have their decimal mark replaced before quoting. With
 * UseTemplate set, the header and each row pass through string.Format using the joined template
 * strings. Without a Path, the file goes to the local application data folder under a name built
 * from the current date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using App.Fragments;
using a;

namespace Dimensioning
{
    public class CsvExporter : IDisposable
    {
        /// <summary>
        /// Fragments whose GetOwner value is found in this list by List.Contains are left out of
        /// the report.
        /// </summary>
        private readonly List<ElementKind> _blackModelObjects = new List<ElementKind>();

        /// <summary>
        /// Backs UseTemplate and defaults to true, so rows go through reportFormat unless a caller
        /// turns it off.
        /// </summary>
        private bool m_haveHeader = true;
        /// <summary>
        /// Разделитель для отчёта.
        /// </summary>
        private string m_reportSeprataror = Localization2.ResourceStrings.ReportSeparator();

        /// <summary>
        /// Backs Path; when it is null, empty or whitespace, GetFilePath builds a default path.
        /// </summary>
        private string m_relativeReportPath;
        /// <summary>
        /// Формат строк отчёта.
        /// </summary>
        private string[] reportFormat =
        {
            Localization2.ResourceStrings.ReportFormat00(),
            Localization2.ResourceStrings.ReportFormat01(),
            Localization2.ResourceStrings.ReportFormat02(),
            Localization2.ResourceStrings.ReportFormat03(),
            Localization2.ResourceStrings.ReportFormat04(),
            Localization2.ResourceStrings.ReportFormat05(),
            Localization2.ResourceStrings.ReportFormat06(),
            Localization2.ResourceStrings.ReportFormat07(),
            Localization2.ResourceStrings.ReportFormat08(),
            Localization2.ResourceStrings.ReportFormat09(),
            Localization2.ResourceStrings.ReportFormat10(),
            Localization2.ResourceStrings.ReportFormat11()
        };
        /// <summary>
        /// Верхняя строка.
        /// </summary>
        private string[] _header = new string[]{
            Localization2.ResourceStrings.HeaderColumn00(),
            Localization2.ResourceStrings.HeaderColumn01(),
            Localization2.ResourceStrings.HeaderColumn02(),
            Localization2.ResourceStrings.HeaderColumn03(),
            Localization2.ResourceStrings.HeaderColumn04(),
            Localization2.ResourceStrings.HeaderColumn05(),
            Localization2.ResourceStrings.HeaderColumn06(),
            Localization2.ResourceStrings.HeaderColumn07(),
            Localization2.ResourceStrings.HeaderColumn08(),
            Localization2.ResourceStrings.HeaderColumn09(),
            Localization2.ResourceStrings.HeaderColumn10(),
            Localization2.ResourceStrings.HeaderColumn11()
        };

        /// <summary>
        /// Holds no resources of its own, since the writer is opened and closed inside WriteRows.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Форматировать ли строки по шаблону.
        /// </summary>
        public bool UseTemplate
        {
            get => m_haveHeader;
            set => m_haveHeader = value;
        }

        /// <summary>
        /// Путь к файлу отчёта.
        /// </summary>
        public string Path
        {
            get => m_relativeReportPath;
            set => m_relativeReportPath = value;
        }

        /// <summary>
        /// Разделитель для отчёта.
        /// </summary>
        public string Separator
        {
            get => m_reportSeprataror;
            set => m_reportSeprataror = value;
        }

        /// <summary>
        /// Returns the list itself, so callers add excluded kinds to it before calling WriteRows.
        /// </summary>
        public List<ElementKind> Exclusions => _blackModelObjects;

        /// <summary>
        /// Создать отчет.
        /// </summary>
        public bool WriteRows(IEnumerable<FragmentBase> relativeData)
        {

            var result = true;

            // The file is overwritten and written as UTF-16. The writer is created outside the
            // try, so a failure to open it throws instead of returning false.
            using (var writer = new StreamWriter(this.GetFilePath(), false, Encoding.Unicode))
            {
                try
                {
                    string header = string.Join(Separator, _header);
                    // The twelve template strings, joined by the separator, form one composite
                    // format that is filled with the twelve header cells; a malformed placeholder
                    // throws and makes the result false.
                    if (this.UseTemplate)
                        header = string.Format(string.Join(Separator, reportFormat), _header);

                    writer.WriteLine(header);

                    foreach (var item in relativeData)
                    {
                        if (!Exclusions.Contains(item.GetOwner()))
                        {
                            string reportStiring = FormatRow(item);
                            writer.WriteLine(reportStiring);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any exception while writing becomes a false result; rows written before it
                    // stay in the file, because disposing the writer flushes them.
                    result = false;
                }
            }

            return result;
        }

        private string Quote(string arg)
        {
            // Only the separator triggers quoting; any other argument is returned unchanged.
            if (arg.Contains(Separator))
                return Localization2.ResourceStrings.ReportQuote() + arg + Localization2.ResourceStrings.ReportQuote();
            else
                return arg;
        }

        private string FormatNumber(double argument)
        {
            // ToString follows the current culture, so the decimal mark is swapped for the target
            // string from resources before quoting.
            var va = argument.ToString();
            va = va.Replace(Localization2.ResourceStrings.NumberSeparatorSource(), Localization2.ResourceStrings.NumberSeparatorTarget());

            return Quote(va);
        }

        private string FormatRow(FragmentBase argument)
        {
            // The cell order must match _header and reportFormat, because all three are paired by
            // position.
            string[] values = {
                Quote(argument.GetType()),
                Quote(argument.GetCategory()),
                Quote(argument.GetLabel()),
                Quote(argument.GetTitle()),
                FormatNumber(argument.GetWidth()),
                FormatNumber(argument.GetHeight()),
                FormatNumber(argument.GetThickness()),
                FormatNumber(argument.GetRotation()),
                FormatNumber(argument.GetOffsetX()),
                FormatNumber(argument.GetDepth()),
                FormatNumber(argument.GetScale()),
                FormatNumber(argument.GetOffsetY())
            };
            string row = string.Join(Separator, values);
            if (this.UseTemplate)
            {
                // Uses the same joined template as the header, filled with this row's twelve
                // cells.
                row = string.Format(string.Join(Separator, reportFormat), values);
            }
            return row;
        }

        /// <summary>
        /// Путь к файлу для сохранения.
        /// </summary>
        private string GetFilePath()
        {
            var filePath = this.Path;
            if (string.IsNullOrWhiteSpace(this.Path))
            {
                // Builds prefix, short date and suffix inside LocalApplicationData, creating that
                // folder if needed. Split and Join replace each invalid file name character in the
                // date with "-", so a second run on the same day overwrites the same file.
                filePath = System.IO.Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder.LocalApplicationData,
                        Environment.SpecialFolderOption.Create),
                    Localization2.ResourceStrings.ReportFilePrefix() + string.Join("-", DateTime.Now.ToShortDateString().Split(System.IO.Path.GetInvalidFileNameChars())) + Localization2.ResourceStrings.ReportFileSuffix());
            }

            return filePath;
        }
    }
}
