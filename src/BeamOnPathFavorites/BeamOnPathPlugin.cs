/*
 * Registers a plugin with the Ninject container and implements it. The plugin adds three
 * beam-building commands to the ribbon, the Beams menu and the scene context menu, and enables the
 * main command only for a 3D view. It sends each executed command to one of two builders.
 * Context-menu entries are chosen from the clicked object and the current selection, by group type
 * or by a text attribute that refers to another object in the document. Each builder copies
 * matching selected objects into a PathCommand helper, sets its build mode, and runs a
 * BeamsOnPathCommand on the active view.
 */
namespace BeamOnPathFavorites {
    using System.Collections.Generic;
    using System.Drawing;
    using global::a;
    using global::c;
    using D;
    using E;
    using G;
    using M;
    using global::m;
    using N;
    using Ninject.Modules;
    using NLog;
    using TFlex;
    using TFlex.Command;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using global::WELBETOR.RalreRio.Beams.Profiles.Storage.Extensions;
    using global::WELBETOR.RalreRio.Plugins.Beams.Models.Beams.Abstractions;
    using PluginModuleAttribute = App.Selection.CommandMarkerAttribute;
    using PluginAttribute = App.Selection.OrderAttribute;
    using IPlugin = App.Commands.IDocumentHost;
    using MDocumentManager = App.Commands.MainPlugin;
    using HostContext = Bootstrap.IResolver;
    using IConfigurationManager = Profiles.IRecordRepository;
    using DocumentEventArgs = TFlex.DocumentEventArgs;
    using CommandResource = App.Selection.ToolbarEntry;
    using CommandMenuItem = App.Commands.IdentifiedLabel;
    using BeamCommandHelper = BeamOnPathFavorites.PathCommand;
    using Resources2 = BeamOnPathFavorites.PathResources;
    using global::WELBETOR.RalreRio.Plugins.Beams.OnPath;
    
    /// <summary>
    /// Сервис инициализации плагина "Балки на пути".
    /// </summary>
    [PluginModule]
    internal class PluginBindingModule : NinjectModule {
        public override void Load() {
            // Singleton scope makes the container hand out one shared plugin instance. The factory
            // binding below has no scope, so Ninject's default transient scope creates a new
            // factory on each resolution.
            this.Bind<IPlugin>().To<BeamOnPathPlugin>().InSingletonScope();
            // The beams' maker the command resolves.
            this.Bind<IBeamsOnPathFactory>().To<BeamsOnPathFactory>();
        }
    }
    
    /// <summary>
    /// Плагин "Балки на пути".
    /// </summary>
    [Plugin(3)]
    internal class BeamOnPathPlugin : PluginBase {
        /// <summary>
        /// Compared with an object's GroupType cast to int. An object with this value or
        /// ProfileOperationGroupType enables the selected-paths entry in the context menu.
        /// </summary>
        private const int OperationGroupType = 70;
        
        private const int ProfileOperationGroupType = 143;
        
        /// <summary>
        /// Selected objects of this group type are passed to FragmentProfiles.HasProfileModels,
        /// which decides whether they carry profile models.
        /// </summary>
        private const int FragmentGroupType = 201;
        
        private const RibbonButtonStyle LargeButtonStyle = (RibbonButtonStyle)1;
        
        public BeamOnPathPlugin(ILogger logger, MDocumentManager documentManager, HostContext hostContext, IConfigurationManager configurationManager) : 
                base(logger, documentManager, hostContext, configurationManager) {
        }
        
        public override void Initialize() {
        }
        
        /// <summary>
        /// Обновление состояния команды.
        /// </summary>
        /// <param name="e">Аргументы события.</param>
        public override void UpdateCommandState(CommandUI e) {
            // Only the BeamsOnPath command is handled here. The state of the other two ids is not
            // changed by this method.
            if (e.ID != CommandIds.BeamsOnPath) {
                return;
            }
            // Enabled only when a document is open and its active view is a View3D. Having no
            // document, or any other kind of view, disables the command.
            e.Enable((e.Document != null) && (e.Document.ActiveView is View3D));
        }
        
        public override void OnSessionInitialized(SessionInitializedEventArgs args) {
        }
        
        public override void Terminate() {
        }
        
        public override void OnDocumentOpened(DocumentEventArgs args) {
        }
        
