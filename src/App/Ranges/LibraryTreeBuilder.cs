/*
 * Builds TreeNode2 folder trees for a picker, either from the application's library configurations
 * or from a directory on disk. BuildLibraryTree creates a root with one folder per sketch
 * configuration, and each configuration adds its ungrouped libraries and then its groups
 * recursively. BuildDirectoryTree mirrors a directory and its subdirectories. Both use shared name
 * lists to skip some folders and files, and one group name is shown under a display name that
 * NormalizeGroupName maps back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Media;
using c;
using Dimensioning;
using TFlex;
using Localization2;
using App.Model.Processing;
using Localization;

namespace App.Ranges
{
    public static class LibraryTreeBuilder
    {
        /// <summary>
        /// Library and group names listed here get no folder at any level of the library tree.
        /// </summary>
        private static readonly List<string> _rootFolderFilter = new List<string> { StringResources.LocalizedText103(), StringResources.LocalizedText096(), StringResources.LocalizedText097() };

        /// <summary>
        /// File names listed here are left out both from library folders and from directory trees.
        /// </summary>
        private static readonly List<string> _fileFilter = new List<string> { StringResources.LocalizedText030(), StringResources.LocalizedText031(), StringResources.LocalizedText032(), StringResources.LocalizedText033() };

        /// <summary>
        /// Group names that are shown under a different display name, mapped by ToDisplayGroupName.
        /// </summary>
        private static readonly List<string> _angleStorageProfileFilterByName = new List<string> { StringResources.LocalizedText100() };

        private static readonly string _assemblySketchConfigurationName = ResourceStrings.aGM();

        private static readonly string _partSketchConfigurationName = ResourceStrings.aGm();

        public static TreeNode2 BuildLibraryTree()
        {
            TreeNode2 rootFolder = new TreeNode2(IconProvider.A(IconResources.z()), removable: false);
            LibraryConfigurations libraryConfigurations = Application.LibraryConfigurations;
            LibraryConfiguration configurationName = LibraryExtensions.FindConfigurationByName(libraryConfigurations, _assemblySketchConfigurationName);
            LibraryConfiguration configurationName2 = LibraryExtensions.FindConfigurationByName(libraryConfigurations, _partSketchConfigurationName);
            rootFolder.Name = ResourceStrings.aGk();
            TreeNode2 assemblyFolder = new TreeNode2(IconProvider.A(IconResources.Z()), removable: false);
            assemblyFolder.Name = _assemblySketchConfigurationName;
            TreeNode2 folder = assemblyFolder;
            TreeNode2 partFolder = new TreeNode2(IconProvider.A(IconResources.Z()), removable: false);
            partFolder.Name = _partSketchConfigurationName;
            TreeNode2 folder2 = partFolder;
            rootFolder.AddSubFolder(folder);
            rootFolder.AddSubFolder(folder2);
            // An empty name list makes AddConfiguration add every library and group of the
            // configuration, not just selected names.
            AddConfiguration(folder, configurationName, Array.Empty<string>());
            AddConfiguration(folder2, configurationName2, Array.Empty<string>());
            return rootFolder;
        }

        /// <summary>
        /// When names are given, each name is looked up on its own and a name that is not found
        /// adds nothing. Otherwise the ungrouped libraries are enumerated first and then the
        /// groups, so library folders come before group folders under the same parent.
        /// </summary>
        private static void AddConfiguration(TreeNode2 folder, LibraryConfiguration configuration, string[] names)
        {
            if (configuration.Count > 0)
            {
                IEnumerator<Library> enumerator = configuration.GetLibrariesWithoutGroup();
                if (enumerator != null)
                {
                    if (names.Any())
                    {
                        foreach (string name in names)
                        {
                            AddLibraryFolder(LibraryExtensions.FindLibraryByName(enumerator, name), name, folder);
                        }
                    }
                    else
                    {
                        while (enumerator.MoveNext())
                        {
                            Library current = enumerator.Current;
                            AddLibraryFolder(current, current?.Name, folder);
                        }
                    }
                }
            }
            if (configuration.GroupsCount <= 0)
            {
                return;
            }
            if (names.Any())
            {
                foreach (string name in names)
                {
                    AddGroupFolder(LibraryExtensions.FindGroupByName(configuration, name), name, folder);
                }
                return;
            }
            IEnumerator<LibraryGroup> groups = configuration.GetGroups();
            while (groups.MoveNext())
            {
                LibraryGroup current2 = groups.Current;
                AddGroupFolder(current2, current2?.Name, folder);
            }
        }

        /// <summary>
        /// Recurses through nested groups, so the tree depth follows the group nesting. Libraries
        /// here get their own icon from GetLibraryIcon, while subgroups get the default folder
        /// icon.
        /// </summary>
        private static void AddGroupContents(ref TreeNode2 parent, LibraryGroup group)
        {
            if (group.LibrariesCount > 0)
            {
                IEnumerator<Library> libraries = group.GetLibraries();
                while (libraries.MoveNext())
                {
                    if (!_rootFolderFilter.Contains(libraries.Current.Name))
                    {
                        TreeNode2 folder = new TreeNode2(GetLibraryIcon(libraries.Current), removable: false);
                        folder.Name = libraries.Current.Name;
                        AddLibraryFiles(ref folder, libraries.Current);
                        parent.AddSubFolder(folder);
                    }
                }
            }
            if (group.GroupsCount <= 0)
            {
                return;
            }
            IEnumerator<LibraryGroup> groups = group.GetGroups();
            while (groups.MoveNext())
            {
                if (!_rootFolderFilter.Contains(groups.Current.Name))
                {
                    TreeNode2 folder2 = new TreeNode2(IconProvider.A(IconResources.Z()), removable: false);
                    // The folder shows the display name, so code that reads folder names back must
                    // call NormalizeGroupName to get the stored group name.
                    if (_angleStorageProfileFilterByName.Contains(groups.Current.Name))
                    {
                        folder2.Name = ToDisplayGroupName(groups.Current.Name);
                    }
                    else
                    {
                        folder2.Name = groups.Current.Name;
                    }
                    AddGroupContents(ref folder2, groups.Current);
                    parent.AddSubFolder(folder2);
                }
            }
        }

        private static void AddLibraryFiles(ref TreeNode2 parent, Library library)
        {
            string fullPath = library.FullPath;
            try
            {
                // Only files directly in the library folder are listed. The match on the file
                // extension is made in lower case, so differently cased extensions are also
                // accepted.
                List<string> files = Directory.GetFiles(fullPath).ToList();
                foreach (string item in files)
                {
                    if (item.ToLower().EndsWith(ResourceStrings.CachedText002()) && !_fileFilter.Contains(Path.GetFileName(item)))
                    {
                        parent.AddItem(new ModelFolderItem(item, Path.GetFileName(item), parent.GetPath()));
                    }
                }
            }
            catch
            {
            }
        }

        private static ImageSource GetLibraryIcon(Library library)
        {
            // When the library folder holds at least one file matching the icon pattern, the first
            // match supplies the icon; otherwise the default folder icon is used.
            if (Directory.Exists(library.FullPath) && new DirectoryInfo(library.FullPath).GetFiles(ResourceStrings.aGL()).Length != 0)
            {
                return IconProvider.A(new Icon(new DirectoryInfo(library.FullPath).GetFiles(ResourceStrings.aGL()).First().FullName));
            }
            return IconProvider.A(IconResources.Z());
        }

        /// <summary>
        /// Returns null when the path does not exist, so callers get no root node in that case.
        /// </summary>
        public static TreeNode2 BuildDirectoryTree(string path)
        {
            TreeNode2 folder = null;
            if (Directory.Exists(path))
            {
                folder = new TreeNode2(IconProvider.A(IconResources.z()), removable: false);
                DirectoryInfo rootDirectory = new DirectoryInfo(path);
                folder.Name = rootDirectory.Name;
                AddDirectoryContents(ref folder, rootDirectory);
            }
            return folder;
        }

        /// <summary>
        /// Files are added before subfolders, and each subdirectory is walked depth-first before
        /// being attached to its parent.
        /// </summary>
        private static void AddDirectoryContents(ref TreeNode2 parent, DirectoryInfo directory)
        {
            if (directory.GetFiles(ResourceStrings.aGl()).Length != 0)
            {
                AddDirectoryFiles(ref parent, directory);
            }
            if (directory.GetDirectories().Length == 0)
            {
                return;
            }
            DirectoryInfo[] directories = directory.GetDirectories();
            foreach (DirectoryInfo directoryInfo in directories)
            {
                TreeNode2 folder = new TreeNode2(IconProvider.A(IconResources.Z()), removable: false);
                folder.Name = directoryInfo.Name;
                AddDirectoryContents(ref folder, directoryInfo);
                parent.AddSubFolder(folder);
            }
        }

        /// <summary>
        /// Files matching the resource pattern are added unless their name is in the file filter;
        /// errors while adding items are swallowed, as in AddLibraryFiles.
        /// </summary>
        private static void AddDirectoryFiles(ref TreeNode2 parent, DirectoryInfo directory)
        {
            FileInfo[] files = directory.GetFiles(ResourceStrings.aGl());
            try
            {
                FileInfo[] array = files;
                foreach (FileInfo fileInfo in array)
                {
                    if (!_fileFilter.Contains(fileInfo.Name))
                    {
                        parent.AddItem(new ModelFolderItem(fileInfo.FullName, fileInfo.Name, parent.GetPath()));
                    }
                }
            }
            catch
            {
            }
        }

        private static string ToDisplayGroupName(string name)
        {
            string text = name;
            if (name == StringResources.LocalizedText100())
            {
                text = StringResources.LocalizedText099();
            }
            return text;
        }

        /// <summary>
        /// Inverse of ToDisplayGroupName: the display name becomes the stored group name again, and
        /// any other name is returned unchanged.
        /// </summary>
        public static string NormalizeGroupName(string name)
        {
            string text = name;
            if (name == StringResources.LocalizedText099())
            {
                text = StringResources.LocalizedText100();
            }
            return text;
        }

        /// <summary>
        /// The filter is checked against the name passed in, while the folder is labelled with the
        /// library's own name and always gets the default icon.
        /// </summary>
        private static void AddLibraryFolder(Library library, string name, TreeNode2 parent)
        {
            if (library != null && !_rootFolderFilter.Contains(name))
            {
                TreeNode2 folder = new TreeNode2(IconProvider.A(IconResources.Z()), removable: false);
                folder.Name = library.Name;
                TreeNode2 folder2 = folder;
                AddLibraryFiles(ref folder2, library);
                parent.AddSubFolder(folder2);
            }
        }

        /// <summary>
        /// A null group, as returned when a name lookup fails, adds nothing.
        /// </summary>
        private static void AddGroupFolder(LibraryGroup group, string name, TreeNode2 parent)
        {
            if (group != null && !_rootFolderFilter.Contains(name))
            {
                TreeNode2 folder = new TreeNode2(IconProvider.A(IconResources.Z()), removable: false);
                folder.Name = group.Name;
                TreeNode2 folder2 = folder;
                AddGroupContents(ref folder2, group);
                parent.AddSubFolder(folder2);
            }
        }
    }
}
