/*
 * Registers a group of toolbar and ribbon commands with the host application, keeps the parent
 * entry enabled only for 3D views, and builds the objects that carry out a child command when it
 * is launched. GetCommandDefinitions and BuildRibbon list the same ten child commands under one
 * parent, in the same order and with the same captions. RunCommand accepts only ids from the set
 * built in the constructor. For an accepted id it creates a new builder, a model, a command that
 * receives the model and builder, and a host that wraps the command, then runs the host on the
 * document's active view. The latest command and host stay in fields until the next accepted
 * launch replaces them.
 */
using System;
using System.Collections.Generic;
using App.Strings;
using ParameterDialogs;
using RodConnectionCommands;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace RodConnections
{
    [m.mD(2)]
    public class FragmentPlugin : m.RodConnectionsPluginBase
    {
        /// <summary>
        /// The host created by the latest accepted RunCommand call, and the object that is actually
        /// run; each branch overwrites it.
        /// </summary>
        private App.Commands.ToolCommand commandHost;
        /// <summary>
        /// The command the current host wraps; every branch sets it together with commandHost, so
        /// both come from the same launch.
        /// </summary>
        private MarkingCommand command;
        /// <summary>
        /// Ids RunCommand will handle. The parent id BZx is not in the set, so launching the parent
        /// does nothing here. The set is filled once in the constructor and not changed anywhere in
        /// this class.
        /// </summary>
        private readonly HashSet<int> commandIds;
        /// <summary>
        /// The plugin object from the constructor; it is passed to every builder, command and host,
        /// and given to each ribbon button.
        /// </summary>
        private readonly App.Commands.MainPlugin context;
        /// <summary>
        /// The container from the constructor; it is passed on to the builder, to each command and
        /// to two of the models.
        /// </summary>
        private readonly c.ServiceContainer services;
        /// <summary>
        /// Rebuilt for each accepted launch from the launching document, so each command gets a
        /// builder made for the document it runs in.
        /// </summary>
        private RodConnectionBuilder builder;

        /// <summary>
        /// The constructor of the command plugin, which will be created and initialized after the start of the plugin
        /// </summary>
        /// <param name="plugin">Plugin object, which can be used to configure the plugin and command groups</param>
        public FragmentPlugin(App.Commands.MainPlugin plugin, c.ServiceContainer ioc)
        {
            context = plugin;
            services = ioc;
            // Runs during construction with the same container the plugin keeps, so it has
            // happened before any command can be launched.
            Q.ProjectSource.SetServices(services);
            commandIds = new HashSet<int>
            {
                M.SharedCommandIds.BZY,
                M.SharedCommandIds.BZy,
                M.SharedCommandIds.BZZ,
                M.SharedCommandIds.BZz,
                M.SharedCommandIds.BzA,
                M.SharedCommandIds.BzD,
                M.SharedCommandIds.Bzd,
                M.SharedCommandIds.Bza,
                M.SharedCommandIds.BzB,
                M.SharedCommandIds.Bzb,
                M.SharedCommandIds.BzC,
                M.SharedCommandIds.Bzc
            };
        }

        /// <summary>
        /// Function called when configuring the user interface.
        /// </summary>
        public override IEnumerable<m.ToolbarCommand> GetCommandDefinitions()
        {
            // The parent entry comes first. Its caption here comes from StringTable, while its
            // ribbon button in BuildRibbon takes E.BeamCommandCaptions.d(). Each entry passes two
            // image resources, and BZY passes the same resource for both.
            yield return new m.ToolbarCommand(M.SharedCommandIds.BZx, StringTable.GetString553(), c.IconLoader.A(UiImages.ImageResource13), c.IconLoader.A(UiImages.ImageResource14));
            // The ten child entries below match the AddChildButton calls in BuildRibbon in order
            // and caption, so add or remove a command in both places.
            yield return new m.ToolbarCommand(M.SharedCommandIds.BZY, E.ResourceStrings.Nt(), c.IconLoader.A(UiImages.ImageResource03), c.IconLoader.A(UiImages.ImageResource03));
            yield return new m.ToolbarCommand(M.SharedCommandIds.BZZ, E.ResourceStrings.nj(), c.IconLoader.A(UiImages.ImageResource07), c.IconLoader.A(UiImages.ImageResource08));
            yield return new m.ToolbarCommand(M.SharedCommandIds.BZy, E.ResourceStrings.nk(), c.IconLoader.A(UiStrings.BitmapResource01), c.IconLoader.A(UiStrings.BitmapResource02));
            yield return new m.ToolbarCommand(M.SharedCommandIds.BZz, E.ResourceStrings.Ns(), c.IconLoader.A(UiImages.ImageResource01), c.IconLoader.A(UiImages.ImageResource02));
            yield return new m.ToolbarCommand(M.SharedCommandIds.Bzd, E.ResourceStrings.oL(), c.IconLoader.A(UiImages.ImageResource09), c.IconLoader.A(UiImages.ImageResource10));
            yield return new m.ToolbarCommand(M.SharedCommandIds.BzD, E.ResourceStrings.ol(), c.IconLoader.A(UiImages.ImageResource11), c.IconLoader.A(UiImages.ImageResource12));
            yield return new m.ToolbarCommand(M.SharedCommandIds.BzB, E.ResourceStrings.pR(), c.IconLoader.A(UiImages.ImageResource19), c.IconLoader.A(UiImages.ImageResource20));
            yield return new m.ToolbarCommand(M.SharedCommandIds.Bza, E.ResourceStrings.pq(), c.IconLoader.A(UiImages.ImageResource17), c.IconLoader.A(UiImages.ImageResource18));
            yield return new m.ToolbarCommand(M.SharedCommandIds.BzA, E.ResourceStrings.Nu(), c.IconLoader.A(UiImages.ImageResource05), c.IconLoader.A(UiImages.ImageResource06));
            yield return new m.ToolbarCommand(M.SharedCommandIds.Bzc, E.ResourceStrings.oS(), c.IconLoader.A(UiImages.ImageResource15), c.IconLoader.A(UiImages.ImageResource16));
        }

        /// <summary>
        /// Functions that are performed when the plugin is closed
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Functions that are performed when the plugin is started
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// Function called when configuring the state of buttons.
        /// </summary>
        public override void UpdateCommandState(CommandUI commandUI)
        {
            // Only the parent entry's state is set here; the child ids pass through without being
            // touched.
            if (commandUI.ID == M.SharedCommandIds.BZx)
            {
                // A null document short-circuits before ActiveView is read. The entry is enabled
                // only when a document is open and its active view is a 3D view; any other view,
                // or no document, disables it.
                if (commandUI.Document != null && commandUI.Document.ActiveView is View3D)
                {
                    commandUI.Enable();
                }
                else
                {
                    commandUI.Enable(false);
                }
            }
        }

        /// <summary>
        /// Functions called to launch a command.
        /// </summary>
        public override void RunCommand(Document document, int commandId)
        {
            // Ids outside the set, including the parent BZx, return here before a new builder is
            // created, so the previous builder, command and host are left in place.
            if (!commandIds.Contains(commandId))
            {
                return;
            }

            // A new builder for the launching document replaces the previous one before any branch
            // runs.
            builder = new RodConnectionBuilder(context, services, document);
            // Worked out once and passed unchanged to the command constructor in every branch
            // below.
            var id = a.DocumentHelper.a(document);
            // Every branch follows the same pattern: a new model of a type specific to the
            // command, a command built from context, id, services, that model and the builder, and
            // a host built from context, document and that command.
            if (commandId == M.SharedCommandIds.BZY)
            {
                SectionCalculator model = new SectionCalculator();
                command = new ProfileDualCommand(context, id, services, model, builder);
                commandHost = new RodDetailCommand(context, document, command);
            }
            if (commandId == M.SharedCommandIds.BZZ)
            {
                SectionModel model = new SectionModel();
                command = new RodConnectionCommand(context, id, services, model, builder);
                commandHost = new RodFaceCommandHost(context, document, command);
            }
            if (commandId == M.SharedCommandIds.BZy)
            {
                ReportModel model = new ReportModel();
                command = new RodFaceCommand(context, id, services, model, builder);
                commandHost = new RodSketchCommandHost(context, document, command);
            }
            if (commandId == M.SharedCommandIds.BZz)
            {
                ProfileParameters model = new ProfileParameters();
                command = new ProfileSelectionCommand(context, id, services, model, builder);
                commandHost = new RodSelectionCommand(context, document, command);
            }
            if (commandId == M.SharedCommandIds.BzA)
            {
                NotifyingFlag model = new NotifyingFlag();
                command = new ProfileOperationCommand(context, id, services, model, builder);
                commandHost = new RodPropertiesCommand(context, document, command);
            }
            if (commandId == M.SharedCommandIds.BzD)
            {
                SectionViewModel model = new SectionViewModel();
                command = new RodJointCommand(context, id, services, model, builder);
                commandHost = new RodProfileCommandHost(context, document, command);
            }
            if (commandId == M.SharedCommandIds.Bzd)
            {
                ConnectionViewModel model = new ConnectionViewModel();
                command = new RodSketchCommand(context, id, services, model, builder);
                commandHost = new RodJointCommandHost(context, document, command);
            }
            if (commandId == M.SharedCommandIds.BzB)
            {
                // This model and RodConnectionModel are the only two that take the services
                // container.
                RodConnectionViewModel model = new RodConnectionViewModel(services);
                command = new ProfileConnectionPanel(context, id, services, model, builder);
                commandHost = new ProfileCommand(context, document, command);
            }
            if (commandId == M.SharedCommandIds.Bza)
            {
                RodViewModel model = new RodViewModel();
                command = new SimpleConnectionPanel(context, id, services, model, builder);
                commandHost = new FeatureCommand(context, document, command);
            }
            if (commandId == M.SharedCommandIds.Bzc)
            {
                RodConnectionModel model = new RodConnectionModel(services);
                command = new RodProfileCommand(context, id, services, model, builder);
                commandHost = new RodDialogView(context, document, command);
            }
            // Runs the host set by the matching branch, on the document's active view. The command
            // reaches the host only through its constructor.
            commandHost.Run(document.ActiveView);
        }

        /// <summary>
        /// Function called when configuring the user interface.
        /// </summary>
        public override void BuildRibbon(RibbonGroup group)
        {
            // Buttons are added only to the group whose caption matches M.RibbonGroupCaptions.C(); other groups are
            // left untouched.
            if (group.Caption == M.RibbonGroupCaptions.C())
            {
                // The parent button uses BZx, the same id whose state UpdateCommandState sets from
                // the active view.
                RibbonButton ribbonButton = group.AddButton(M.SharedCommandIds.BZx, E.BeamCommandCaptions.d(), context, default(RibbonButtonStyle));
                // The children are added in the same order as the entries in
                // GetCommandDefinitions.
                ribbonButton.AddChildButton(M.SharedCommandIds.BZY, E.ResourceStrings.Nt(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.BZZ, E.ResourceStrings.nj(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.BZy, E.ResourceStrings.nk(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.BZz, E.ResourceStrings.Ns(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.Bzd, E.ResourceStrings.oL(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.BzD, E.ResourceStrings.ol(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.BzB, E.ResourceStrings.pR(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.Bza, E.ResourceStrings.pq(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.BzA, E.ResourceStrings.Nu(), context, default(RibbonButtonStyle));
                ribbonButton.AddChildButton(M.SharedCommandIds.Bzc, E.ResourceStrings.oS(), context, default(RibbonButtonStyle));
            }
        }

        /// <summary>
        /// The string is compared with the ribbon group caption, not parsed. On a match the parent
        /// command's label is yielded; otherwise the sequence is empty. Because this is an
        /// iterator, the comparison runs only when the result is enumerated.
        /// </summary>
        public override IEnumerable<M.MenuCommandLabel> FindCommandsByName(string jsonContent)
        {
            if (jsonContent == M.RibbonGroupCaptions.C())
            {
                yield return new M.MenuCommandLabel(M.SharedCommandIds.BZx, E.BeamCommandCaptions.d());
            }
        }
    }
}
