using WELBETOR.RalreRio.Plugins.Beams.Straight.Controls.Favorites;
using RalreRio.Commands.Lcs;
using Ninject.Modules;
using System.Resources;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using TFlex;
using TFlex.Model;
using TFlex.Command;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using System.Globalization;
using System.Linq;
using System.Drawing;
using Parameter = TFlex.Model.Parameter;

namespace App.Fragments
{
    [App.Selection.CommandMarker]
    internal class PluginBindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<App.Commands.IDocumentHost>().To<FragmentCommand>().InSingletonScope();
            Bind<IFeatureBuilderFactory>().To<FeatureBuilderFactory>();
        }
    }

    [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [DebuggerNonUserCode]
    internal class LocalizedResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager resourceManager = new global::RodConnections.PlaceholderResourceManager(global::x.StringResources.GetText0(), typeof(LocalizedResources).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal LocalizedResources()
        {
        }

        internal static string LocalizedText01
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText1(), resourceCulture); }
        }

        internal static string LocalizedText02
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText2(), resourceCulture); }
        }

        internal static string LocalizedText03
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText3(), resourceCulture); }
        }

        internal static string LocalizedText04
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText4(), resourceCulture); }
        }

        internal static string LocalizedText05
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText5(), resourceCulture); }
        }

        internal static string LocalizedText06
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText6(), resourceCulture); }
        }

        internal static string LocalizedText07
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText7(), resourceCulture); }
        }

        internal static string LocalizedText08
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText8(), resourceCulture); }
        }

        internal static string LocalizedText09
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText9(), resourceCulture); }
        }

        internal static string LocalizedText10
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText10(), resourceCulture); }
        }

        internal static string LocalizedText11
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText11(), resourceCulture); }
        }

        internal static string LocalizedText12
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText12(), resourceCulture); }
        }

        internal static string LocalizedText13
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText13(), resourceCulture); }
        }

        internal static string LocalizedText14
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText14(), resourceCulture); }
        }

        internal static string LocalizedText15
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText15(), resourceCulture); }
        }

        internal static string LocalizedText16
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText16(), resourceCulture); }
        }

        internal static string LocalizedText17
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText17(), resourceCulture); }
        }

        internal static string LocalizedText18
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText18(), resourceCulture); }
        }

        internal static string LocalizedText19
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText19(), resourceCulture); }
        }

        internal static string LocalizedText20
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText20(), resourceCulture); }
        }

        internal static string LocalizedText21
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText21(), resourceCulture); }
        }

        internal static string LocalizedText22
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText22(), resourceCulture); }
        }

        internal static string LocalizedText23
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText23(), resourceCulture); }
        }

        internal static string LocalizedText24
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText24(), resourceCulture); }
        }

        internal static string LocalizedText25
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText25(), resourceCulture); }
        }

        internal static string LocalizedText26
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText26(), resourceCulture); }
        }

        internal static string LocalizedText27
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText27(), resourceCulture); }
        }

        internal static string LocalizedText28
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText28(), resourceCulture); }
        }

        internal static string LocalizedText29
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText29(), resourceCulture); }
        }

        internal static string LocalizedText30
        {
            get { return ResourceManager.GetString(global::x.StringResources.GetText30(), resourceCulture); }
        }
    }

    [App.Selection.Order(1)]
    internal class FragmentCommand : m.StraightBeamPluginBase
    {
        private List<Fragment3D> _fragments;

        public FragmentCommand(NLog.ILogger logger, App.Commands.MainPlugin service, Bootstrap.IResolver serviceContext, Profiles.IRecordRepository settings) : base(logger, service, serviceContext, settings)
        {
            _fragments = new List<Fragment3D>();
        }

        public override void Initialize()
        {
        }

        public override void UpdateCommandState(CommandUI activeState)
        {
            if (activeState.ID == M.SharedCommandIds.BZO)
            {
                if (activeState.Document != null && activeState.Document.ActiveView is View3D)
                {
                    activeState.Enable(true);
                    return;
                }
                activeState.Enable(false);
            }
        }

        public override void OnSessionInitialized(SessionInitializedEventArgs e)
        {
        }

        public override void OnUnload()
        {
        }

        public override void OnDocumentCreated(DocumentEventArgs e)
        {
        }

        public override void OnDocumentClosed(DocumentEventArgs e)
        {
        }

        public override void OnDocumentActivated(DocumentEventArgs e)
        {
        }

        public override void OnDocumentDeactivated(DocumentEventArgs e)
        {
        }

        public override void OnDocumentSaved(DocumentEventArgs e)
        {
        }

        public override IEnumerable<App.Selection.ToolbarEntry> GetRibbonButtons()
        {
            yield return new App.Selection.ToolbarEntry(M.SharedCommandIds.BZO, E.BeamCommandCaptions.n(), new Icon(global::c.IconLoader.A(N.StringResources.Bl()), 16, 16), new Icon(global::c.IconLoader.A(N.StringResources.Bl()), 32, 32));
            yield return new App.Selection.ToolbarEntry(M.SharedCommandIds.BZo, E.BeamCommandCaptions.B(), new Icon(global::c.IconLoader.A(N.StringResources.Bl()), 16, 16), new Icon(global::c.IconLoader.A(N.StringResources.Bl()), 32, 32));
            yield return new App.Selection.ToolbarEntry(M.SharedCommandIds.Bzg, LocalizedResources.LocalizedText02, new Icon(global::c.IconLoader.A(N.StringResources.Bl()), 16, 16), new Icon(global::c.IconLoader.A(N.StringResources.Bl()), 32, 32));
        }

        protected override void AddRibbonButtons(RibbonGroup caption)
        {
            if (caption.Caption == M.RibbonGroupCaptions.B())
            {
                caption.AddButton(M.SharedCommandIds.BZO, bai, (RibbonButtonStyle)1);
            }
        }

        protected override void OnActiveChanged(bool cancelled)
        {
        }

        protected override void RunCommand(Document document, int commandId)
        {
            if (commandId == M.SharedCommandIds.BZO)
            {
                LcsPlacementCommand commandState = new LcsPlacementCommand(bai, global::a.DocumentHelper.a(document), baJ);
                new App.BeamSpacing.AutomenuCommand(bai, document, commandState).Run(document.ActiveView);
            }
            else if (commandId == M.SharedCommandIds.BZo)
            {
                LcsPlacementCommand placementCommand = new LcsPlacementCommand(bai, global::a.DocumentHelper.a(document), baJ);
                foreach (Fragment3D item in _fragments)
                {
                    placementCommand.AddOperation(item);
                }
                new App.BeamSpacing.AutomenuCommand(bai, document, placementCommand).Run(document.ActiveView);
            }
            else if (commandId == M.SharedCommandIds.Bzg)
            {
                FragmentCommand2 fragmentCommand = new FragmentCommand2(bai, global::a.DocumentHelper.a(document), baJ);
                fragmentCommand.SetFragments(_fragments);
                new App.BeamSpacing.AutomenuCommand(bai, document, fragmentCommand).Run(document.ActiveView);
            }
            baK.Clear();
        }

        public override IEnumerable<App.Commands.IdentifiedLabel> GetMenuItems(string commandName)
        {
            if (commandName == M.RibbonGroupCaptions.B())
            {
                yield return new App.Commands.IdentifiedLabel(M.SharedCommandIds.BZO, E.BeamCommandCaptions.n());
            }
        }

        public override void OnPopupMenuShowing(TrackingContextPopupMenuEventArgs e)
        {
            base.OnPopupMenuShowing(e);
            ModelObject[] allObjects = e.Document.Selection.GetAllObjects();
            _fragments = new List<Fragment3D>();
            ModelObject[] array = allObjects;
            foreach (ModelObject modelObject in array)
            {
                Fragment3D fragment;
                if ((fragment = (modelObject as Fragment3D)) != null)
                {
                    if (fragment.GetAttributes().GetTextAttributeIfExist(G.StraightBeamAttributeNames.adf) == global::D.StraightBeamTag.kO)
                    {
                        _fragments.Add(fragment);
                    }
                    continue;
                }
                if (modelObject is Node3D)
                {
                    e.Menu.Insert(0, M.SharedCommandIds.BZO, E.BeamCommandCaptions.n(), bai);
                    break;
                }
                TopolReference reference;
                if ((reference = modelObject as TopolReference) != null && reference.Topol.CreateReference().Topol is ModelVertex)
                {
                    e.Menu.Insert(0, M.SharedCommandIds.BZO, E.BeamCommandCaptions.n(), bai);
                    break;
                }
            }
            if (_fragments.Any())
            {
                e.Menu.Insert(0, M.SharedCommandIds.Bzg, LocalizedResources.LocalizedText02, bai);
            }
            if (_fragments.Count == 1)
            {
                e.Menu.Insert(0, M.SharedCommandIds.BZo, E.BeamCommandCaptions.B(), bai);
            }
        }
    }

    public class StraightBeamEditor
    {
        private readonly Profiles.IRecordRepository _context;

        public global::D.EditContext Profile { get; set; }

        public global::D.FixPointKind Kind { get; set; }

        public Parameter BeamParameter { get; set; }

        public ModelObject BeamObject { get; set; }

        public StraightBeamEditor()
        {
        }

        public StraightBeamEditor(Profiles.IRecordRepository context)
        {
            _context = context;
            Profile = global::i.ContextFactory.a(context);
            Kind = global::D.FixPointKind.RIGHT;
            BeamParameter = new Parameter(1000);
        }

        internal void ApplyFavorite(StraightBeamFavoriteItemPayload beamPayload)
        {
            var beamProfile = _context.FindFirst(profile => profile.Guid.Equals(beamPayload.BeamProfileGuid));
            Profile.A(beamProfile);
            Profile.a(beamPayload.Material);
            Profile.A(beamPayload.FixPoint);
            Kind = beamPayload.FixPoint;
            BeamParameter = (Parameter)beamPayload.Length;
        }
    }

    public class ValueChangedEventArgs2 : EventArgs
    {
        public object Value { get; set; }

        public double Number { get; set; }

        public string Text { get; set; }

        public ValueChangedEventArgs2()
        {
        }
    }
}
