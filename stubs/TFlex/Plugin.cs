// Stand-in of the CAD host's API (see README).
// The host calls the protected hooks; the public members below marked "host side" are how the stand-in host does it.
using System;
using System.Collections.Generic;
using System.Drawing;
using TFlex.Command;
using TFlex.Model;

namespace TFlex
{
    public abstract class Plugin
    {
        private readonly PluginFactory factory;

        protected Plugin(PluginFactory factory)
        {
            this.factory = factory;
            Application.Plugins.Add(this);
        }

        public string Name => factory?.Name;

        /// <summary>Host side: the commands the plug-in registered, by id.</summary>
        public Dictionary<int, RegisteredCommand> Commands { get; } = new Dictionary<int, RegisteredCommand>();

        /// <summary>Host side: the object type icons the plug-in registered, by id.</summary>
        public Dictionary<int, Icon> ObjectTypeIcons { get; } = new Dictionary<int, Icon>();

        public void RegisterCommand(int id, string caption, Icon smallIcon, Icon largeIcon)
        {
            Commands[id] = new RegisteredCommand(id, caption, smallIcon, largeIcon);
        }

        public void RegisterObjectTypeIcon(int id, Icon icon)
        {
            ObjectTypeIcons[id] = icon;
        }

        protected virtual void OnInitialize() { }
        protected virtual void OnSessionInitialized(SessionInitializedEventArgs args) { }
        protected virtual void OnCreateTools() { }
        protected virtual void OnUpdateCommand(CommandUI cmdUI) { }
        protected virtual void OnCommand(Document document, int id) { }
        protected virtual void OnExited() { }
        protected virtual void SavingDocumentEventHandler(DocumentEventArgs args) { }
        protected virtual void NewDocumentCreatedEventHandler(DocumentEventArgs args) { }
        protected virtual void DocumentOpenEventHandler(DocumentEventArgs args) { }
        protected virtual void DocumentSavedEventHandler(DocumentEventArgs args) { }
        protected virtual void ClosingDocumentEventHandler(DocumentEventArgs args) { }
        protected virtual void TrackingContextPopupMenuEventHandler(TrackingContextPopupMenuEventArgs args) { }
        protected virtual void ObjectChangedEventHandler(ObjectEventArgs args) { }
        protected virtual void ShowingImportDialogEventHandler(ShowingImportExportDialogEventArgs args) { }
        protected virtual void ImportDialogShownEventHandler(ImportExportDialogShownEventArgs args) { }
        protected virtual ProxyObject CreateObject(Document document, IntPtr handle, int id) => null;

        /// <summary>Host side: the plug-in's object for a type id the host meets (as on a document load); null when it makes none.</summary>
        public ProxyObject CreateProxy(Document document, IntPtr handle, int id) => CreateObject(document, handle, id);

        /// <summary>Host side: an object of the document changed.</summary>
        public void ObjectChanged(ObjectEventArgs args) => ObjectChangedEventHandler(args);

        /// <summary>Host side: start-up, first stage.</summary>
        public void Initialize() => OnInitialize();

        /// <summary>Host side: start-up, second stage.</summary>
        public void SessionInitialized(SessionInitializedEventArgs args) => OnSessionInitialized(args);

        /// <summary>Host side: start-up, third stage.</summary>
        public void CreateTools() => OnCreateTools();

        /// <summary>Host side: asks the plug-in for the state of a command before showing or running it.</summary>
        public CommandUI UpdateCommand(int id)
        {
            var ui = new CommandUI(id);
            OnUpdateCommand(ui);
            return ui;
        }

        /// <summary>Host side: runs a command by id; a command the plug-in leaves disabled does not run.</summary>
        public bool RunCommand(Document document, int id)
        {
            if (!UpdateCommand(id).Enabled) return false;
            OnCommand(document, id);
            return true;
        }

        /// <summary>Host side: the host is closing.</summary>
        public void Exit()
        {
            OnExited();
            Application.Plugins.Remove(this);
        }

        /// <summary>Host side: the user closes a document; the plug-in is told first, and when it cancels, the document stays open.</summary>
        public bool CloseDocument(Document document)
        {
            var args = new DocumentEventArgs(document);
            ClosingDocumentEventHandler(args);
            if (args.Cancel) return false;
            document.Close();
            return true;
        }

        /// <summary>Host side: the host's import dialog is about to show.</summary>
        public void ShowImportDialog(ShowingImportExportDialogEventArgs args) => ShowingImportDialogEventHandler(args);

        internal void RaiseNewDocumentCreated(DocumentEventArgs args) => NewDocumentCreatedEventHandler(args);
        internal void RaiseShowingImportDialog(ShowingImportExportDialogEventArgs args) => ShowingImportDialogEventHandler(args);
        internal void RaiseImportDialogShown(ImportExportDialogShownEventArgs args) => ImportDialogShownEventHandler(args);
    }
}
