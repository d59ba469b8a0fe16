/*
 * A ribbon module that offers two commands. Code07 loads the current profile edit context through
 * BeamProfileManager, and Code08 opens the profile selection window. A selection notifier also
 * replaces the held context whenever it delivers a save context, and Dispose removes that
 * subscription. When the document tied to the held context is renamed, dimension variables are
 * read from it back into the section and saved, or the rename is refused if the expected page is
 * missing. Closing that document drops the context. The host plugin is kept in a static field so
 * that ribbon buttons can reference it.
 */
namespace ProfilePlugin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using a;
    using A;
    using c;
    using E;
    using j;
    using K;
    using k;
    using Localization;
    using M;
    using m;
    using NLog;
    using App.Commands;
    using App.Selection;
    using Bootstrap;
    using Logging;
    using TFlex;
    using TFlex.Command;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using WELBETOR.RalreRio.Beams.Profiles.UI.Windows;
    using SelectionEventSource = App.Events.IChangeNotifier;
    using SelectionEventArgs = App.Events.ChangeEventArgs;
    using BeamProfileData = DocumentAccess.ProfileEditContext;
    using BeamProfileChangedArgs = DocumentAccess.ProfileSaveContext;
    using BeamProfile = Status.SteelSection;
    using ProfileSelection = BeamProfileCatalogUi.BeamProfileCatalogViewModel;
    using ProfileKind = BeamProfileCatalogUi.TypeFilter;
    using ServiceContainer = ProfileUpdating.KernelHolder;
    using ResourceStrings = App.Commands.ResourceStrings;
    [Order(2)]
    class BeamProfilePlugin : ApplicationModule
    {
        private readonly IResolver services;
        private readonly ILogger log;
        private readonly SelectionEventSource selectionSource;
        /// <summary>
        /// This is null until Code07 or a selection event sets it. The rename and close handlers
        /// act only when its document, returned by B(), is the event's document.
        /// </summary>
        private BeamProfileData profileData;
        /// <summary>
        /// Static, so GetMainPlugin serves every instance; the last constructed plug-in sets it.
        /// </summary>
        private static MainPlugin pluginHost;

        /// <summary>
        /// The host is stored first, and the resolver is handed to ServiceContainer.A before
        /// anything is resolved. The handler subscribed here is the same delegate that Dispose
        /// removes.
        /// </summary>
        public BeamProfilePlugin(MainPlugin plugin, IResolver container, ILogger logger) {
            SetMainPlugin(plugin);
            services = container;
            ServiceContainer.A(services);
            log = logger;
            selectionSource = services.Resolve<SelectionEventSource>();
            selectionSource.A(OnSelectionChanged);
        }

        public override
        void OpenDocument(Document paramDocument, Int32 paramInt) {
            try {
                // Any exception from either command is logged and then shown as a generic error
                // box, so it does not propagate into the host.
                if (paramInt == CommandCodes.Code07) {
                    BeamProfileManager CreateProfile = services.Resolve<BeamProfileManager>();
                    profileData = CreateProfile.GetBeamProfile();
                }
                if (paramInt == CommandCodes.Code08) OpenProfileLibrary();
            }
            catch (System.Exception ex) {
                LoggerExtensions.LogError(log, StringTable.Text07(), ex);
                System.Windows.Forms.MessageBox.Show(StringResources.GetErrorMessage());
            }
        }

        public override
        void OnDocumentRenamed(DocumentEventArgs param) {
            // With no held context, the null-conditional gives null, so no real document matches
            // and the handler returns early.
            if (profileData?.B() != param.Document) return;
            var isContain = false;
            // The document counts as containing the page if any area's page is named Text08; the
            // first match ends the search.
            foreach (var areaKey in param.Document.GetAreas()) {
                if (areaKey.Page.Name == StringTable.Text08()) {
                    isContain = true;
                    break;
                }
            }
            if (isContain == true) {
                // The Text09 variable gates the write-back. When it is 0, nothing is copied or
                // saved, but the confirmation box below still appears. Each dimension field then
                // takes its own variable, and the whole section is passed to SetBeamProfile.
                if (DimensionCalculator.GetVariableValue(param.Document, StringTable.Text09()) != 0 && profileData != null) {
                    profileData.A().Dimensions.Width = DimensionCalculator.GetVariableValue(param.Document, StringTable.Text10());
                    profileData.A().Dimensions.Height = DimensionCalculator.GetVariableValue(param.Document, StringTable.Text11());
                    profileData.A().Dimensions.BarWidth = DimensionCalculator.GetVariableValue(param.Document, StringTable.Text12());
                    profileData.A().Dimensions.FlangeThickness = DimensionCalculator.GetVariableValue(param.Document, StringTable.Text13());
                    profileData.A().Dimensions.Radius = DimensionCalculator.GetVariableValue(param.Document, StringTable.Text14());
                    profileData.A().Dimensions.FlangeGradient = DimensionCalculator.GetVariableValue(param.Document, StringTable.Text15());
                    profileData.A().Dimensions.FlangeTransitionRadius = DimensionCalculator.GetVariableValue(param.Document, StringTable.Text16());
                    profileData.A().Dimensions.FlangeRadius = DimensionCalculator.GetVariableValue(param.Document, StringTable.Text17());
                    services.Resolve<BeamProfileManager>().SetBeamProfile(profileData?.A());
                }
                System.Windows.Forms.MessageBox.Show(MessageFormatter.Format(MessageKeys.M(), profileData?.A()?.Description?.Name));
            }
            else {
                // Without the page, the user is told first and then the rename is refused through
                // Cancel.
                System.Windows.Forms.MessageBox.Show(MessageFormatter.Format(MessageKeys.m(), profileData?.A()?.Description?.Name));
                param.Cancel = true;
            }
        }

        public override void OnDocumentClosed(DocumentEventArgs eventArgs) {
            // The context is kept unless the closing document is the one it belongs to.
            if (profileData?.B() != eventArgs.Document) return;
		    profileData = null;
        }
        public override IEnumerable<ToolbarEntry> GetMenuItems() {
            // Each entry pairs a command code with a caption, a 16-pixel icon and a 32-pixel icon.
            // The icons are built again every time the sequence is enumerated.
            yield return new ToolbarEntry(CommandCodes.Code07, RibbonCommandKeys.h(), new System.Drawing.Icon(IconLoader.A(ImageKeys.B()), 16, 16), new System.Drawing.Icon(IconLoader.A(ImageKeys.b()), 32, 32));
            yield return new ToolbarEntry(CommandCodes.Code08, StringResources.GetButtonCaption(), new System.Drawing.Icon(IconLoader.A(ImageResources.GetPrimaryBitmap()), 16, 16), new System.Drawing.Icon(IconLoader.A(ImageResources.GetSecondaryBitmap()), 32, 32));
        }

        public override void AddRibbonGroup(RibbonGroup group) {
            // Buttons are added only to the group whose caption equals
            // ResourceStrings.TooltipText; every other group is left unchanged.
            if (group.Caption == ResourceStrings.TooltipText) {
                group.AddButton(CommandCodes.Code07, GetMainPlugin(), default(RibbonButtonStyle));
                group.AddButton(CommandCodes.Code08, GetMainPlugin(), default(RibbonButtonStyle));
            }
        }
        /// <summary>
        /// These are the two command IDs that BindCommandUI handles.
        /// </summary>
        private static readonly Int32[] commandIds = new Int32[] { CommandCodes.Code07, CommandCodes.Code08 };
        public override IEnumerable<IdentifiedLabel> FindCommands(String cmdName) {
            // The same two command labels are returned for that one name, and nothing for any
            // other name.
            if (cmdName == ResourceStrings.TooltipText) {
                yield return new IdentifiedLabel(CommandCodes.Code07, RibbonCommandKeys.h());
                yield return new IdentifiedLabel(CommandCodes.Code08, StringResources.GetButtonCaption());
            }
        }
        public static MainPlugin GetMainPlugin() {
            return pluginHost;
        }
        private static void SetMainPlugin(MainPlugin value) {
            pluginHost = value;
        }

        public override void Start() {
        }

        public override void BindCommandUI(CommandUI commandUi) {
            // Commands outside commandIds return here without their enabled state being touched.
            if (!commandIds.Contains(commandUi.ID)) return;

            if (commandUi.Document != null && commandUi.Document.ActiveView is View3D) {
                commandUi.Enable(true);
                return;
            }
            // This line is reached only for listed IDs, so Contains is true and the command is
            // enabled, just as in the 3D-view branch.
            commandUi.Enable(commandIds.Contains(commandUi.ID));
        }

        private void OpenProfileLibrary() {
            try {
                // The selection model is created with a null initial section and then passed to
                // the window. Two flags are set false and the filter is set to BeamData before the
                // modal show. Errors are only logged here, with no message box.
                var initialBeamProfileProvider = services.A<ProfileSelection>(new ParameterValue<BeamProfile>(null));
                var beamDataViewModel = services.A<SelectBeamProfileWindow>(new ParameterValue<ProfileSelection>(initialBeamProfileProvider));
                beamDataViewModel.A(false);
                beamDataViewModel.a(false);
                beamDataViewModel.A((ProfileKind?)ProfileKind.BeamData);
                beamDataViewModel.ShowDialog();
            }
            catch (System.Exception ex) {
                LoggerExtensions.LogError(log, StringTable.Text07(), ex);
            }
        }
        private void OnSelectionChanged(object sender, SelectionEventArgs eventArgs) {
            // Payloads that are not save contexts are ignored and the current context stays. A
            // save context replaces the held one with a new edit context built from its three
            // parts.
            BeamProfileChangedArgs selectProfileCustom = eventArgs.A() as BeamProfileChangedArgs;
            if (selectProfileCustom != null) {
                profileData = new BeamProfileData(selectProfileCustom.A(), selectProfileCustom.a(), selectProfileCustom.B());
            }
        }
        public override void Dispose() {
            // Removes the same handler the constructor added, so the notifier stops calling this
            // module.
            selectionSource.a(OnSelectionChanged);
        }
    }
}
