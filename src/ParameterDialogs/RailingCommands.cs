/*
 * Registers the railing plugin's four commands, places them in the railings ribbon group and the
 * path context menu, and runs them. Execute wraps the create, manipulate and edit commands in a
 * ProgressCommand that runs on the active view, and all three get the same ManipulatorMode
 * instance. The options command instead opens the custom post dialog and saves its result.
 * OnPopupMenu and Execute share the isRunning flag, which tells whether creation was started from
 * a path's context menu. Reload subscribes to document events and registers stored post GUIDs, and
 * Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using M;
using TFlex.Command;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using System.Windows.Forms;
using WELBETOR.RalreRio.Plugins.Railings.Controls.CustomPosts;
using App.Fragments;
using App.Naming;
using Localization;
using j;
using l;
using c;
using CommandContext = App.Commands.MainPlugin;
using IPlugin = App.Commands.IDocumentHost;

namespace ParameterDialogs
{
    using Messages = global::Localization.Messages;
    using SettingKeys = global::Localization.SettingKeys;
    using RibbonGroups = global::Localization.RibbonGroups;
    using CommandCaptions = global::Localization.CommandCaptions;
    [App.Selection.Order(1)]
    internal class RailingCommands : M.PluginModule
    {
        /// <summary>
        /// Static, so it is shared by every instance; each constructor overwrites it and instance.
        /// </summary>
        static CommandContext host = null;
        public static RailingCommands instance;
        ProgressCommand runner;
        ManipulatorCommand command;
        App.Fragments.ManipulatorCommand activeCommand;
        FragmentEditCommand pendingCommand;
        /// <summary>
        /// Set by OnPopupMenu when the clicked object is a Path3D. Any later popup clears it, and
        /// so does the create command after it runs.
        /// </summary>
        bool isRunning = false;
        readonly IPathProvider pathProvider;
        readonly CustomPostStorage postStorage;
        readonly M.EventHub<DocumentEvent> documentEvents;

        /// <summary>
        /// The same object goes to every create, edit and manipulate command this module starts.
        /// </summary>
        readonly ManipulatorMode manipulatorMode = new ManipulatorMode();
        readonly c.ApplicationContext applicationContext;

        public static CommandContext Host
        {
            get
            {
                return host;
            }
            private set
            {
                host = value;
            }
        }

        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
            set
            {
                isRunning = value;
            }
        }

        public ProgressCommand Runner
        {
            get { return runner; }
            set { runner = value; }
        }

        public ManipulatorCommand Command
        {
            get { return command; }
            set { command = value; }
        }

        public App.Fragments.ManipulatorCommand ActiveCommand
        {
            get { return activeCommand; }
            set { activeCommand = value; }
        }

        public FragmentEditCommand PendingCommand
        {
            get { return pendingCommand; }
            set { pendingCommand = value; }
        }
        /// <summary>
        /// Метод запуска плагина
        /// </summary>
        /// <param name="ModulePlugin"></param>
        public RailingCommands(CommandContext ModulePlugin, c.ApplicationContext Components_) {
            RailingCommands.instance = this;
            Host = ModulePlugin;
            // Services are resolved once here; Reload and Dispose rely on documentEvents having
            // been set.
            pathProvider = Components_.Get<IPathProvider>();
            postStorage = Components_.Get<CustomPostStorage>();
            documentEvents = Components_.Get<M.EventHub<DocumentEvent>>();
            applicationContext = Components_;
            FragmentRegistry.Initialize(Components_);
        }

        public override IEnumerable<M.CommandDefinition> GetCommandDefinitions()
        {
            // These IDs are the ones that UpdateCommandState, Execute and the ribbon methods test;
            // each command gets two images from resource entries.
            yield return new M.CommandDefinition(M.CommandIds.CreateRailing, CommandCaptions.GetRailingCaption(), c.ImageHelper.ToImage(Railings.ResourceStrings.ImageEight), c.ImageHelper.ToImage(Railings.ResourceStrings.ImageNine));
            yield return new M.CommandDefinition(M.CommandIds.EditFragments, CommandCaptions.GetEditCaption(), c.ImageHelper.ToImage(Railings.ResourceStrings.ImageSix), c.ImageHelper.ToImage(Railings.ResourceStrings.ImageSeven));
            yield return new M.CommandDefinition(M.CommandIds.ManipulateFragments, CommandCaptions.GetManipulateCaption(), c.ImageHelper.ToImage(Railings.ResourceStrings.ImageFour), c.ImageHelper.ToImage(Railings.ResourceStrings.ImageFive));
            yield return new M.CommandDefinition(M.CommandIds.CustomPostOptions, CommandCaptions.GetCustomPostsCaption(), c.ImageHelper.ToImage(Railings.ResourceStrings.ImageOne), c.ImageHelper.ToImage(Railings.ResourceStrings.ImageTwo));

        }
        /// <summary>
        /// Добавление команды в контекстное меню контура
        /// </summary> 
        public override void OnPopupMenu(TrackingContextPopupMenuEventArgs args)
        {
            // Reset on every popup, so a true left over from an earlier path menu cannot carry
            // into a create command started elsewhere.
            isRunning = false;
            if (args.Object is Path3D)
            {
                // Inserted at the top of the menu, only for paths.
                args.Menu.Insert(0, M.CommandIds.CreateRailing, CommandCaptions.GetRailingCaption(), Host);
                isRunning = true;
            }
        }

        public override void Dispose()
        {
            // Undoes the subscription that Reload makes.
            documentEvents.Unsubscribe();
        }
        /// <summary>
        /// Метод запуска плагина
        /// </summary>
        public override void Reload()
        {
            // Each Reload call subscribes and registers the stored GUIDs again.
            documentEvents.Subscribe();
            this.LoadPostGuids();
        }
        /// <summary>
        /// Метод получения доступности команд
        /// </summary> 
        public override void UpdateCommandState(CommandUI ui)
        {
            // Only these four IDs are handled; any other command's state is left as it is.
            if (ui.ID == M.CommandIds.CreateRailing || ui.ID == M.CommandIds.EditFragments || ui.ID == M.CommandIds.ManipulateFragments || ui.ID == M.CommandIds.CustomPostOptions)
            {
                // && binds tighter than ||, so CustomPostOptions is always enabled, while the
                // other three need a document whose active view is a View3D.
                if ((ui.ID == M.CommandIds.CreateRailing || ui.ID == M.CommandIds.ManipulateFragments || ui.ID == M.CommandIds.EditFragments) && ui.Document != null && ui.Document.ActiveView is View3D || ui.ID == M.CommandIds.CustomPostOptions)
                {
                    ui.Enable();
                }
                else
                {
                    ui.Enable(false);
                }
            }
        }

        /// <summary>
        /// Метод для создания перил
        /// </summary>
        public override void Execute(Document Doc, int Cmd)
        {
            // Every create command starts in the Initial state.
            CommandState2 Ma = CommandState2.Initial;
            if (Cmd == M.CommandIds.CreateRailing)
            {
                // The selection is checked only when the command came from a path's context menu.
                if (isRunning)
                    BendLineBuilder.SelectionHasPath(Doc);


                // Each run creates a new command and runner and replaces the fields; the runner
                // drives the command on the document's active view.
                command = new ManipulatorCommand(Host, Doc, manipulatorMode, Ma, applicationContext);
                runner = new ProgressCommand(Host, Doc, command);

                runner.Run(Doc.ActiveView);
                // Cleared after Run returns, so a later create from the ribbon skips the selection
                // check.
                isRunning = false;
            }
            else if (Cmd == M.CommandIds.ManipulateFragments)
            {
                activeCommand = new App.Fragments.ManipulatorCommand(Host, Doc, applicationContext, manipulatorMode);
                runner = new ProgressCommand(Host, Doc, activeCommand);

                runner.Run(Doc.ActiveView);
            }
            else if (Cmd == M.CommandIds.EditFragments)
            {

                pendingCommand = new FragmentEditCommand(Host, Doc, manipulatorMode, applicationContext);
                runner = new ProgressCommand(Host, Doc, pendingCommand);


                runner.Run(Doc.ActiveView);
            }
            else if (Cmd == M.CommandIds.CustomPostOptions)
            {
                // The options command opens a dialog instead of a runner.
                PostsOptions();
            }
        }

        private void PostsOptions(string pathToOpen = null, string openedFileName = null)
        {
            // The library settings are read before the dialog, so their current root path seeds
            // the window.
            var libraryCore = pathProvider.GetLibrary();
            var dialog = applicationContext.Get<CreateNewCustomPostWindow>(new c.ValueArgument<string>(libraryCore.RootPath));
            dialog.ViewModel.SetFilePath(pathToOpen);
            dialog.ViewModel.Name = openedFileName;
            // A null result counts the same as false, and nothing is saved.
            var dialogResult = dialog.ShowDialog() ?? false;
            if (dialogResult == true)
            {
                // Обновляем корень пути сначала, потом сохраняем поля модели
                libraryCore.RootPath = dialog.ViewModel.RootPath;
                // The library root is saved before the post, so it stays updated even if the post
                // save below fails.
                pathProvider.SaveLibrary(libraryCore);
                try
                {
                    this.postStorage.Save(dialog.ViewModel.RootPath, dialog.ViewModel.SelectedPath, dialog.ViewModel.Name);
                }
                catch (LocalizedException)
                {
                    // A conflict shows a warning and reopens the dialog on the chosen path and
                    // name. Each retry is a nested call that releases its own dialog before the
                    // outer call releases the first one.
                    MessageBox.Show(Messages.GetSaveConflictText(), Messages.GetSaveConflictCaption(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    PostsOptions(dialog.ViewModel.SelectedPath, dialog.ViewModel.Name);
                }
                catch (Exception)
                {
                    // Any other failure is shown and logged, with no retry.
                    MessageBox.Show(Railings.ResourceStrings.TextTertiary, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.ForceWrite(Log.Severity.Error, Railings.ResourceStrings.TextTertiary);
                }
            }
            // Runs after both OK and cancel, and after any nested retry has finished.
            applicationContext.Release(dialog);
        }

        /// <summary>
        /// Обмен данных для кнопок создания перил
        /// </summary>
        /// <param name="RibbonPanel"></param>
        public override IEnumerable<M.RibbonItem> GetRibbonItems(String RibbonPanel)
        {
            // Yields nothing for any other panel.
            if (RibbonPanel == RibbonGroups.GetRailingsCaption())
            {
                yield return new M.RibbonItem(M.CommandIds.CreateRailing, CommandCaptions.GetRailingCaption());
                yield return new M.RibbonItem(M.CommandIds.EditFragments, CommandCaptions.GetEditCaption());
                yield return new M.RibbonItem(M.CommandIds.ManipulateFragments, CommandCaptions.GetManipulateCaption());
                yield return new M.RibbonItem(M.CommandIds.CustomPostOptions, CommandCaptions.GetCustomPostsCaption());
            }
        }
        /// <summary>
        /// Добавление плашек в меню
        /// </summary>
        /// <param name="ribbonGroup">Колонка для добавления плашек</param>
        public override void BuildRibbon(RibbonGroup ribbonGroup)
        {
            if (ribbonGroup.Caption == RibbonGroups.GetRailingsCaption())
            {
                // Edit, manipulate and options sit under the create button as its child buttons.
                RibbonButton ramping = ribbonGroup.AddButton(M.CommandIds.CreateRailing, CommandCaptions.GetRailingCaption(), Host);
                ramping.AddChildButton(M.CommandIds.EditFragments, CommandCaptions.GetEditCaption(), Host);
                ramping.AddChildButton(M.CommandIds.ManipulateFragments, CommandCaptions.GetManipulateCaption(), Host);
                ramping.AddChildButton(M.CommandIds.CustomPostOptions, CommandCaptions.GetCustomPostsCaption(), Host);
            }
        }

        private void LoadPostGuids()
        {
            // Without a settings provider there are no stored GUIDs to register.
            if (SettingsProvider.GetInstance() == null)
            {
                return;
            }

            string pluginName = SettingKeys.GetPluginName();  // Имя плагина (будет использоваться в качестве ключа)
            string subkeyName = SettingKeys.GetPostGuidsKey(); // Поле в словаре
            // The section is looked up by plugin name; if it is missing, the load ends.
            Dictionary<string, string> dic = SettingsProvider.GetInstance().GetStorage().GetSection(pluginName);
            if (dic == null)
            {
                return;
            }
            foreach (KeyValuePair<string, string> pair in dic)
            {
                // Dictionary keys are unique, so at most one entry matches the GUID key per call.
                if (!String.IsNullOrEmpty(pair.Key) && pair.Key == (subkeyName))
                {
                    if (!String.IsNullOrEmpty(pair.Value))
                    {
                        Guid guid;
                        // Values that are not valid GUID text, such as "abc", are skipped without
                        // a message.
                        if (Guid.TryParse(pair.Value, out guid))
                        {
                            PostRegistry.Register(guid);
                        }
                    }
                }
            }
        }
    }
}
