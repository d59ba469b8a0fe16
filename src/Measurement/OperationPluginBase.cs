/*
 * Abstract base for a host application module that reacts to context-menu requests on model
 * operations. Derived classes supply the lifecycle, command and document hooks. When a popup menu
 * opens, selected and clicked operations are resolved into point-pick results and stored in
 * collectedItems. Other operations may add a menu entry instead. The collected results are
 * consumed while a document is processed and cleared afterwards. OpenDocument, OnPopupMenuShowing
 * and Dispose all share that list.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Measurement
{
    public abstract class OperationPluginBase : App.Selection.ApplicationModule
    {
        protected readonly ILogger logger;
        protected readonly App.Commands.MainPlugin pluginHost;
        protected readonly Bootstrap.IResolver context;
        protected readonly Profiles.IRecordRepository repository;
        /// <summary>
        /// Filled only by OnPopupMenuShowing. It is emptied at the start of each popup, after every
        /// OpenDocument call, and on Dispose.
        /// </summary>
        protected readonly List<J.PointPickResult> collectedItems;

        protected OperationPluginBase(ILogger logger, App.Commands.MainPlugin pluginHost, Bootstrap.IResolver context, Profiles.IRecordRepository repository)
            : base(logger, pluginHost, context, repository)
        {
            this.logger = logger;
            this.pluginHost = pluginHost;
            this.context = context;
            this.repository = repository;
            collectedItems = new List<J.PointPickResult>();
        }

        #region PluginBase
        /// <summary>
        /// Calls M.ModelSession.b() before the derived hook. The finally block clears the collected
        /// results even if processing throws, so they never carry over to a later call.
        /// </summary>
        public override void OpenDocument(Document document, int eventType)
        {
            try
            {
                M.ModelSession.b();

                OnProcessDocument(document, eventType);
            }
            finally
            {
                collectedItems.Clear();
            }
        }
        public override void AddRibbonGroup(RibbonGroup ribbonGroup)
        {
            OnAddRibbonGroup(ribbonGroup);
        }
        public override void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs args)
        {
            // Starts fresh so the list reflects only the current popup's selection.
            collectedItems.Clear();

            var selectedObjects = args.Document.Selection.GetAllObjects();
            var objectSelected = args.Object;

            var selectedOperations = new List<Operation>();

            for (var index = 0; index < selectedObjects.Length; index++)
            {
                if (selectedObjects[index] is Operation) selectedOperations.Add(selectedObjects[index] as Operation);
            }

            // The clicked object is added on top of the selection, so an operation that is both
            // selected and clicked is queued twice.
            if (objectSelected != null && objectSelected is Operation)
                selectedOperations.Add(objectSelected as Operation);

            // With no operations, the method returns before any menu change, leaving
            // collectedItems empty.
            if (selectedOperations.Count <= 0) return;

            bool beamsSelected = false;

            foreach (var operation in selectedOperations)
            {
                Operation firstOperation = null;

                // The helper reports a status and fills firstOperation through the ref argument.
                // Found and NestedFragment share the same handling path.
                switch (G.OperationHelper.A(operation, ref firstOperation, true))
                {
                    case G.OperationStatus.Found:
                    case G.OperationStatus.NestedFragment:
                        {
                            // Uses the document's first coordinate system. ElementAt(0) throws
                            // ArgumentOutOfRangeException if the document has none.
                            var workPlane = i.LcsFactory.Create(firstOperation, Document3D.GetLCSs(args.Document).ElementAt(0));
                            var matchedProfile = G.OperationHelper.CreatePickResult(firstOperation, repository, workPlane.GetOrigin());

                            if (matchedProfile == null) break;
                            
                            // Deduplicates by ObjectId, so an operation reached twice (for
                            // example, selected and clicked) yields one entry.
                            if (collectedItems.Find(item => item.C().ObjectId == matchedProfile.C().ObjectId) != null) break;

                            collectedItems.Add(matchedProfile);
                            beamsSelected = true;

                            break;
                        }
                    default:
                        {
                            // Any other status falls through to here. Each ExternalOperation with
                            // TypeID 1 inserts a menu entry at position 0, one insertion per
                            // matching operation.
                            if (operation is ExternalOperation && (operation as ExternalOperation).TypeID == 1)
                            {
                                args.Menu.Insert(0, M.MenuLocations.BZL, E.IconCatalog2.ib(), pluginHost);
                            }
                            break;
                        }
                }

            }
        }
        #endregion

        #region PluginProtectBase
        /// <summary>
        /// Clears the collected results before handing cleanup to the derived class with disposing
        /// set to true.
        /// </summary>
        public override void Dispose()
        {
            collectedItems.Clear();
            ReleaseResources(true);
        }
        #endregion

        /// <summary>
        /// These host members are redeclared abstract, so every concrete module must provide them.
        /// </summary>
        public abstract override void Start();
        public abstract override void BindCommandUI(CommandUI commandUI);
        public abstract override void OnSessionInitialized(SessionInitializedEventArgs args);
        public abstract override void Stop();

        public abstract override void OnDocumentOpened(DocumentEventArgs args);
        public abstract override void OnDocumentClosed(DocumentEventArgs args);
        public abstract override void OnDocumentRenamed(DocumentEventArgs args);
        public abstract override void OnDocumentSaved(DocumentEventArgs args);
        public abstract override void OnDocumentChanged(DocumentEventArgs args);

        public abstract override IEnumerable<App.Selection.ToolbarEntry> GetMenuItems();

        /// <summary>
        /// Called by OpenDocument inside its try block, while collectedItems still holds the last
        /// popup's results.
        /// </summary>
        protected abstract void OnProcessDocument(Document document, int eventType);

        public abstract override IEnumerable<App.Commands.IdentifiedLabel> FindCommands(string key);

        /// <summary>
        /// Called by AddRibbonGroup, which only forwards the group to this hook.
        /// </summary>
        protected abstract void OnAddRibbonGroup(RibbonGroup ribbonGroup);

        /// <summary>
        /// Called by Dispose with true after collectedItems has been cleared.
        /// </summary>
        protected abstract void ReleaseResources(bool disposing);

    }
}
