/*
 * Backs the documentation settings window by holding the products tree, report items table and
 * report settings view models it is given, and keeping the tree and the table in step. Items added
 * to or removed from the tree are added to or removed from the table. Selecting a tree node or a
 * table row highlights that group's parts in the 3D model through a MarkManager. Each new
 * highlight disposes the previous manager, and Dispose clears the last one.
 */
namespace App.ReportEngine {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using App.Reports;
    using WELBETOR.RalreRio.Plugins.Documentation.Ui.Controls.ProductsTree;
    using TFlex.Model.Model3D.Visual;
    using ObjectId = TFlex.Model.ObjectId;
    [SuppressMessage("Performance","CA1852:Seal internal types",Justification="Used via WPF reflection or binding")]
    public class DocumentationSettingsViewModel:DependencyObject,IDisposable
    {
        /// <summary>
        /// Text for the select-all check box, set once in the constructor from the localized
        /// resources; the getter returns null while no value is set.
        /// </summary>
        public static readonly DependencyProperty SelectAllTextProperty=DependencyProperty.Register(
            nameof(SelectAllText),
           typeof(String),
           typeof(DocumentationSettingsViewModel));

        private ProductsTreeViewModel _productsTree;

        [Obfuscation(Exclude = true)]
        public String SelectAllText {
            get {
                return GetValue(SelectAllTextProperty)?.ToString();
            }
            private set {
                SetValue(SelectAllTextProperty,value);
            }
        }
        public ProductsTreeViewModel GetProductsTree()=>_productsTree;
        private void SetProductsTree(ProductsTreeViewModel productsTree) => _productsTree=productsTree;
        private ItemTable _reportItemsTable;
        public ItemTable GetReportItemsTable()=>_reportItemsTable;
        private void SetReportItemsTable(ItemTable reportItemsTable)=>_reportItemsTable=reportItemsTable;

        private ReportSettingsViewModel _reportSettings;
        public ReportSettingsViewModel GetReportSettings() => _reportSettings;
        private void SetReportSettings(ReportSettingsViewModel reportSettings) => _reportSettings=reportSettings;
        private readonly global::TFlex.Model.Document _document;
        /// <summary>
        /// Created up front so the first highlight has a manager to dispose; DisposeMarkManager
        /// sets it to null and SelectObject replaces it.
        /// </summary>
        private MarkManager _markManager=new MarkManager();

        public DocumentationSettingsViewModel(global::TFlex.Model.Document document,ModelStructure data,ProductsTreeViewModel productsTree,ItemTable reportItemsTable,ReportSettingsViewModel reportSettings)
        {
            // Without a products tree, none of the tree handlers are attached and GetProductsTree
            // returns null; the table and settings are still stored.
            if(productsTree!=null)
            {
                SetProductsTree(productsTree);
                productsTree.LoadDocument(data);
                // The three subscriptions differ only in event-args type: node events highlight
                // the node, added items go into the report table and removed items are taken out
                // of it.
                productsTree.AddItemAdded(new EventHandler<NodeEventArgs>(ProductsTreeOnItemSelected));
                productsTree.AddItemAdded(new EventHandler<ItemAddedEventArgs>(ProductsTreeOnReportItemSelected));
                productsTree.AddItemAdded(new EventHandler<ItemRemovedEventArgs>(ProductsTreeOnReportItemUnselected));
            }
            SelectAllText=StringResources.LocalizedTextW;
            _document=document;
            SetReportItemsTable(reportItemsTable);
            GetReportItemsTable().AddSelectionChanged(new EventHandler<ItemSelectedEventArgs>(ReportItemTableOnReportItemSelected));

            SetReportSettings(reportSettings);
        }
        private void ReportItemTableOnReportItemSelected(object sender,ItemSelectedEventArgs e)
        {
            // Takes the first tree node whose group representative's Id equals the selected item's
            // Identifier; when none matches, the current highlight stays as it is.
            var group=GetProductsTree().Nodes.Select(node=>node.GetNode()).FirstOrDefault(item=>item.Representative().Id==e.GetItem().Identifier());if(group!=null)SelectObject(group);
        }
        private void ProductsTreeOnItemSelected(object sender,NodeEventArgs e)=>SelectObject(e.GetNode());
        /// <summary>
        /// Replaces the highlight by resolving the representative's ObjectId, then each item's, in
        /// the document. Null ids and objects that are not Object3D are skipped. So a
        /// representative with two items, one of which has a null id, gives at most two marks, all
        /// in Style.Select.
        /// </summary>
        private void SelectObject(ElementGroup group)
        {
            DisposeMarkManager();_markManager=new MarkManager();
            var objectIds=new ObjectId[]{group.Representative().Model.ObjectId}.Concat(group.Items.Select(item=>item.Model.ObjectId)).ToArray();List<KeyValuePair<global::TFlex.Model.Model3D.Object3D,MarkManager.Style>> marks=new(objectIds.Length);
            foreach(var id in objectIds)
            {
                if(id==null)continue;var obj=_document.GetObjectById(id);if(obj!=null&&obj is global::TFlex.Model.Model3D.Object3D object3D)marks.Add(new(object3D,MarkManager.Style.Select));
            }
            _markManager.Add(marks);
        }
        public void Dispose()
        {
            DisposeMarkManager();
        }
        /// <summary>
        /// Removes the marks from the model before disposing; nulling the field makes a second call
        /// do nothing.
        /// </summary>
        private void DisposeMarkManager()
        {
            if(_markManager!=null)
            {
                _markManager.Remove();_markManager.Dispose();_markManager=null;
            }
        }
        private void ProductsTreeOnReportItemUnselected(object sender,ItemRemovedEventArgs e)
        {
            GetReportItemsTable().RemoveItem(e.GetItem());
        }
        private void ProductsTreeOnReportItemSelected(object sender,ItemAddedEventArgs e)
        {
            GetReportItemsTable().AddItem(e.GetItem());
        }
    }
}
