/*
 * Reads yes/no flags from the application settings and wraps document redraws and a unit lookup
 * under several names. The two subfolder-copy results are read once, when the class's static
 * fields are initialised, so later changes to the setting are not seen. ReadFlag compares the
 * lower-cased setting value with two strings. One match yields true and the other false. An empty,
 * missing or unmatched value yields the caller's default. The redraw wrappers all call
 * Redraw(true). RedrawDocument does not guard against a null document, while the others skip it.
 */
using App.Text.Railings;
using TFlex.Model;

namespace App.Naming
{
    internal static class DocumentHelper
    {
        /// <summary>
        /// Static initialisers run in textual order on first use of the class; the read happens
        /// then and the value is cached here.
        /// </summary>
        internal static bool subfolderCopyResult = ReadSubfolderCopy();
        internal static bool subfolderCopyDefault = true;

        internal static bool fragmentSubfolderCopyResult = ReadFragmentSubfolderCopy();
        internal static bool fragmentSubfolderCopyDefault = true;

        internal const string SubfolderCopyKey = "InUnterordnerKopieren";
        internal const string FragmentSubfolderCopyKey = "GeländerFragmentInUnterordnerKopieren";

        private static bool ReadSubfolderCopy()
        {
            // An absent or unrecognised value means no subfolder copy (default false).
            return ReadFlag(G.BendConstants.adh, G.BendConstants.adI, false);
        }
        private static bool ReadFragmentSubfolderCopy()
        {
            // Unlike the plain setting, an absent or unrecognised fragment setting means copy into
            // a subfolder (default true).
            return ReadFlag(G.BendConstants.adh, G.BendConstants.adi, true);
        }

        internal static bool ReadFlag(string section, string entry, bool defaultCopyMode = false)
        {
            // The raw text for the section and entry comes from the settings provider chain; null
            // and empty are both treated as unset.
            var value = E.SettingsProvider.A().a().a(section, entry);

            var copyModeInFolder = defaultCopyMode;
            if (!string.IsNullOrEmpty(value))
            {
                // ToLower uses the current culture, so the match is case-insensitive only as far
                // as that culture's lower-casing goes.
                if (value.ToLower() == StringTable.GetString785())
                {
                    copyModeInFolder = true;
                }
                else if (value.ToLower() == StringTable.GetString272())
                {
                    copyModeInFolder = false;
                }
            }

            return copyModeInFolder;
        }

        internal static void RedrawDocument(Document _tempDocument)
        {
            // Throws on a null document, unlike Refresh and the other wrappers below.
            _tempDocument.Redraw(true);
        }
    
        /// <summary>Regenerations of the railing's objects are full ones (the flag their Regenerate takes).</summary>
        internal const bool RegenerateFull = true;
        /// <summary>
        /// FullRegenerate and cgd are aliases of RegenerateFull and always equal it.
        /// </summary>
        internal const bool FullRegenerate = RegenerateFull;
        internal const bool cgd = RegenerateFull;

        /// <summary>The flag the railing's document changes are applied with.</summary>
        internal const bool cge = true;

        /// <summary>Whether the railing's fragments are copied into a subfolder (the setting read at start).</summary>
        internal static bool cgE => subfolderCopyResult;

        /// <summary>
        /// ReadBool and Confirm are both ReadFlag with an explicit default and behave identically.
        /// </summary>
        internal static bool ReadBool(string section, string entry, bool defaultValue) => ReadFlag(section, entry, defaultValue);

        internal static bool Confirm(string section, string entry, bool defaultValue) => ReadFlag(section, entry, defaultValue);

        /// <summary>Redraws the document with what was changed in it.</summary>
        internal static void Refresh(Document document) => document?.Redraw(true);

        /// <summary>
        /// RefreshNames and UpdateDocument do exactly what Refresh does.
        /// </summary>
        internal static void RefreshNames(Document document) => document?.Redraw(true);

        internal static void UpdateDocument(Document document) => document?.Redraw(true);

        /// <summary>The document's length unit in metres (a.DocumentHelper's), where 006's files reach this class by the name.</summary>
        internal static double A(Document document) => global::a.DocumentHelper.A(document);

        /// <summary>
        /// GetScale, GetLengthFactor and GetUnitScale all return the same value as A.
        /// </summary>
        internal static double GetScale(Document document) => global::a.DocumentHelper.A(document);

        internal static double GetLengthFactor(Document document) => global::a.DocumentHelper.A(document);

        internal static double GetUnitScale(Document document) => global::a.DocumentHelper.A(document);
}
}
