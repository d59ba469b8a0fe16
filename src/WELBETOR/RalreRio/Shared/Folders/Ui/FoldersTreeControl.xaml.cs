/*
 * Code-behind for a WPF control that hosts the FolderTree tree view and a SearchBox. Two bool
 * dependency properties hold the search flags and are pushed into the FolderViewModel when they
 * change. Setting Context runs BindContext, which makes the model the DataContext, copies the
 * current flags into it and subscribes to its search-completed callback. That callback walks the
 * generated TreeViewItems to re-apply expansion. UI event handlers pass selection, expand and
 * collapse actions and search text on to Context, so they expect Context to be set.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WELBETOR.RalreRio.Shared.Folders;
using Localization;

namespace WELBETOR.RalreRio.Shared.Folders.Ui
{
    /// <summary>
    /// Логика взаимодействия для FoldersTreeControl.xaml
    /// </summary>
    public partial class FoldersTreeControl : UserControl
    {
        public FoldersTreeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Флаг, указывающий на необходимость ищать только по совпадению имени
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool SearchByFolderNames
        {
            get
            {
                // GetValue returns a boxed object; anything that is not a bool reads as false.
                if (GetValue(SearchByFolderNamesProperty) is bool interrupt)
                {
                    return interrupt;
                }

                return false;
            }
            set => SetValue(SearchByFolderNamesProperty, value);
        }

        /// <summary>
        /// property
        /// </summary>
        public static readonly DependencyProperty SearchByFolderNamesProperty = DependencyProperty.Register(
            nameof(SearchByFolderNames),
            typeof(bool),
            typeof(FoldersTreeControl),
            new PropertyMetadata(false, OnSearchByFolderNamesPropertyChanged));

        /// <summary>
        /// The static change callback only recovers the instance and forwards the new value.
        /// </summary>
        private static void OnSearchByFolderNamesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FoldersTreeControl element))
            {
                return;
            }

            var val = (bool)e.NewValue;
            element.SearchByFolderNamesPropertyChanged(val);
        }

        private void SearchByFolderNamesPropertyChanged(bool val)
        {
            // Context can still be null here. The flag is then applied later by BindContext.
            Context?.SetSearchByFolderName(val);
        }
        /// <summary>
        /// Флаг, указывающий на необходимость ищать только по пути (полному или частичному)
        /// </summary>
        [Obfuscation(Exclude = true)]
        public bool OnlySearchForFolderNames
        {
            get
            {
                // Same fallback to false as SearchByFolderNames.
                if (GetValue(OnlySearchForFolderNamesProperty) is bool interrupt)
                {
                    return interrupt;
                }

                return false;
            }
            set => SetValue(OnlySearchForFolderNamesProperty, value);
        }
        /// <summary>
        /// property
        /// </summary>
        public static readonly DependencyProperty OnlySearchForFolderNamesProperty = DependencyProperty.Register(
            nameof(OnlySearchForFolderNames),
            typeof(bool),
            typeof(FoldersTreeControl),
            new PropertyMetadata(false, OnOnlySearchForFolderNamesPropertyChanged));

        private static void OnOnlySearchForFolderNamesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FoldersTreeControl element))
            {
                return;
            }

            var val = (bool)e.NewValue;
            element.OnlySearchForFolderNamesPropertyChanged(val);

        }

        private void OnlySearchForFolderNamesPropertyChanged(bool val)
        {
            // Same as the other flag: skipped while Context is null and copied over by
            // BindContext.
            Context?.SetOnlySearchFolderNames(val);
        }
        /// <summary>
        /// Привязывает контекст к элементу
        /// </summary>
        internal void BindContext(FolderViewModel context)
        {
            // Assigned before the null check, so clearing Context also clears the DataContext.
            DataContext = context;
            if (context == null)
            {
                return;
            }

            // Property-changed callbacks fire only on change. Flags set before Context would never
            // reach the model without this copy.
            context.SetSearchByFolderName(SearchByFolderNames);
            context.SetOnlySearchFolderNames(OnlySearchForFolderNames);

            // After every Search, the model calls back into Context_OnRebuild.
            context.AddSearchCompletedHandler(Context_OnRebuild);
        }
        /// <summary>
        /// Контекст - модель с данными
        /// </summary>
        [Obfuscation(Exclude = true)]
        public FolderViewModel Context
        {
            get
            {
                return GetValue(ContextProperty) as FolderViewModel;
            }
            set => SetValue(ContextProperty, value);
        }
        /// <summary>
        /// property
        /// </summary>
        public static readonly DependencyProperty ContextProperty = DependencyProperty.Register(
            nameof(Context),
            typeof(FolderViewModel),
            typeof(FoldersTreeControl),
            new PropertyMetadata(null, OnContextPropertyChanged));

        private static void OnContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FoldersTreeControl element))
            {
                return;
            }

            var val = e.NewValue as FolderViewModel;
            element.BindContext(val);
        }

        private void Context_OnRebuild(object sender, System.EventArgs e)
        {
            ExpandRestore();
        }

        private void ExpandItems(FolderProxy folder, ItemContainerGenerator generator)
        {
            // Returns null when the container is not generated yet. One forced layout pass gives
            // it a chance to be created before the single retry.
            var container = (TreeViewItem)generator.ContainerFromItem(folder);

            if (container == null)
            {
                FolderTree.UpdateLayout();
                container = (TreeViewItem)generator.ContainerFromItem(folder);
            }

            if (container != null)
            {
                // A folder with no Parent is always expanded. Any other folder follows its model
                // IsExpanded.
                container.IsExpanded = folder.Parent == null || folder.IsExpanded;
                // Children are looked up in this container's generator. If no container was found,
                // the current generator is passed on unchanged.
                generator = container.ItemContainerGenerator;
            }

            foreach (FolderProxy item in folder.SubFolders)
            {
                ExpandItems(item, generator);
            }
        }

        private void ExpandRestore()
        {
            var generator = FolderTree.ItemContainerGenerator;
            // Reached only through the callback registered in BindContext, with the Context that
            // is bound at that time.
            var root = Context.GetFolderProxy();
            ExpandItems(root, generator);
        }

        /// <summary>
        /// handler
        /// </summary>
        [Obfuscation(Exclude = true)]
        private void ProcessSelectedItemChangedEvent(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // SetSelectedItem ignores items that are not FolderItems.
            Context.SetSelectedItem(FolderTree.SelectedItem);
        }
        /// <summary>
        /// handler
        /// </summary>
        [Obfuscation(Exclude = true)]
        private void ProcessSelectedItemReselectedEvent(object sender, MouseButtonEventArgs e)
        {
            // SelectedItemChanged does not fire when the already selected item is clicked again.
            // This handler makes a repeat selection still notify the model.
            Context.SetSelectedItem(FolderTree.SelectedItem);
        }

        /// <summary>
        /// handler
        /// </summary>
        [Obfuscation(Exclude = true)]
        private void ProcessItemExpandedEvent(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the TreeViewItem that actually expanded, because the routed event
            // bubbles up through its ancestor items.
            Context.SetItemExpanded(e.OriginalSource as TreeViewItem, expanded: true);
        }

        /// <summary>
        /// handler
        /// </summary>
        [Obfuscation(Exclude = true)]
        private void ProcessItemCollapsedEvent(object sender, RoutedEventArgs e)
        {
            Context.SetItemExpanded(e.OriginalSource as TreeViewItem, expanded: false);
        }
        /// <summary>
        /// handler
        /// </summary>
        [Obfuscation(Exclude = true)]
        private void RunSearch(object sender, RoutedEventArgs e)
        {
            // Passes the raw box text; Search itself handles blank text as clearing the search.
            Context.Search(SearchBox.Text);
        }
        /// <summary>
        /// handler
        /// </summary>
        [Obfuscation(Exclude = true)]
        private void ProcessSearch(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a search; other keys are ignored.
            if (e.Key != Key.Return)
            {
                return;
            }

            Context.Search(SearchBox.Text);
        }
    }
}