        public override void OnDocumentClosed(DocumentEventArgs args) {
        }
        
        public override void OnDocumentSaving(DocumentEventArgs args) {
        }
        
        public override void OnDocumentSaved(DocumentEventArgs args) {
        }
        
        public override void OnDocumentActivated(DocumentEventArgs args) {
        }
        
        public override IEnumerable<CommandResource> GetRibbonIcons() {
            // All three commands get the same icon image at 16 and 32 pixels. Because this is an
            // iterator, the entries are built only when the caller enumerates them.
            yield return new CommandResource(CommandIds.BeamsOnPath, CommandTexts.BeamsOnPath(), new Icon(IconLoader.A(TrimIcons.BeamsOnPath()), 16, 16), new Icon(IconLoader.A(TrimIcons.BeamsOnPath()), 32, 32));
            yield return new CommandResource(CommandIds.BeamsOnSelectedPaths, Resources2.BuildBeamsOnPath(), new Icon(IconLoader.A(TrimIcons.BeamsOnPath()), 16, 16), new Icon(IconLoader.A(TrimIcons.BeamsOnPath()), 32, 32));
            yield return new CommandResource(CommandIds.BeamsOnProfileModels, Resources2.BuildBeamsOnProfiles(), new Icon(IconLoader.A(TrimIcons.BeamsOnPath()), 16, 16), new Icon(IconLoader.A(TrimIcons.BeamsOnPath()), 32, 32));
        }
        
        /// <summary>
        /// Регистрация обработчика контекстного меню сцены.
        /// </summary>
        /// <param name="args">Аргументы события.</param>
        public override void AddContextMenuItems(TrackingContextPopupMenuEventArgs args) {
            // The base entries are added first, so the inserts below at index 0 place this
            // plugin's items above them.
            base.AddContextMenuItems(args);
            if (args.Object != null) {
                // When the right-clicked object itself has either operation group type, only the
                // selected-paths entry is offered and the selection is not examined.
                if (((int)(args.Object.GroupType) == OperationGroupType) || ((int)(args.Object.GroupType) == ProfileOperationGroupType)) {
                    args.Menu.Insert(0, CommandIds.BeamsOnSelectedPaths, Resources2.BuildBeamsOnPath(), HostPlugin);
                    return;
                }
            }
            // Null entries in the selection are skipped. Each other object is classified by group
            // type first, then by its text attribute.
            ModelObject[] selectedObjects = args.Document.Selection.GetAllObjects();
            bool selected3Dbeam = false;
            bool hasProfileModels = false;
            foreach (ModelObject selectedObject in selectedObjects) {
                if (selectedObject == null) {
                    continue;
                }
                if (((int)(selectedObject.GroupType) == OperationGroupType) || ((int)(selectedObject.GroupType) == ProfileOperationGroupType)) {
                    selected3Dbeam = true;
                    continue;
                }
                if ((int)(selectedObject.GroupType) == FragmentGroupType) {
                    // A fragment does not stop the scan. Its result is OR-ed in, so one fragment
                    // with profile models is enough, and later fragments without them cannot clear
                    // the flag.
                    hasProfileModels |= FragmentProfiles.HasProfileModels(selectedObject);
                    continue;
                }
                // The attribute value is parsed as an ObjectId. An empty or unparsable value, or
                // an id with no matching object in the document, leaves the flag unchanged.
                string profileElementId = selectedObject.GetAttributes().GetTextAttributeIfExist(an.ApplicationSession.G());
                ObjectId maybeTypedProfile;
                if (!string.IsNullOrEmpty(profileElementId) && ObjectId.TryParse(profileElementId, out maybeTypedProfile)) {
                    if (args.Document.GetObjectById(maybeTypedProfile) != null) {
                        hasProfileModels = true;
                        // Breaking here stops the scan. Objects after this one are never checked,
                        // so selected3Dbeam reflects only the objects that came earlier.
                        break;
                    }
                }
            }
            if (selected3Dbeam) {
                args.Menu.Insert(0, CommandIds.BeamsOnSelectedPaths, Resources2.BuildBeamsOnPath(), HostPlugin);
            }
            // Both entries are inserted at index 0. When both apply, the profile-models entry is
            // inserted second and so appears above the selected-paths entry.
            if (hasProfileModels) {
                args.Menu.Insert(0, CommandIds.BeamsOnProfileModels, Resources2.BuildBeamsOnProfiles(), HostPlugin);
            }
        }
        
