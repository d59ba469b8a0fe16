/*
 * Defines a folder tree node with items, subfolders, expansion state, favorites and search, where
 * subfolders are looked up by a path string.
 */
using Localization;

namespace WELBETOR.RalreRio.Shared.Folders.Abstractions {
	[System.Reflection.Obfuscation(Exclude = true)]
	public interface IFolder {
		void AddItem(FolderItem folderItem);
		void AddSubFolder(IFolder folder);
		void RemoveSubFolder(IFolder folder);
		IFolder GetSubFolder(string path);
		string[] GetExpansionState();
		string[] GetFavorites();
		void AddToFavorites(string path);
		void ExpandAll(string path);
		void CollapseAll();
		void ClearSearch(bool visible = true);
		/// <summary>
		/// Search returns only a flag, while SearchSubFolder returns a folder.
		/// </summary>
		bool Search(SearchParameters parameters);
		IFolder SearchSubFolder(SearchParameters parameters);
		string Name { get; set; }
		bool IsExpanded { get; set; }
	}
}
