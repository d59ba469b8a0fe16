/*
 * Wraps an ObjectHolder that fills a collapsible container and re-raises its notifications as this
 * control's own events, with this panel as sender. The holder's selected, deselected and removed
 * handlers feed ItemExpanded, ItemCollapsed and ItemSelected. Caption reads and writes the
 * holder's caption.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using App.Controls;
using Dialogs;

namespace App.Fragments
{
    [DesignTimeVisible(true)]
    [Category("WELBETOR.RalreRio.Math.Core.Container")]
    [Description("Collapsible object holder")]
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public partial class CollapsiblePanel : BaseContainer
    {
        public event ObjectHolder.SelectionHandler ItemExpanded;

        public event ObjectHolder.SelectionHandler ItemCollapsed;

        /// <summary>
        /// Raised when the holder reports an item removed, carrying that item's id.
        /// </summary>
        public event ObjectHolder.RemovalHandler ItemSelected;

        public CollapsiblePanel()
        {
            this.InitializeComponent();
        }

        public string Caption
        {
            get { return this.objectHolderCollapsibleControlBase.Caption; }
            set { this.objectHolderCollapsibleControlBase.Caption = value; }
        }

        private void ObjectHolder_ExpandButtonClicked(object sender, uint id)
        {
            this.ItemExpanded?.Invoke(this, id);
        }

        private void ObjectHolder_ItemRemoved(object sender, uint id)
        {
            this.ItemSelected?.Invoke(this, id);
        }

        private void ObjectHolder_CollapseButtonClicked(object sender, uint id)
        {
            this.ItemCollapsed?.Invoke(this, id);
        }
    }
}
