/*
 * Writes timestamped text lines to a log file. Both constructors call Init to set defaults: no
 * stream, overwrite on, and a name and extension from resources. Folder must be set before Open.
 * Open builds the path, then either deletes an existing file or asks UniqueFileNames for a
 * numbered free name, and only then creates the stream. Write and Close do nothing unless Open
 * managed to create a writer.
 */
using System;
using System.IO;
using Localization2;

namespace App.Geometry.Contracts
{
    /// <summary>
    /// Запись журнала в текстовый файл.
    /// </summary>
    public class LogWriter
    {
        /// <summary>
        /// Null until Open succeeds. Write and Close test it, so both are no-ops when no file was
        /// opened.
        /// </summary>
        private StreamWriter writer;
        /// <summary>
        /// When true, Open deletes an existing file at the same path. When false, Open looks for a
        /// numbered free name instead.
        /// </summary>
        private bool overwrite;
        /// <summary>
        /// Must hold a folder before Open, since Path.Combine throws ArgumentNullException for a
        /// null Folder.
        /// </summary>
        public string Folder;
        public string FileName;
        public string DefaultExtension;

        public LogWriter()
        {
            Init();
        }

        /// <summary>
        /// Shared by both constructors. The second constructor then replaces FileName and overwrite
        /// with its arguments.
        /// </summary>
        private void Init()
        {
            writer = null;
            overwrite = true;
            FileName = ResourceStrings.DefaultLogName();
            DefaultExtension = ResourceStrings.DefaultLogExtension();
        }

        public LogWriter(string fileName, bool overwrite = true)
        {
            Init();
            FileName = fileName;
            this.overwrite = overwrite;
        }

        public void SetFolder(string folder)
        {
            Folder = folder;
        }

        public void SetFileName(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// If the old file can't be deleted or no free name is found, writer stays null and later
        /// Write calls are dropped.
        /// </summary>
        public void Open()
        {
            var canWrite = false;
            var name = FileName;
            if (string.IsNullOrEmpty(name))
            {
                name = ResourceStrings.DefaultLogName();
            }

            // The extension is read from FileName, not from name, so an empty FileName gets
            // DefaultExtension appended to the default name. For example, with DefaultExtension
            // ".log", FileName "run" becomes "run.log", while "run.txt" keeps its own extension
            // and stays unchanged.
            var extension = Path.GetExtension(FileName);
            var hasExtension = true;
            if (string.IsNullOrEmpty(extension))
            {
                extension = DefaultExtension;
                hasExtension = false;
            }

            if (!hasExtension)
            {
                name += extension;
            }

            var path = Path.Combine(Folder, name);
            if (File.Exists(path))
            {
                if (overwrite)
                {
                    try
                    {
                        // A failed delete, such as on a locked file, is caught and only leaves
                        // canWrite false.
                        File.Delete(path);
                        canWrite = true;
                    }
                    catch (Exception)
                    {
                        canWrite = false;
                    }
                }
                else
                {
                    // The extension is passed so the counter goes in front of it. With 1000 as the
                    // limit, counters 1 to 999 are tried.
                    var uniquePath = UniqueFileNames.GetUniquePath(path, extension, 1000);
                    if (!string.IsNullOrEmpty(uniquePath))
                    {
                        path = uniquePath;
                        canWrite = true;
                    }
                    else
                    {
                        canWrite = false;
                    }
                }
            }
            else
            {
                canWrite = true;
            }

            if (canWrite)
            {
                // StreamWriter(path) creates the file, or truncates one still present at that
                // path.
                writer = new StreamWriter(path);
            }
        }

        public void Close()
        {
            if (writer != null)
            {
                writer.Close();
            }
        }

        public void Write(string text)
        {
            if (writer != null)
            {
                // Each entry is the local time in current-culture format, the separator, the text
                // and the line end, sent in one Write call. StreamWriter buffers output until the
                // buffer fills or the stream is closed.
                writer.Write(DateTime.Now.ToString() + ResourceStrings.LogSeparator() + text + ResourceStrings.LogLineEnd());
            }
        }
    }
}
