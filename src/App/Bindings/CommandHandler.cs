/*
 * Connects the stair tools to the host application. It supplies the ribbon button, the menu items
 * and the command-search entries, and it enables the tread command only while a 3D view is active.
 * When a command is launched, the constructor-built dictionary routes its id to a handler. The
 * tread handler gets a profile-selection command from the service locator, wraps it in a parameter
 * command that takes it as state, and runs the result on the active view. Each constructed handler
 * also records itself as the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using c;
using k;
using l;
using L;
using M;
using StairsFavorites;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using Bootstrap;
// 042's host plug-in layer under this part's names: the plug-in base (its order attribute) and its ribbon and menu
// entries, the running plug-in the commands receive; the stairs model the command may be handed (DocumentCache).
using Plugin = App.Selection.OrderAttribute;
using CommandProvider = App.Selection.ApplicationModule;
using CommandEntry = App.Commands.IdentifiedLabel;
using CommandDescriptor = App.Selection.ToolbarEntry;
using CommandContext = App.Commands.MainPlugin;
using DocumentCache = L.FavoriteCollection;
using FavoriteCollection = L.FavoriteCollection;
using CommandMode = k.CommandMode;
using CommandIds = k.CommandIds;

namespace App.Bindings
{
    [Plugin(2)]
    class CommandHandler : CommandProvider
    {
        static int _toolbarCommandId;
        static int _meshTreadCommandId;
        static int _externalStepCommandId;
        static int _addTreadsCommandId;
        static int _addPairLinkCommandId;
        static int _breakLinkCommandId;
        static int _calculateCommandId;

        private readonly CommandContext _documentController;
        private readonly ServiceLocator _kernel;
        /// <summary>
        /// Maps launchable command ids to their handlers; OpenDocument ignores any id without an
        /// entry here.
        /// </summary>
        private readonly IDictionary<int, Action<Document>> _actionDictionary;

        /// <summary>
        /// Favorites collection handed to every profile command; Dispose and each tread run set it
        /// back to null.
        /// </summary>
        private DocumentCache _getSourceLoadFormFabrikaOfLFM;

        private static CommandHandler _instatnce;

        /// <summary>
        /// Returns null until a handler has been constructed; if several are constructed, the most
        /// recent one is returned.
        /// </summary>
        public static CommandHandler Instance()
        {
            return _instatnce;
        }

        private static void SetInstatnce(CommandHandler plugin)
        {
            _instatnce = plugin;
        }

        public CommandHandler(ServiceLocator kernel, CommandContext documentController)
        {
            _kernel = kernel;
            _documentController = documentController;
            SetInstatnce(this);

            // Only the tread and stair ids are dispatched; the ribbon and search entries expose
            // just the tread id.
            _actionDictionary = new Dictionary<int, Action<Document>>
            {
                {CommandIds.MeshTread, RunMeshtread},
                {CommandIds.MeshStair, RunMeshstair},
            };
        }

        public override void Dispose()
        {
            _getSourceLoadFormFabrikaOfLFM = null;
        }

        public override void Start()
        {
            _toolbarCommandId = 348;
            _meshTreadCommandId = 349;
            _calculateCommandId = 350;
            _addTreadsCommandId = 351;
            _addPairLinkCommandId = 352;
            _breakLinkCommandId = 353;
            _externalStepCommandId = 354;
        }

        //Взаимодействие с контекстным меню
        public override void BindCommandUI(CommandUI commandUi)
        {
            // Only the tread command's enabled state is decided here; other ids keep whatever
            // state the host gives them.
            if (commandUi.ID == CommandIds.MeshTread)
            {
                // Both checks are needed: a null document or a non-3D active view disables the
                // button.
                if (commandUi.Document != null && commandUi.Document.ActiveView is View3D)
                {
                    commandUi.Enable();
                }
                else
                {
                    commandUi.Enable(false);
                }
            }
        }

        //Запуск Команд
        public override void OpenDocument(Document activeDocument, int commandId)
        {
            // TryGetValue means an unknown id silently does nothing instead of throwing.
            if (_actionDictionary.TryGetValue(commandId, out var action))
            {
                action.Invoke(activeDocument);
            }
        }

        // Создание кнопок
        public override IEnumerable<CommandEntry> FindCommands(string caption)
        {
            // The caption must exactly equal the localized tab name, so the entry is offered only
            // for that tab.
            if (caption == Localizer.EngineeringToolsTab())
            {
                yield return new CommandEntry(CommandIds.MeshTread, Labels.MeshTreadCaption());
            }
        }

        public override void AddRibbonGroup(RibbonGroup group)
        {
            if (group.Caption == Localizer.EngineeringToolsTab())
            {
                // The button is added only to the ribbon group whose caption matches the localized
                // tab name.
                group.AddButton(CommandIds.MeshTread, Labels.MeshTreadCaption(), _documentController, default(RibbonButtonStyle));
            }
        }

        public override IEnumerable<CommandDescriptor> GetMenuItems()
        {
            // Both menu items reuse the tread icon, loaded once at 16 and once at 32 pixels.
            yield return new CommandDescriptor(CommandIds.MeshTread, Labels.MeshTreadCaption(),
                new Icon(IconRegistry.Get(Labels.MeshTreadIcon()), 16, 16),
                new Icon(IconRegistry.Get(Labels.MeshTreadIcon()), 32, 32));
            yield return new CommandDescriptor(CommandIds.MeshStair, Labels.MeshStairCaption(),
                new Icon(IconRegistry.Get(Labels.MeshTreadIcon()), 16, 16),
                new Icon(IconRegistry.Get(Labels.MeshTreadIcon()), 32, 32));
        }

        public override void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs args)
        {
            base.OnPopupMenuShowing(args);
        }

        private void RunMeshtread(Document doc)
        {
            // Cleared before the profile is built, so the new profile command receives null rather
            // than a collection left from an earlier run.
            _getSourceLoadFormFabrikaOfLFM = null;
            // The profile must exist first because the parameter command takes it as its command
            // state.
            var profile = CreateProfile(doc, CommandMode.SelectFirstObject);
            // The result is cast to CustomCommand to call Run on the active view; the cast throws
            // if the locator resolves a different type.
            var cmd = CreateAddParsingStairs(doc, profile);
            ((CustomCommand)cmd).Run(doc.ActiveView);
        }

        private void RunMeshstair(Document doc)
        {
        }

        private ParameterCommand CreateAddParsingStairs(Document document, LcsTransformCommand commandState)
        {
            // The locator builds the command from the controller, the document and the given
            // profile, passed as its command state.
            return _kernel.Get<ParameterCommand>(new IArgument[]
            {
                new Argument<CommandContext>(_documentController),
                new Argument<Document>(document),
                new Argument<CommandState>(commandState)
            });
        }

        private LcsTransformCommand CreateProfile(Document document, CommandMode mode)
        {
            // The locator receives itself as an argument, alongside the controller, the document,
            // the current favorites collection and the selection mode.
            return _kernel.Get<LcsTransformCommand>(new IArgument[]
            {
                new Argument<CommandContext>(_documentController),
                new Argument<Document>(document),
                new Argument<ServiceLocator>(_kernel),
                new Argument<FavoriteCollection>(_getSourceLoadFormFabrikaOfLFM),
                new Argument<CommandMode>(mode)
            });
        }
    }
}
