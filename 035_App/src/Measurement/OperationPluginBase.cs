using NLog;
using System.Collections.Generic;
using System.Linq;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Measurement
{
    /// <summary>
    /// Base for operation plugins: gathers the beam profiles behind the selected operations while
    /// the context menu is built and empties that list after each processed document.
    /// </summary>
    public abstract class OperationPluginBase : PluginBase
    {
        protected readonly ILogger logger;
        protected readonly M.CommandHost pluginHost;
        protected readonly c.AppContext context;
        protected readonly D.ModelRepository repository;
        protected readonly List<f.ModelItem> collectedItems;

        protected OperationPluginBase(ILogger logger, M.CommandHost pluginHost, c.AppContext context, D.ModelRepository repository)
        {
            this.logger = logger;
            this.pluginHost = pluginHost;
            this.context = context;
            this.repository = repository;
            collectedItems = new List<f.ModelItem>();
        }

        #region PluginBase
        /// <summary>
        /// The collected items are cleared in the finally block, so they last only until the next
        /// processed document, even when the override throws.
        /// </summary>
        public override void ProcessDocument(Document document, int eventType)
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
        /// <summary>
        /// Rebuilds the collected list from scratch on every context-menu request, so items from an
        /// earlier menu never leak in.
        /// </summary>
        public override void AddOperationMenuItems(TrackingContextPopupMenuEventArgs args)
        {
            collectedItems.Clear();

            var selectedObjects = args.Document.Selection.GetAllObjects();
            var objectSelected = args.Object;

            var selectedOperations = new List<Operation>();

            for (var index = 0; index < selectedObjects.Length; index++)
            {
                if (selectedObjects[index] is Operation) selectedOperations.Add(selectedObjects[index] as Operation);
            }

            // The object under the cursor is added besides the selection and may appear twice; the
            // ObjectId check below keeps the collected list free of duplicates.
            if (objectSelected != null && objectSelected is Operation)
                selectedOperations.Add(objectSelected as Operation);

            // Nothing selected is an operation, so no items are collected and no menu entry is
            // added.
            if (selectedOperations.Count <= 0) return;

            bool beamsSelected = false;

            foreach (var operation in selectedOperations)
            {
                Operation firstOperation = null;

                switch (G.OperationLookup.A(operation, ref firstOperation, true))
                {
                    case G.LookupStatus.Feature:
                    case G.LookupStatus.FeatureElement:
                        {
                            // Always uses the first coordinate system of the document; ElementAt
                            // throws if the document has none.
                            var workPlane = i.LcsFactory.A(firstOperation, Document3D.GetLCSs(args.Document).ElementAt(0));
                            var matchedProfile = G.OperationLookup.B(firstOperation, repository, workPlane.b());

                            // Breaks out of the switch only, so the loop goes on with the next
                            // operation.
                            if (matchedProfile == null) break;
                            
                            // Compares by ObjectId rather than by reference, so two items for the
                            // same profile count once.
                            if (collectedItems.Find(item => item.C().ObjectId == matchedProfile.C().ObjectId) != null) break;

                            collectedItems.Add(matchedProfile);
                            beamsSelected = true;

                            break;
                        }
                    default:
                        {
                            // Only an external operation whose TypeID equals 1 gets the menu
                            // entry, inserted at position 0 so it comes first; one entry is
                            // inserted per such operation.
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
        /// Clears the collected items before the subclass releases its own resources.
        /// </summary>
        public override void Dispose()
        {
            collectedItems.Clear();
            ReleaseResources(true);
        }
        #endregion

        public abstract override void Initialize();
        public abstract override void RegisterCommands(CommandUI commandUI);
        public abstract override void SessionInitialized(SessionInitializedEventArgs args);
        public abstract override void Terminate();

        public abstract override void DocumentOpened(DocumentEventArgs args);
        public abstract override void DocumentClosed(DocumentEventArgs args);
        public abstract override void SelectionChanged(DocumentEventArgs args);
        public abstract override void DocumentSaved(DocumentEventArgs args);
        public abstract override void DocumentModified(DocumentEventArgs args);

        public abstract override IEnumerable<CommandDescriptor> GetCommands();

        protected abstract void OnProcessDocument(Document document, int eventType);

        public abstract override IEnumerable<M.FoundItem> FindMatchingItems(string key);

        protected abstract void OnAddRibbonGroup(RibbonGroup ribbonGroup);

        protected abstract void ReleaseResources(bool disposing);

    }
}
