using System.Linq;
using Dimensioning;

namespace Configuration
{
    /// <summary>
    /// The root of the parts tree the configuration window browses: the
    /// catalogue's folders, one node a folder, nested as the parts' folder paths ('/' or '\' between the levels) give
    /// them.
    /// </summary>
    internal static class FolderRoots
    {
        public static TreeNode2 GetRoot()
        {
            var root = new TreeNode2();
            CatalogItem[] items = DataService.GetInstance().GetCatalog().Load<CatalogItem>(StringTable.TableString108());
            foreach (string folder in items.Select(item => item.GetFolder()).Where(folder => !string.IsNullOrEmpty(folder)).Distinct())
            {
                TreeNode2 node = root;
                foreach (string name in folder.Split('/', '\\').Where(name => name.Length > 0))
                {
                    TreeNode2 child = node.SubFolders.OfType<TreeNode2>().FirstOrDefault(sub => sub.Name == name);
                    if (child == null)
                    {
                        child = new TreeNode2 { Name = name };
                        node.AddSubFolder(child);
                    }
                    node = child;
                }
            }
            return root;
        }
    }
}
