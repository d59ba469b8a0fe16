/*
 * Declares a disposable host that is started and stopped and bound to a command UI. It receives
 * session, document, object, popup-menu and import/export dialog events as callbacks. It also
 * supplies menu items, toolbars, ribbon groups and command lookups by text to the surrounding
 * application.
 */
using System;
using System.Collections.Generic;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace App.Commands {
    public interface IDocumentHost : IDisposable {
        void Start();
        void BindCommandUI(CommandUI p0);
        void OnSessionInitialized(SessionInitializedEventArgs p0);
        void OpenDocument(Document p0, int p1);
        void Stop();
        void OnDocumentOpened(DocumentEventArgs p0);
        void OnDocumentClosed(DocumentEventArgs p0);
        void OnDocumentSaved(DocumentEventArgs p0);
        void OnDocumentRenamed(DocumentEventArgs p0);
        void OnDocumentChanged(DocumentEventArgs p0);
        IEnumerable<ToolbarEntry> GetMenuItems();
        void AddRibbonGroup(RibbonGroup p0);
        IEnumerable<IdentifiedLabel> FindCommands(string p0);
        void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs p0);
        void OnObjectEvent(ObjectEventArgs p0);
        /// <summary>
        /// Builds a proxy object from a document, a native pointer and an integer.
        /// </summary>
        ProxyObject CreateProxy(Document p0, IntPtr p1, int p2);
        IEnumerable<IconItem> GetToolbars();
        void OnImportExportDialogShowing(ShowingImportExportDialogEventArgs p0);
        void OnImportExportDialogShown(ImportExportDialogShownEventArgs p0);
    }
}
