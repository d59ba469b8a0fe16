/*
 * Builds one folder root per opened material library, named after the library's file name without
 * extension, and places an item node for each material under folders taken from the material's
 * Folder text. Null materials are skipped. If the folder text contains the string-table entry, it
 * becomes a chain of nested folders. Any other non-empty folder text becomes a single folder
 * level.
 */
using WELBETOR.RalreRio.Materials;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;
using System.IO;

namespace WELBETOR.RalreRio.Core
{
    internal class MaterialLibraryTree : INodeSource
    {
        public IEnumerable<MaterialGraphNode> GetNodes()
        {
            List<MaterialLibrary> libraries = MaterialLibrary.GetAllOpenedLibraries();
            List<MaterialGraphNode> roots = new List<MaterialGraphNode>();
            libraries.ForEach(delegate(MaterialLibrary library)
            {
                MaterialFolderGraphNode materialFolderGraphNode = new MaterialFolderGraphNode(Path.GetFileNameWithoutExtension(library.FileName), true);
                roots.Add(materialFolderGraphNode);
                for (int i = 0; i < library.Count; i++)
                {
                    MaterialParameters material = library.GetMaterial(i);
                    bool flag = material == null;
                    if (!flag)
                    {
                        string folder = material.Folder;
                        bool flag2 = !string.IsNullOrEmpty(folder);
                        if (flag2)
                        {
                            bool flag3 = folder.Contains(Localization.StringTable.StringEntry28());
                            if (flag3)
                            {
                                // For a folder "A\B", the j=0 step gets A under the library root
                                // and the j=1 step gets B under A, so list ends as [A, B] and the
                                // item goes under B. Split keeps empty segments, so a doubled or
                                // trailing backslash passes an empty name to GetOrAddChild.
                                string[] array = folder.Split(new char[] { '\\' });
                                List<MaterialGraphNode> list = new List<MaterialGraphNode>(array.Length);
                                for (int j = 0; j < array.Length; j++)
                                {
                                    MaterialGraphNode item = materialFolderGraphNode;
                                    bool flag4 = j != 0;
                                    if (flag4)
                                    {
                                        item = list[j - 1];
                                    }
                                    list.Add(item.GetOrAddChild(array[j], NodeType.Folder));
                                }
                                list.Last<MaterialGraphNode>().AddChild(new MaterialFolderItemGraphNode(material.Name));
                            }
                            else
                            {
                                // Without the entry, the whole folder text, including any
                                // backslashes, names one folder directly under the library root.
                                materialFolderGraphNode.GetOrAddChild(folder, NodeType.Folder).AddChild(new MaterialFolderItemGraphNode(material.Name));
                            }
                        }
                        else
                        {
                            // A material with no folder adds an item node with its name
                            // directly under the library root.
                            materialFolderGraphNode.AddChild(new MaterialFolderItemGraphNode(material.Name));
                        }
                    }
                }
            });
            // Roots follow the order returned by GetAllOpenedLibraries. An empty library list
            // gives no roots.
            return roots;
        }
    }
}
