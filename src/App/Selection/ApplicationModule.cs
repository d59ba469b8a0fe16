/*
 * Base for sub-plug-ins hosted by MainPlugin. It offers a constructor that stores shared services,
 * four abstract members every module must supply, and virtual hooks for session, document, ribbon,
 * menu, object and import/export events. Each virtual hook does nothing by default, and the
 * sequence-returning ones yield empty arrays, so a module overrides only the events it handles.
 */
using System;
using System.Collections.Generic;
using App.Commands;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace App.Selection
{
    public abstract class ApplicationModule : IDocumentHost, IDisposable
    {
        /// <summary>
        /// A sub-plug-in's start: the container gives it the logger, the running plug-in (supplied by MainPlugin as
        /// it resolves its hosts), the container itself and the profile repository. The sub-plug-ins use the last three.
        /// </summary>
        protected ApplicationModule(NLog.ILogger logger, MainPlugin mainPlugin, Bootstrap.IResolver systemStorage, Profiles.IRecordRepository coordinateService)
        {
            MainPlugin = mainPlugin;
            SystemStorage = systemStorage;
            CoordinateService = coordinateService;
        }

        /// <summary>
        /// Leaves MainPlugin, SystemStorage and CoordinateService null, so a module built this way
        /// cannot use them.
        /// </summary>
        protected ApplicationModule()
        {
        }

        protected MainPlugin MainPlugin { get; }

        protected Bootstrap.IResolver SystemStorage { get; }

        protected Profiles.IRecordRepository CoordinateService { get; }

        /// <summary>
        /// Passes true to Dispose(bool). The base overload does nothing, so modules release their
        /// resources by overriding it.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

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

        /// <summary>
        /// Returns an empty sequence for any group name unless overridden.
        /// </summary>
        public virtual IEnumerable<IdentifiedLabel> FindCommands(string groupName)
        {
            return Array.Empty<IdentifiedLabel>();
        }

        public virtual void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs e)
        {
        }

        public virtual void OnObjectEvent(ObjectEventArgs e)
        {
        }

        /// <summary>
        /// Returns null unless overridden, so callers get no proxy for the given document, handle
        /// and Id.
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