        /// <summary>
        /// Обработчик команд, вызываемых пользователем.
        /// </summary>
        /// <param name="document">Текущий документ.</param>
        /// <param name="commandIndex">Идентификатор команды.</param>
        private void BuildOnProfileModels(Document document, int commandIndex) {
            // OnCommandExecute sends every id except the two path commands here. Any id other than
            // BeamsOnProfileModels returns without effect.
            if (commandIndex != CommandIds.BeamsOnProfileModels) {
                return;
            }
            BeamCommandHelper commandHelper = new BeamCommandHelper(HostPlugin, DocumentAdapter.Wrap(document), Services);
            foreach (ModelObject modelObject in document.Selection.GetAllObjects()) {
                // Only selected Operations listed in ProfileOperations.Current() are added, and
                // every other object is ignored. The list is fetched again for each selected
                // object.
                if ((modelObject is Operation) && ProfileOperations.Current().Contains(modelObject as Operation)) {
                    commandHelper.AddOperation(modelObject);
                }
            }
            // The helper is filled and its mode set before the command is built around it and run
            // on the active view.
            commandHelper.SetMode(BeamBuildMode.ProfileModels);
            CustomCommand command = new BeamsOnPathCommand(HostPlugin, document, commandHelper);
            command.Run(document.ActiveView);
        }
        
        /// <summary>
        /// Обработчик команд, вызываемых пользователем.
        /// </summary>
        /// <param name="document">Текущий документ.</param>
        /// <param name="commandIndex">Идентификатор команды.</param>
        private void BuildOnPaths(Document document, int commandIndex) {
            // commandIndex is not checked here. Both BeamsOnPath and BeamsOnSelectedPaths build
            // from whatever Path3D objects are currently selected.
            ModelObject[] selectedObjects = document.Selection.GetAllObjects();
            List<Path3D> selectedContours = new List<Path3D>();
            foreach (ModelObject selectedObject in selectedObjects) {
                if (selectedObject is Path3D) {
                    selectedContours.Add(selectedObject as Path3D);
                }
            }
            BeamCommandHelper commandHelper = new BeamCommandHelper(HostPlugin, DocumentAdapter.Wrap(document), Services);
            // When the selection holds no Path3D, the helper stays empty, yet the command is still
            // created and run.
            selectedContours.ForEach((path) => {
                    commandHelper.AddPath(path);
            });
            commandHelper.SetMode(BeamBuildMode.Paths);
            CustomCommand command = new BeamsOnPathCommand(HostPlugin, document, commandHelper);
            command.Run(document.ActiveView);
        }
        
        /// <summary>
        /// Обработчик для пунктов меню и кнопок.
        /// </summary>
        protected override void OnCommandExecute(Document document, int commandIndex) {
            // Both path command ids share one builder. Every other id goes to
            // BuildOnProfileModels, which checks the id itself.
            if ((commandIndex == CommandIds.BeamsOnPath) || (commandIndex == CommandIds.BeamsOnSelectedPaths)) {
                this.BuildOnPaths(document, commandIndex);
                return;
            }
            this.BuildOnProfileModels(document, commandIndex);
        }
        
        /// <summary>
        /// Регистрация элементов в меню.
        /// </summary>
        /// <param name="subMenuCaption">Заголовок подменю.</param>
        public override IEnumerable<CommandMenuItem> CreateCommandItems(string subMenuCaption) {
            // Yields the single BeamsOnPath item only for the Beams submenu. Any other caption
            // yields an empty sequence.
            if (subMenuCaption == MenuCaptions.Beams()) {
                yield return new CommandMenuItem(CommandIds.BeamsOnPath, CommandTexts.BeamsOnPath());
            }
            yield break;
        }
        
        protected override void AddRibbonButtons(RibbonGroup group) {
            // Only the ribbon group captioned Beams receives the button, using the
            // LargeButtonStyle constant. Other groups are left unchanged.
            if (group.Caption == MenuCaptions.Beams()) {
                group.AddButton(CommandIds.BeamsOnPath, CommandTexts.BeamsOnPath(), HostPlugin, LargeButtonStyle);
            }
        }
        
        protected override void OnActivationChanged(bool needRestart) {
        }
    }
}
