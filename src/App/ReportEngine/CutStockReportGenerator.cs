/*
 * Turns a product structure into cut stock report items and writes them into an output document
 * through a template. GenerateItems visits every structure node and keeps what CreateItem returns.
 * CreateItem builds an item only for groups whose representative is an Operation, with one child
 * per group member. NumberItems then refreshes the items and gives codes to those that have a
 * transform. ApplyItemsToDocument opens the template and builds paged output inside one change
 * block.
 */
using App.Reports;
using E;
using App.Reports.Strings;
using System;
using System.Collections.Generic;
using TFlex;
using TFlex.Model;
using TFlex.Model.Data.ProductStructure;
using TFlex.Model.Model3D;

namespace App.ReportEngine
{

    public partial class CutStockReportGenerator : IReportGenerator, ICloneable
    {
        /// <summary>
        /// Items come out in the order the structure view visits its nodes, and null results are
        /// dropped. An empty structure gives an empty array.
        /// </summary>
        public static IProductItem[] GenerateItems(StructureView structure)
        {
            List<IProductItem> items = new List<IProductItem>();

            structure.ForEachNode(group =>
            {
                IProductItem item = CreateItem(group);
                if (item != null)
                    items.Add(item);
            });

            return items.ToArray();
        }

        public static IProductItem CreateItem(ElementGroup group)
        {
            IProductItem result = null;

            // Any group whose representative model is not an Operation yields null, so
            // GenerateItems leaves it out.
            if (group.Representative.Model != null && group.Representative.Model is Operation)
            {
                ItemNode reportItem = new ItemNode(group.Representative);
                reportItem.Position = 1;

                // Looks for the representative among the group members. It compares row ObjectIds
                // when the representative has a row, and otherwise compares model ObjectIds of
                // members that have no row.
                bool nodesHasSameOccOrDefOccParent = false;
                foreach (StructureNode2 parent in group.Items)
                {
                    if (group.Representative.Row != null)
                    {
                        if (parent.Row != null && parent.Row.ObjectId == group.Representative.Row.ObjectId)
                        {
                            nodesHasSameOccOrDefOccParent = true;
                            break;
                        }
                    }
                    else if (group.Representative.Model != null && parent.Row == null && parent.Model != null)
                    {
                        if (parent.Model.ObjectId == group.Representative.Model.ObjectId)
                        {
                            nodesHasSameOccOrDefOccParent = true;
                            break;
                        }
                    }
                }

                // When the representative is not among the members, it gets its own child first,
                // so it is still listed next to them.
                if (!nodesHasSameOccOrDefOccParent)
                {
                    ItemNode ownReportItem = new ItemNode(group.Representative);
                    ownReportItem.Position = 1;
                    reportItem.AddChild(ownReportItem);
                }

                foreach (StructureNode2 parent in group.Items)
                {
                    ItemNode cloneReportItem = new ItemNode(parent);
                    cloneReportItem.Position = 1;

                    // Applies only to members that have a row and a non-empty title. A member with
                    // the same title as the parent but a different row from the representative
                    // sets the parent Position to the parent's Count plus one, read before that
                    // member is added.
                    if (!String.IsNullOrEmpty(cloneReportItem.Title) && parent.Row != null)
                    {
                        if (group.Representative.Row != null && cloneReportItem.Title == reportItem.Title && group.Representative.Row != parent.Row)
                        {
                            reportItem.Position = reportItem.Count + 1;
                        }
                    }

                    reportItem.AddChild(cloneReportItem);
                }

                result = reportItem;
            }
            return result;
        }

        #region IReportGenerator Members
        public object WpfPropsControl
        {
            get { return null; }
        }

        public string Name
        {
            get { return StringTable.GetText182(); }
        }

        public string Comment
        {
            get { return BomFieldNames.GetReportComment(); }
        }
        #endregion

        /// <summary>
        /// Refresh runs before Transform is read, so the check sees current data, and items without
        /// a transform get no code. Codes count down: with three kept items, the first gets the
        /// prefix plus "3", then "2", then "1".
        /// </summary>
        public void NumberItems(IProductItem[] items)
        {
            List<IProductItem> sortedItems = new List<IProductItem>();

            foreach (IProductItem item in items)
            {
                item.Refresh();
                if (item.Transform != null)
                {
                    sortedItems.Add(item);
                }
            }

            int sorted = sortedItems.Count;

            foreach (IProductItem item in sortedItems)
            {
                item.Code = StringTable.GetText183() + sorted.ToString();
                sorted--;
            }
        }

        public void ApplyItemsToDocument(IProductItem[] items, Document outputDocument, string templatePath, ParameterStore detail)
        {
            // If the template can't be opened, the method returns before the output document is
            // touched.
            Document template = Application.OpenDocument(templatePath, false);

            if (template == null)
                return;

            // Begin, apply and end wrap the whole build in one named undo step.
            // MergeTwoTailUndoBlocks then joins the last two undo blocks.
            outputDocument.BeginChanges(BomFieldNames.GetReportUndoName());

            new ReportBuilder(template, outputDocument).BuildPagedReport(items, detail);

            outputDocument.ApplyChanges();
            outputDocument.EndChanges();
            outputDocument.MergeTwoTailUndoBlocks();

            // The template is opened only to read from, so it is closed and disposed once the
            // build is done.
            template.Close();
            template.Dispose();
        }
    }
}
