using System.Collections.Generic;
using App.Selection;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace App.Extrusion
{
    /// <summary>
    /// 042's plug-in base (ApplicationModule: the host interface's members) under the names 049's ModelPlugin overrides:
    /// the start creates the operation providers, the command entries are the
    /// host's menu items, the features its object-type icons, a command sent on a document reaches OnDocumentUpdated, a
    /// proxy the host asks for comes from CreateProxyObject, an object changed reaches OnObjectChanged, a document the host
    /// opens reaches OnDocumentOpened (a new one reaches it through ApplicationModule's member of that name).
    /// </summary>
    public abstract class PluginBase : ApplicationModule
    {
        public abstract void Initialize();

        public abstract IEnumerable<CommandEntry> GetCommands();

        public abstract void ApplyCommandUI(CommandUI commandUI);

        public abstract void OnDocumentUpdated(Document document, int commandId);

        public abstract IEnumerable<PluginFeature> GetFeatures();

        public virtual ProxyObject CreateProxyObject(Document document, System.IntPtr handle, int typeId) => null;

        /// <summary>A document created in the host (the host interface has no member of its own for it).</summary>
        public virtual void OnDocumentCreated(DocumentEventArgs args)
        {
        }

        public virtual void OnObjectChanged(ObjectEventArgs args)
        {
        }

        public override void Start() => Initialize();

        public override void BindCommandUI(CommandUI commandUI) => ApplyCommandUI(commandUI);

        public override void OpenDocument(Document document, int commandId) => OnDocumentUpdated(document, commandId);

        public override IEnumerable<ToolbarEntry> GetMenuItems() => GetCommands();

        public override IEnumerable<IconItem> GetToolbars() => GetFeatures();

        public override ProxyObject CreateProxy(Document document, System.IntPtr handle, int typeId) => CreateProxyObject(document, handle, typeId);

        public override void OnObjectEvent(ObjectEventArgs args) => OnObjectChanged(args);

        /// <summary>A document the host opened.</summary>
        public override void OnDocumentChanged(DocumentEventArgs args) => OnDocumentOpened(args);
    }
}
