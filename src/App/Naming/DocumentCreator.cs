/*
 * Creates a document from a template under a given folder and file name. It first creates the
 * folder if it is missing. It refuses a target file that already exists and requires the template
 * file to exist. It then saves a new document from the template under the target path, closes it,
 * and reopens and activates the saved file. A LocalizedException is logged as a warning and
 * rethrown unchanged. Any other failure closes the template document if one was created, is
 * logged, and is rethrown wrapped in a new Exception. SaveAndClose and SetFileNameVariable work on
 * documents that are already open.
 */
using App.Text.Railings;
using c;
using e;
using System;
using System.IO;
using TFlex;
using TFlex.Model;
using cm = Logging.LoggerExtensions;

namespace App.Naming
{
    internal class DocumentCreator : IDocumentSource
    {

        private readonly NLog.ILogger logger;

        public DocumentCreator(NLog.ILogger logger)
        {
            this.logger = logger;
        }

        public Document OpenDocument(string folder, string templatePath, string fileName)
        {
            Document document = null;
            Document openedDocument = null;

            try
            {
                logger.Info(StringTable.GetString903(), templatePath);
                if (!Directory.Exists(folder))
                {
                    try
                    {
                        Directory.CreateDirectory(folder);
                    }
                    catch (IOException ex)
                    {
                        logger.Warn(ex.Message);
                        // This wrapped exception is raised inside the outer try, so the general
                        // handler below catches it and wraps it once more with its own message.
                        throw new Exception(StringTable.GetString904(), ex);
                    }
                }
                var documentPath = BuildDocumentPath(folder, fileName);
                if (!IsPathFree(documentPath))
                {
                    // An existing target file is never overwritten; this exception bypasses the
                    // general handler and reaches the caller as is.
                    throw new LocalizedException(documentPath);
                }
                if (!File.Exists(templatePath))
                {
                    throw new Exception(string.Format(StringTable.GetString905(), templatePath));
                }
                document = Application.NewDocument(templatePath, false);

                // If SaveAs returns false, the template document is closed and null is returned,
                // and the completion message is still logged.
                if (document.SaveAs(documentPath))
                {
                    document.Close();
                    // The caller gets the copy reopened from disk, not the in-memory template
                    // document; a null result from OpenDocument is passed through.
                    openedDocument = Application.OpenDocument(documentPath, true);
                    openedDocument?.Activate();
                }
                else
                {
                    document.Close();
                }
                logger.Info(StringTable.GetString906());
                return openedDocument;
            }
            catch (LocalizedException lex)
            {
                logger.Warn(lex.Message);
                throw;
            }
            catch (Exception ex2)
            {
                document?.Close();
                var message = StringTable.GetString907();
                cm.A(logger, message, ex2);
                throw new Exception(message, ex2);
            }
        }

        private static void SetFileNameVariable(Document document, string fileName)
        {
            // Records whether the caller already had a change block open. Only a block opened here
            // is ended here, so an enclosing block stays open for its owner.
            var wasChanging = true;
            if (!document.IsChanging())
            {
                document.BeginChanges(E.Resources2.jt());
                wasChanging = false;
            }
            var variable = document.FindVariable(ConnectorConstants.SR);

            if (variable == null)
            {
                // A missing variable is created by constructing it with the document, name and
                // value; the instance is not kept.
                new Variable(document, ConnectorConstants.SR, fileName);
            }
            else
            {
                variable.TextValue = fileName;
            }

            if (wasChanging)
            {
                return;
            }

            document.EndChanges();
        }

        public static void SaveAndClose(Document document)
        {
            // A null document is ignored rather than saved.
            if (document == null)
            {
                return;
            }

            document.Save();

            CloseDocument(document);
        }

        private static void CloseDocument(Document document)
        {
            document?.Close();
        }

        private static bool IsPathFree(string documentPath)
        {
            // Only checks whether a file exists; a directory at that path counts as free.
            return !File.Exists(documentPath);
        }

        /// <summary>
        /// fileName must not be null. A name already ending with the suffix from GetString390 is
        /// kept; any other is passed through the GetString908 format before being combined with the
        /// folder.
        /// </summary>
        private static string BuildDocumentPath(string folder, string fileName)
        {
            var fileNameWithExtension = fileName;
            if (!fileName.EndsWith(StringTable.GetString390()))
            {
                fileNameWithExtension = string.Format(StringTable.GetString908(), fileName);
            }

            return Path.Combine(folder, fileNameWithExtension);
        }

    }
}
