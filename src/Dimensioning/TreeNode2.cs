/*
 * Models one folder in a tree of folders and FolderItem entries. Each node keeps name-sorted child
 * lists, a parent link and the view state (Visible, IsExpanded), and reports changes through
 * PropertyChanged. Paths are built upward by joining names along parent links, and are resolved
 * downward one segment at a time by recursing into the child whose name matches. Search marks
 * matching items and folders Visible and expands them in place. SearchSubFolder runs Search,
 * copies only the visible part through the private copy constructor, and then resets visibility on
 * the live tree. Several recursive methods cast child folders to TreeNode2, so the tree is built
 * from this type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using WELBETOR.RalreRio.Shared.Folders.Abstractions;
using System.Linq;
using System.Threading;
using System.Windows.Media;
using Localization;
using Localization2;

namespace Dimensioning
{
    public class TreeNode2 : IFolder, INotifyPropertyChanged
    {
        #region Коллекции

        //Список всех предметов содержащихся в это папке
        readonly List<FolderItem> items = new List<FolderItem>();

        //Список всех папок содержащихся в этой папке
        readonly List<IFolder> subFolders = new List<IFolder>();

        #endregion Коллекции

        #region Обязательные свойства

        /// <summary>
        /// Starts empty, so an unnamed root gives GetPath an empty first segment.
        /// </summary>
        string name = string.Empty;/*Название папки*/

        /// <summary>
        /// This default icon is replaced by the constructors only when they are given a non-null
        /// icon.
        /// </summary>
        readonly ImageSource icon = global::c.IconProvider.A(IconResources.Icon049()); /*Иконка папки*/
        #endregion

        #region Свойства из апи

        /// <summary>
        /// Search and ClearSearch overwrite this on every node they visit.
        /// </summary>
        bool visible = true; /*Показывать строку*/

        /// <summary>
        /// Typed as TreeNode2 rather than IFolder so that GetPath can recurse through the parent.
        /// It is set only by AddSubFolder, by GetSubFolder when it creates a folder, and by the
        /// copy constructor.
        /// </summary>
        TreeNode2 parent; /*Родительская папка*/

        bool isExpanded; /* Развернута ли папка*/

        bool removable; /*Можно ли удалить папку*/

        #endregion

        /// <summary>
        ///     Показывать ли папку
        /// </summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
                // Raises the notification on every assignment, even when the value is unchanged,
                // unlike Name.
                OnPropertyChanged(ResourceStrings.amO());
            }
        }

        /// <summary>
        ///     Может ли папка быть удалена
        /// </summary>
        public bool Removable
        {
            get
            {
                return removable;
            }
            set
            {
                removable = value;
            }
        }

        ///<summary>
        /// Иконка папки
        ///</summary>
        public ImageSource Icon
        {
            get
            {
                return icon;
            }
        }

        /// <summary>
        ///     Развернута ли папка
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
                // RefreshTree raises this same notification name without changing the value.
                OnPropertyChanged(ResourceStrings.amo());
            }
        }

        /// <summary>
        ///     Имя папки
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Notifies only on a real change, so assigning the same name raises nothing.
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged(ResourceStrings.adH());
                }
                else
                {
                    name = value;
                }
            }
        }

        /// <summary>
        /// Recurses to the root and then appends each name on the way back. For example, root "R"
        /// with child "A" gives "R" + ResourceStrings.yd() + "A", while a root alone gives just its
        /// own name.
        /// </summary>
        public string GetPath()
        {
            var path = name;

            if (parent != null)
            {
                path = parent.GetPath() + ResourceStrings.yd() + path;
            }

            return path;
        }

        public IFolder Parent
        {
            get
            {
                return parent;
            }
        }

        public FolderItem[] Items
        {
            get
            {
                // Returns a new array on each read, so adding to or removing from it does not
                // change the node's list.
                return items.ToArray();
            }
        }

        public IFolder[] SubFolders
        {
            get
            {
                return subFolders.ToArray();
            }
        }

        /// <summary>
        /// Folders come first, then items, each in its list's current order; CollectChildren builds
        /// a fresh collection on every call.
        /// </summary>
        public ObservableCollection<object> CollectChildren()
        {
            ObservableCollection<object> children = new ObservableCollection<object>();

            subFolders.ForEach(children.Add);
            items.ForEach(children.Add);

            return children;
        }

        #region Изменение

        // Для того чтобы дерево обновлялось в анализе/генерации

        PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Subscribing and unsubscribing use a compare-and-swap loop, so concurrent calls cannot
        /// overwrite each other's handler lists.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged, propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    var combined = (PropertyChangedEventHandler) Delegate.Combine(propertyChangedEventHandler2, value);
                    // CompareExchange returns the value it found. If another thread changed the
                    // field since the snapshot, the loop retries using that newer value.
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChanged, combined, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
            remove
            {
                PropertyChangedEventHandler propertyChangedEventHandler = propertyChanged, propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    var removed = (PropertyChangedEventHandler) Delegate.Remove(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChanged, removed, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
        }

        #endregion

        #region Методы внутренние

        /// <summary>
        /// Visible is set through its setter, but no handler can be attached yet, so the
        /// notification reaches no one.
        /// </summary>
        public TreeNode2(ImageSource icon = null, bool removable = false)
        {
            Visible = true;

            if (icon != null)
            {
                this.icon = icon;
            }

            this.removable = removable;
        }

        /// <summary>
        /// Builds a filtered deep copy: only visible subfolders, recursively, and only visible
        /// items, which are added via Clone. Each copied child gets this copy as its parent, while
        /// the copy itself has no parent and no subscribers.
        /// </summary>
        private TreeNode2(TreeNode2 folder)
        {
            Visible = folder.Visible;
            if (folder.icon != null)
            {
                icon = folder.icon;
            }

            removable = folder.removable;

            name = folder.Name;
            isExpanded = folder.isExpanded;

            foreach (TreeNode2 subfolder in folder.subFolders)
            {
                if (subfolder.Visible)
                {
                    var newFolder = new TreeNode2(subfolder);
                    subFolders.Add(newFolder);
                    newFolder.parent = this;
                }
            }

            foreach (var folderItem in folder.items)
            {
                if (folderItem.Visible)
                {
                    items.Add(folderItem.Clone());
                }
            }
        }

        #endregion

        #region Методы интерфейса IFolder

        /// <summary>
        ///     Добавляет выражение в эту папку
        /// </summary>
        public void AddItem(FolderItem item)
        {
            items.Add(item);
            // Re-sorting after each add keeps items ordered by string.CompareTo, which is
            // culture-sensitive.
            items.Sort((a, b) => a.Name.CompareTo(b.Name));

            OnPropertyChanged(ResourceStrings.amP());
        }

        /// <summary>
        ///     Добавляет вложенную папку
        /// </summary>
        public void AddSubFolder(IFolder folder)
        {
            subFolders.Add(folder);
            ((TreeNode2) folder).parent = this;
            subFolders.Sort((a, b) => a.Name.CompareTo(b.Name));

            OnPropertyChanged(ResourceStrings.amp());
            // The literal "Children" matches the Children property of FolderProxy, which forwards
            // this notification so bound views rebuild their child lists.
            OnPropertyChanged("Children");
        }

        /// <summary>
        ///     Удаляеет вложенную папку
        /// </summary>
        public void RemoveSubFolder(IFolder folder)
        {
            // Removal uses the folder's equality, which for these classes is reference equality.
            subFolders.Remove(folder);
            OnPropertyChanged(ResourceStrings.amp());
            OnPropertyChanged("Children");
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        ///     Получает вложенную папку по её полному пути
        /// </summary>
        public IFolder GetSubFolder(string path)
        {
            TreeNode2 result = null;

            // Path segments are separated by a backslash here. Split always returns at least one
            // element, so an empty path looks up or creates a folder named "".
            var folderPathNodes = path.Split(new[] {'\\'});

            if (folderPathNodes.Length > 0)
            {
                var folderName = folderPathNodes[0];
                // Only direct children are searched. A missing folder is appended without sorting
                // and without a notification.
                var subFolder = subFolders.Find(f => f.Name == folderName) as TreeNode2;

                //Если не нашли папку - создаем новую и добавляем вложенную
                if (subFolder == null)
                {
                    subFolder = new TreeNode2 {Name = folderName, parent = this};

                    subFolders.Add(subFolder);
                }

                if (folderPathNodes.Length > 1)
                {
                    //Если есть что по пути дальше формиуем его
                    var restOfPath = string.Empty;
                    // The remaining segments are rejoined with ResourceStrings.yk() between them.
                    // For "A\B\C" this passes "B" + yk() + "C" to A, and the recursive call splits
                    // that string again on backslash.
                    for (int i = 1; i < folderPathNodes.Length; i++)
                    {
                        if (i > 1)
                        {
                            restOfPath += ResourceStrings.yk();
                        }

                        restOfPath += folderPathNodes[i];
                    }

                    //Вызываем рекурсионно
                    subFolder = (TreeNode2) subFolder.GetSubFolder(restOfPath);
                }

                // Never null: a folder is created for every segment that is missing.
                result = subFolder;
            }

            return result;
        }

        /// <summary>
        ///     Возвращает список путей всех "Избранных папок и выражений внутри
        /// </summary>
        public string[] GetFavorites()
        {
            // Only items are listed, never folders. Results are depth-first, with this folder's
            // items first, then each subfolder's results in list order.
            var result = new List<string>();

            var ownPath = GetPath();
            // Adds the ResourceStrings.yd() string only when the path does not already end with
            // it, so item names follow a single join.
            if (!ownPath.EndsWith(ResourceStrings.yd()))
            {
                ownPath += ResourceStrings.yd();
            }

            foreach (var folderItem in items)
            {
                if (folderItem.IsFavorite)
                {
                    result.Add(ownPath + folderItem.Name);
                }
            }

            foreach (var subFolder in SubFolders)
            {
                result.AddRange(subFolder.GetFavorites());
            }

            return result.ToArray();
        }

        /// <summary>
        ///     Добавляет выражение или папку в избранное по пути
        /// </summary>
        public void AddToFavorites(string path)
        {
            // Segments are separated by '/' here. At the root only, a leading segment equal to the
            // root's own name is stripped before walking down.
            var folderPathNodes = path.Split(new[] {'/'});

            if (folderPathNodes.Length > 0)
                if (parent == null)
                    if (folderPathNodes[0] == this.Name)
                    {
                        path = path.Substring(folderPathNodes[0].Length + 1);
                        var pathList = folderPathNodes.ToList();
                        pathList.RemoveAt(0);
                        folderPathNodes = pathList.ToArray();
                    }

            // Child names must match exactly, and only the first matching child receives the rest
            // of the path.
            if (folderPathNodes.Length > 1)
                foreach (TreeNode2 t in subFolders)
                    if (t.Name == folderPathNodes[0])
                    {
                        var path2 = path.Substring(folderPathNodes[0].Length);
                        if (folderPathNodes.Length > 1)
                            path2 = path.Substring(folderPathNodes[0].Length + 1);

                        if (string.IsNullOrEmpty(path2)) break;
                        
                        t.AddToFavorites(path2);
                        break;
                    }

            // For the final segment, the item match ignores case and surrounding spaces. Items
            // already marked favorite are left untouched, so this call only adds favorites. For
            // example, root "R" and path "R/F/x" strip to "F/x", child F receives "x", and F's
            // items named "x" or " X " become favorites.
            if (folderPathNodes.Length == 1)
            {
                foreach (var folderItem in items)
                {
                    if (!folderItem.IsFavorite)
                    {
                        folderItem.IsFavorite = (folderPathNodes[0].ToLower().Trim() == folderItem.Name.ToLower().Trim());
                    }
                }
            }
        }

        /// <summary>
        ///     Получает список путей всех развернутых папок
        /// </summary>
        public string[] GetExpansionState()
        {
            // Returns only the deepest expanded folders along each expanded chain. If any child is
            // expanded, this folder's own path is left out. For example, with R expanded, child A
            // expanded, and nothing under A expanded, the result is just A's path. An expanded
            // folder below a collapsed one is never visited.
            var result = new List<string>();

            var doNotAdd = false;

            subFolders.ForEach(f =>
                {
                    if (f.IsExpanded)
                    {
                        doNotAdd = true;
                        var folder = f as TreeNode2;
                        if (folder != null)
                        {
                            result.AddRange(folder.GetExpansionState());
                        }
                    }
                }
            );

            if (!doNotAdd && IsExpanded)
            {
                result.Add(GetPath());
            }

            return result.ToArray();
        }

        /// <summary>
        ///     Разворачивает все папки от корневой до папки по указанному пути
        /// </summary>
        public void ExpandAll(string path)
        {
            // Uses the same '/' path form as AddToFavorites. At the root, a matching first segment
            // expands the root and is stripped; a path that is only the root name becomes empty.
            var folderPathNodes = path.Split(new[] {'/'});

            if (folderPathNodes.Length > 0)
                if (parent == null)
                    if (folderPathNodes[0] == Name)
                    {
                        path = folderPathNodes.Length > 1 ? path.Substring(folderPathNodes[0].Length + 1) : string.Empty;
                        var pathList = folderPathNodes.ToList();
                        pathList.RemoveAt(0);
                        folderPathNodes = pathList.ToArray();
                        IsExpanded = true;
                    }

            if (folderPathNodes.Length == 0)
            {
                return;
            }

            // Cast requires every subfolder to be a TreeNode2. Only the first child whose name
            // matches is expanded and followed.
            foreach (var child in subFolders.Cast<TreeNode2>().Where(t => t.Name == folderPathNodes[0]))
            {
                child.IsExpanded = true;

                // For "R/A/B", the root passes "A/B" to itself here. A is expanded and receives
                // "B", then B is expanded. For B, the path minus the one segment is empty, so the
                // walk stops.
                var path2 = path.Substring(folderPathNodes[0].Length);
                if (folderPathNodes.Length > 1)
                {
                    path2 = path.Substring(folderPathNodes[0].Length + 1);
                }

                if (string.IsNullOrEmpty(path2)) break;

                child.ExpandAll(path2);
                return;
            }
        }

        /// <summary>
        /// Re-raises the expansion notification on every node without changing any state, so bound
        /// views can reread it.
        /// </summary>
        public void RefreshTree()
        {
            OnPropertyChanged(ResourceStrings.amo());
            subFolders.ForEach(f => (f as TreeNode2)?.RefreshTree());
        }

        /// <summary>
        ///     Сворачивает все папки от корневой и до всех вложенных
        /// </summary>
        public void CollapseAll()
        {
            // Clears this node first, then each subfolder in turn, all the way down.
            IsExpanded = false;

            foreach (var folder in subFolders)
            {
                folder.CollapseAll();
            }
        }

        /// <summary>
        ///     Очищает состояние всех папок от параметров поиска
        /// </summary>
        public void ClearSearch(bool visible = true)
        {
            // Forces the same visibility on this folder, every item in it, and the whole subtree
            // below.
            Visible = visible;
            if (Items.Length > 0)
            {
                foreach (var item in Items)
                {
                    item.Visible = visible;
                }
            }

            foreach (var folder in subFolders)
            {
                folder.ClearSearch(visible);
            }
        }

        /// <summary>
        ///     Возвращает копию подпапку (если есть) с полем Visible == true для пунктов в FolderItems если они ему соответствуют
        /// </summary>
        public IFolder SearchSubFolder(SearchParameters parameters)
        {
            // The order of steps matters. The reset gives the search a fully visible start, the
            // copy keeps only what Search left visible, and the final reset restores visibility on
            // the live tree. IsExpanded values set by Search are not reset.
            ClearSearch();
            Search(parameters);
            var result = new TreeNode2(this);
            ClearSearch();

            return result;
        }

        /// <summary>
        ///     Возвращает true если найдено хотябы одно совпадение среди элементов
        ///     и измении их свойство Visible в соответствии с результатом
        /// </summary>
        public bool Search(SearchParameters parameters)
        {
            var isVisibleItems = false;
            var isVisibleSubFolders = false;

            // если поиск только по избранному
            var itemsToSerach = new List<FolderItem>();
            // With IsOnlyFavorite, a new list of only the favorite items is searched. Otherwise
            // the item list itself is searched.
            if (parameters.IsOnlyFavorite)
            {
                foreach (var item in Items)
                {
                    if (item.IsFavorite)
                        itemsToSerach.Add(item);
                }
            }
            else
            {
                itemsToSerach = items;
            }

            if (!parameters.IsOnlyFolderNames)
            {
                // поиск по элементам
                foreach (var folderItem in itemsToSerach)
                {
                    // An item is visible when its lowercased name contains any lowercased, trimmed
                    // term. For example, the term "Bolt " matches "bolt M8". With no terms, every
                    // chosen item becomes visible.
                    if (parameters.SearchTerms.Count > 0)
                    {
                        foreach (var item in parameters.SearchTerms)
                            // поиск в name;
                            if (folderItem.Name.ToLower().Contains(item.ToLower().Trim()))
                            {
                                folderItem.Visible = true;
                                isVisibleItems = true;
                                break;
                            }
                            else
                            {
                                folderItem.Visible = false;
                            }
                    }
                    else
                    {
                        itemsToSerach.ForEach(i =>
                            {
                                i.Visible = true;
                                isVisibleItems = true;
                            }
                        );
                    }
                }
            }

            // поиск по папкам
            foreach (var folder in subFolders)
                if (folder.Search(parameters))
                    isVisibleSubFolders = true;

            // если вообще нет совпадений в элементах и в подпапках, то проверяем текущую папку по name
            if (!isVisibleItems && !isVisibleSubFolders || parameters.IsOnlyFolderNames)
                if (parameters.IsSearchInFolderNames)
                {
                    foreach (var item in parameters.SearchTerms)
                        if (Name.ToLower().Contains(item.ToLower().Trim()))
                        {
                            isVisibleSubFolders = true;
                            // A match on the folder name makes the whole subtree visible again,
                            // including items this search hid.
                            ClearSearch();
                                // это для того чтобы после поискапо name показались все вложенные папки и их содержимое
                            break;
                        }
                }

            // результирующее значение
            var result = isVisibleItems || isVisibleSubFolders;
            // A folder is shown and expanded exactly when it or something under it matched;
            // otherwise it is hidden and collapsed.
            Visible = result;
            // надо, чтобы при поиске все найденные папки разворачивались
            IsExpanded = result;

            return result;
        }

        #endregion
    }
}
