/*
 * Reads a profile outline from the file behind a fragment. The file is copied to a uniquely named
 * temporary path, the copy is opened and its profile page is passed to OutlineBuilder, then the
 * copy is closed and deleted. Returns null when the profile page is absent.
 */
using System;
using System.IO;
using TFlex;
using TFlex.Model;
using App.Fragments;
using b;
using Localization2;

namespace App.Model.Processing
{
    /// <summary>
    /// Расширения для чтения контура профиля из документа фрагмента
    /// </summary>
    public static class DocumentExtensions2
    {
        /// <summary>
        /// Чтение паспортных данных профиля
        /// </summary>
        /// <param name="openDocument"> экземпляр класса <see cref="FragmentBase"/> </param>
        /// <returns> экземпляр класса <see cref="c.Outline2"/>.</returns>
        public static c.Outline2 ExtractOutline(this FragmentBase openDocument)
        {
            c.Outline2 result = null;
            string beamDocumentPath = TFlex.Application.FindPathName(openDocument.GetDescription());
            FileInfo fileInfo = new FileInfo(beamDocumentPath);
            // The GUID prefix keeps each call's copy name distinct in the temp folder, and the
            // original file name is kept as the suffix.
            string beamTemporaryDocumentPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ResourceStrings.TempNameSeparator() + fileInfo.Name);
            try
            {
                File.Copy(beamDocumentPath, beamTemporaryDocumentPath, true);
            }
            catch (Exception)
            {
                // If the copy fails, the path is replaced by a resource string, and the check
                // below decides whether opening goes ahead.
                beamTemporaryDocumentPath = ResourceStrings.CachedText004();
            }

            if (!string.IsNullOrEmpty(beamTemporaryDocumentPath))
            {
                TFlex.Model.Document beamDocument = TFlex.Application.OpenDocument(beamTemporaryDocumentPath, false, true);
                Page beamPage = TFlexExtensions.FindPageByName(beamDocument, ResourceStrings.ProfilePageName());
                if (beamPage != null)
                {
                    result = OutlineBuilder.Build(beamDocument, beamPage, null);
                }

                try
                {
                    // The copy is closed before it is deleted, and errors from either step are
                    // ignored so an outline that was already built is still returned.
                    beamDocument.Close();
                    File.Delete(beamTemporaryDocumentPath);
                }
                catch
                {
                    ;
                }
            }
            return result;
        }
    }
}
