/*
 * Restores a user template folder from a reference template folder. Synchronize hashes every
 * matching file in the reference folder with SHA-256, then hashes the user folder, creating it if
 * needed. It then matches the two sets by file name: a user file whose hash differs is overwritten
 * and marked read-only, and a missing one is copied in. One SHA256 instance serves all hashing, so
 * ReleaseHasher belongs after the last Synchronize call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using A;
using App.Text.Railings;
using c;
using NLog;

namespace App.Naming
{
    internal class TemplateSynchronizer
    {
        private readonly ILogger _logger;
        private readonly SHA256 _sha256;
        public TemplateSynchronizer(ILogger logger)
        {
            _logger = logger;
            _sha256 = SHA256.Create();
        }
        
        /// <summary>
        /// Returns false when the reference folder is absent, when it holds no matching files, or
        /// when any step throws; the exception is logged and not rethrown. Returns true once the
        /// comparison finishes, even if nothing was copied.
        /// </summary>
        public bool Synchronize()
        {
            try
            {
                _logger.Info("Memulakan proses mengesahkan integriti fail bersama data asal");
                //Sekiranya Folder Original Templates tidak wujud, maka bermaksud tiada sebarang log catatan kesilapan file telah dikesan untuk dibetulkan
                if (!Directory.Exists(Files.DefaultTemplatesDirectory))
                {
                    _logger.Warn("Direktori tidak wujud. Tiada sebarang kesilapan pada fail templat dikesan.");
                    return false;
                }
                var fileDataFromDefaultTemplateDirectory = ComputeFilesSha256();//Mengira hashing asal bagi setiap fail templat dalam Program Files
                if (fileDataFromDefaultTemplateDirectory == null)
                {
                    return false;
                }
                var fileDatFromUserDirectory = ComputeUserDirectoryFilesHashes();// Mengira hash semula fail process dalam Factory User directory
                ReplaceBrokenFiles(fileDataFromDefaultTemplateDirectory, fileDatFromUserDirectory);// Membanding yang asal dengan yang sekarang, dan menimpa fail yang rosak
                _logger.Info("Selesai proses 'FilesIntegrityValidator.Validate()'");
                return true;               
            }
            catch (Exception ex)
            {
                _logger.ErrorWithSendReport("FilesIntegrityValidator.Validate() exception", ex);// Something going wrong
                return false;
            }
        }
        /// <summary>
        /// 1. FileName
        /// 2. FilePath
        /// 3. File hash
        /// </summary>
        IEnumerable<(string, string, byte[])> ComputeFilesSha256(string[] dwgFiles)
        {
            // The iterator is lazy: each file is opened, hashed and closed only as the caller
            // enumerates, which is why both callers use ToArray. A file that cannot be opened
            // throws at that moment.
            foreach (var dwgFile in dwgFiles)
            {
                var fileName = Path.GetFileName(dwgFile);
                
                // FileShare.Read lets other readers keep the file open during hashing, but a
                // process holding it open for writing makes this open fail.
                using (var stream = System.IO.File.Open(dwgFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // ComputeHash reads the stream to its end and then resets the shared hasher,
                    // so each file gets its own digest.
                    var hash = _sha256.ComputeHash(stream);
                    yield return (fileName, dwgFile, hash);
                }
            }
        }

        (string, string, byte[])[] ComputeUserDirectoryFilesHashes()
        {
            _logger.Debug("Memulakan proses mengesahkan fail pada direktori kerja Profile Factory");
            // Creating the folder first keeps GetFiles from throwing. An empty folder yields an
            // empty array, and every reference file is then copied in.
            if (!Directory.Exists(Files.FactoryTemplatesDirectory))
            {
                Directory.CreateDirectory(Files.FactoryTemplatesDirectory);
            }
            var filesFullPathsFromFactoryDirectory = Directory.GetFiles(Files.FactoryTemplatesDirectory, StringTable.GetString848()); // <- Collecting all files names
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            _logger.Debug("Mengira data hash bagi templat asal dari Profile Factory bermula");
            var fileDatFromUserDirectory = ComputeFilesSha256(filesFullPathsFromFactoryDirectory).ToArray();
            stopwatch.Stop();
            _logger.Debug(StringTable.GetString850(), stopwatch.Elapsed);
            _logger.Debug("Mengira data hash bagi templat asal dari Profile Factory berakhir");
            return fileDatFromUserDirectory;
        }
        
        private (string, string, byte[])[] ComputeFilesSha256()
        {
            _logger.Debug("Mengira data hash bagi templat asal dari Program Files bermula");
            // <- Collecting all files names
            var filesFullPathsFromDefaultTemplateDirectory = Directory.GetFiles(Files.DefaultTemplatesDirectory, StringTable.GetString848());
            // Zero matches returns null, which Synchronize treats as nothing to restore.
            if (filesFullPathsFromDefaultTemplateDirectory.Length == 0)
            {
                _logger.Warn("Tiada file dwg didalam direktori Program Files");
                 return null;
            }
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            
            _logger.Debug("Mengira data hash bagi templat asal dari Program Files bermula");
            var fileDataFromDefaultTemplateDirectory = ComputeFilesSha256(filesFullPathsFromDefaultTemplateDirectory).ToArray();
            _logger.Debug(StringTable.GetString851(), stopwatch.Elapsed);
            _logger.Debug("Mengira data hash bagi templat asal dari Program Files berakhir");
            return fileDataFromDefaultTemplateDirectory;
        }

        private void ReplaceBrokenFiles(
            (string, string, byte[])[] originalFilesHashes,
            (string, string, byte[])[] templatesFromUserDirectoryHashes
        )
        {
            _logger.Debug("Mengesahkan integrity templat dari Profile Factory");
            
            // GetFiles searches only the top folder, so file names are unique and ToDictionary
            // meets no duplicate keys. Item2 of each value is the full user path.
            var userHashByFileName = templatesFromUserDirectoryHashes.ToDictionary(x => x.Item1, x => (x.Item1,x.Item2,x.Item3)); //  FileName = {FullPathToFileNameWithExtension}
            
            // Example: the reference folder holds A and B, and the user folder holds A with
            // different bytes and no B. A is overwritten at its user path, and B is copied into
            // the user folder under the same name.
            foreach (var hash in originalFilesHashes)
            {
                // Файл присутствует в пользовательском каталоге
                if (userHashByFileName.TryGetValue(hash.Item1, out var originalHash))
                {
                    // Хэш от оригинального файла отличается от файла в пользовательской папке
                    // Файл в пользовательской папке изменен и его нужно вернуть в изначальный
                    if (!hash.Item3.SequenceEqual(originalHash.Item3))
                    {
                        // File.Copy with overwrite fails on a read-only target, so the attribute
                        // is cleared first and read-only is restored after the copy.
                        File.SetAttributes(originalHash.Item2, FileAttributes.Normal);
                        File.Copy(hash.Item2, originalHash.Item2, true);
                        File.SetAttributes(originalHash.Item2, FileAttributes.ReadOnly);
                    }
                }
                // Файл был удален пользователем, и его нужно вернуть в пользовательскую папку
                else
                {
                    File.Copy(
                        hash.Item2,
                        Path.Combine(Files.FactoryTemplatesDirectory, hash.Item1),
                        true);
                }
            }
            
            _logger.Debug("Selesai mengesahkan integrity templat");
        }

        /// <summary>
        /// Disposes the shared hasher. A later Synchronize that reaches hashing throws inside the
        /// try, logs the error and returns false.
        /// </summary>
        public void ReleaseHasher()
        {
            _sha256.Dispose();
        }
    }
}
