/*
 * Packs a list of file-link items into a zip archive and reads such an archive back. Saving builds
 * an XML structure document from every item and writes it to a temporary file beside the target.
 * Any existing archive is moved to a backup name, and a new zip is created holding the structure
 * entry followed by each item's file. Loading extracts the zip into a fixed temp folder and finds
 * the structure file there. LoadFromXml then rebuilds the items, resolving each relative path
 * against the extraction folder and dropping entries that fall outside it or no longer exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using a;
using App.Fragments;
using Fragments;
using Localization;
using Localization2;

namespace App.Model.Processing
{
    public class ArchiveCollection
    {
        /// <summary>
        /// Insertion order is kept; SaveArchive writes items in this order and LoadFromXml refills
        /// the list in document order.
        /// </summary>
        private List<ArchiveItem> items = new List<ArchiveItem>();

        /// <summary>
        /// Returns a copy, so callers cannot add or remove items except through AddLink.
        /// </summary>
        public ArchiveItem[] GetItems()
        {
            return items.ToArray();
        }

        public int ItemCount { get => items.Count; }

        /// <summary>
        /// For a file-link fragment the description is taken as a file path, and the item is added
        /// only if that file exists, stored under its bare name. LoadFromXml later combines that
        /// name with the extraction folder. Other kinds store the description unchanged as the
        /// path.
        /// </summary>
        public void AddLink(FragmentBase item)
        {
            if (item.GetOwner() == ElementKind.LinkToFile)
            {
                FileInfo fi = new FileInfo(item.GetDescription());

                if (fi.Exists)
                {
                    items.Add(new ArchiveItem(new RodFileLink(item), fi.Name));
                }
            }
            else
            {
                items.Add(new ArchiveItem(new RodFileLink(item), item.GetDescription()));
            }
        }

        public void SaveArchive(string filePath)
        {
            FileInfo fi = new FileInfo(filePath);

            // The structure file is written next to the target archive, then packed and removed in
            // the finally block.
            string tempStrucFile = Path.Combine(fi.Directory.FullName, ResourceStrings.StructureFileName());

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                XmlNode rootArchiveNode = xmlDocument.CreateElement(ResourceStrings.ItemListNodeName());

                items.ForEach(item => rootArchiveNode.AppendChild(item.ToXmlNode(xmlDocument)));

                xmlDocument.AppendChild(rootArchiveNode);
                xmlDocument.Save(tempStrucFile);

                // An existing archive is kept as a backup: with a backup suffix S, "model.zip"
                // becomes "model" + S + ".zip". Any older backup is deleted first because
                // File.Move throws when the destination exists.
                if (File.Exists(filePath))
                {
                    FileInfo fileInfo = new FileInfo(filePath);

                    string newFileName = fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length) +
                        ResourceStrings.OldFileSuffix() + fileInfo.Extension;

                    string fullPathF = Path.Combine(fileInfo.DirectoryName, newFileName);

                    if (File.Exists(fullPathF))
                    {
                        File.Delete(fullPathF);
                    }

                    File.Move(filePath, fullPathF);
                }

                // ZipFile.Open in Create mode refuses an existing file, so the path must be free
                // before the archive is opened.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.Open(filePath, System.IO.Compression.ZipArchiveMode.Create))
                {
                    // The structure document goes in first, under the fixed structure name that
                    // ExtractArchive looks for; then each item's file is added.
                    System.IO.Compression.ZipFileExtensions.CreateEntryFromFile(archive, tempStrucFile, ResourceStrings.StructureFileName());

                    items.ForEach(item => AddItemToArchive(archive, item));
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends here with a localized message and no
                // rethrow. By then the previous archive may already have been moved to its backup
                // name.
                MessageBox.Show(LocalizedStrings.LocalizedText18());
            }
            finally
            {
                // The temporary structure file is removed whether or not saving succeeded, and a
                // failed delete is ignored.
                if (File.Exists(tempStrucFile))
                {
                    try
                    {
                        File.Delete(tempStrucFile);
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Items whose format yields no file stay listed in the structure document but add no zip
        /// entry. The entry name is the file's bare name, not its full path.
        /// </summary>
        private static void AddItemToArchive(System.IO.Compression.ZipArchive archive, ArchiveItem item)
        {
            FileInfo file = item.GetContent().GetFormat().GetFile();

            if (file != null)
            {
                System.IO.Compression.ZipFileExtensions.CreateEntryFromFile(archive, file.FullName, file.Name);
            }
        }

        /// <summary>
        /// Returns null if the file cannot be read as XML or has no top-level item-list node. It
        /// returns an empty collection if the list node exists but no item survives the checks
        /// below.
        /// </summary>
        public static ArchiveCollection LoadFromXml(string filePath)
        {
            ArchiveCollection struc = null;
            try
            {
                FileInfo fi = new FileInfo(filePath);

                if (fi != null)
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(filePath);

                    XmlNode structNode = null;
                    // Only the document's top-level nodes are searched, and the first node with
                    // the list name wins.
                    foreach (XmlNode xNode in xDoc.ChildNodes)
                    {
                        if (xNode.Name == ResourceStrings.ItemListNodeName())
                        {
                            structNode = xNode;
                            break;
                        }
                    }

                    if (structNode != null)
                    {
                        struc = new ArchiveCollection();
                        foreach (XmlNode node in structNode.ChildNodes)
                        {
                            if (node.Name == ResourceStrings.ArchiveItemNodeName())
                            {
                                ArchiveItem item = ArchiveItem.FromXmlNode(node);

                                if (item != null)
                                {
                                    string res = item.GetPath();

                                    // Paths containing either marker are kept as stored. Every
                                    // other path is combined with the structure file's folder:
                                    // "a.txt" resolves into that folder and is kept if the file
                                    // exists, while "../b.txt" resolves outside it and is dropped.
                                    if (!res.Contains(ResourceStrings.DllFileMarker()) && !res.Contains(ResourceStrings.XmlFileMarker()))
                                    {
                                        res = Path.Combine(fi.DirectoryName, item.GetPath());
                                        if (IsInsideFolder(fi.DirectoryName, res) && File.Exists(res))
                                        {
                                            // The item is rebuilt with the resolved full path so
                                            // later code can open the extracted file directly.
                                            struc.items.Add(new ArchiveItem(item.GetContent(), res));
                                        }
                                    }
                                    else
                                    {
                                        struc.items.Add(item);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return struc;
        }

        /// <summary>
        /// Both paths are made absolute before comparing, and the comparison ignores case. The
        /// trailing separator stops a sibling folder from matching by prefix: without it, "…/data"
        /// would match "…/data2/file".
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string basePath = Path.GetFullPath(folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns an empty collection when the file is missing, extraction throws or no structure
        /// file is found. It can return null when the structure file is found but LoadFromXml fails
        /// on it.
        /// </summary>
        public static ArchiveCollection ExtractArchive(string filePath)
        {
            ArchiveCollection archive = new ArchiveCollection();

            if (File.Exists(filePath))
            {
                try
                {
                    using (System.IO.Compression.ZipArchive arch = System.IO.Compression.ZipFile.OpenRead(filePath))
                    {
                        // The same temp folder name is reused on every call. It is deleted and
                        // recreated each time so files from an earlier extraction do not remain,
                        // and ExtractToDirectory does not fail on files that already exist.
                        string tempFolderPath = Path.Combine(Path.GetTempPath(), ResourceStrings.TempUnzipFolderName());
                        if (!Directory.Exists(tempFolderPath))
                        {
                            Directory.CreateDirectory(tempFolderPath);
                        }
                        else if (Directory.Exists(tempFolderPath))
                        {
                            Directory.Delete(tempFolderPath, true);
                            Directory.CreateDirectory(tempFolderPath);
                        }

                        if (arch != null)
                        {
                            System.IO.Compression.ZipFileExtensions.ExtractToDirectory(arch, tempFolderPath);
                        }

                        DirectoryInfo di = new DirectoryInfo(tempFolderPath);

                        // Only files directly in the extraction folder are checked, comparing each
                        // lower-cased file name with the structure file name.
                        FileInfo foundFile = di.GetFiles().FirstOrDefault(x => x.Name.ToLower() == ResourceStrings.StructureFileName());

                        if (foundFile != null)
                        {
                            archive = LoadFromXml(foundFile.FullName);
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
            return archive;
        }
    }
}
