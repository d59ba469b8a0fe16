using System;
using System.Collections.Generic;
using App.Commands;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace App.Selection
{
    /// <summary>
    /// Base for a host module; only the abstract members are required, the hooks do nothing by
    /// default.
    /// </summary>
    public abstract class ApplicationModule : IDocumentHost, IDisposable
    {
        public abstract void Dispose();

        public abstract void Start();

        public abstract void BindCommandUI(CommandUI _ui);

        public abstract void OpenDocument(Document io, int cx);

        public abstract IEnumerable<ToolbarEntry> GetMenuItems();

        public virtual void OnSessionInitialized(SessionInitializedEventArgs e)
        {

        }
        public virtual void Stop()
        {
        }
        public virtual void OnDocumentOpened(DocumentEventArgs e)
        {
        }
        public virtual void OnDocumentClosed(DocumentEventArgs e)
        {
        }

        public virtual void OnDocumentSaved(DocumentEventArgs e)
        {
        }
        public virtual void OnDocumentRenamed(DocumentEventArgs e)
        {

        }
        public virtual void OnDocumentChanged(DocumentEventArgs e)
        {
            
        }

        public virtual void AddRibbonGroup(RibbonGroup e)
        {
        }

        public virtual IEnumerable<IdentifiedLabel> FindCommands(string groupName)
        {
            // Modules with no commands return an empty sequence, never null.
            return Array.Empty<IdentifiedLabel>();
        }

        public virtual void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs e)
        {
        }

        public virtual void OnObjectEvent(ObjectEventArgs e)
        {
        }

        /// <summary>
        /// Null means this module creates no proxy for the object.
        /// </summary>
        public virtual ProxyObject CreateProxy(Document doc, IntPtr hObj, int Id)
        {
            return null;
        }

        public virtual IEnumerable<IconItem> GetToolbars()
        {
            return Array.Empty<IconItem>();
        }

        public virtual void OnImportExportDialogShowing(ShowingImportExportDialogEventArgs e)
        {
            
        }

        public virtual void OnImportExportDialogShown(ImportExportDialogShownEventArgs e)
        {
            
        }
    }
}
