using System.Collections.Generic;
using System.Reflection;
using k;

namespace WELBETOR.RalreRio.Plugins.Grids.Controls.Favorite
{
    /// <summary>
    /// The saved grating preset (the favourite's Apply reads it, the
    /// preset editor's Update writes it from the preset's settings).
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class GridVarsFavoriteItemPayload
    {
        public FavoriteSettings.GridKind Type { get; set; }

        public string Material { get; set; }

        public List<string> SelectedEdges { get; set; } = new List<string>();

        public bool EnableLeadingEdge { get; set; }

        public AppBootstrap.ModelParameter LeadingEdgeSize { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter CustomGridWidth { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter TotalGridWidth { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter CustomGridLength { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter TotalGridLength { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter GridHeight { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter GridWidth { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter GridLenght { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter MeshWidthFiller { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter MeshWidthMain { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter GapSize { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter EdgeThickness { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter MainRodThickness { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter FillerRodThickness { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public AppBootstrap.ModelParameter FrameThickness { get; set; } = new AppBootstrap.ModelParameter(0.0);

        public bool ReplaceFillerAndSupportRods { get; set; }

        public bool SymmetryRodMain { get; set; }

        public bool SymmetryRodFiller { get; set; }

        public bool EnableMeshSymbol { get; set; }

        public bool EnableGridAsTexture { get; set; }

        /// <summary>Takes the preset's settings in.</summary>
        public void Update(FavoriteSettings settings)
        {
            Type = settings.A();
            Material = settings.l()?.B();
            SelectedEdges = new List<string>(settings.M() ?? new List<string>());
            EnableLeadingEdge = settings.B() != null && (bool)settings.B();
            LeadingEdgeSize.Value = settings.b().Value;
            CustomGridWidth.Value = settings.C().Value;
            TotalGridWidth.Value = settings.c().Value;
            CustomGridLength.Value = settings.D().Value;
            TotalGridLength.Value = settings.d().Value;
            GridHeight.Value = settings.E().Value;
            GridWidth.Value = settings.e().Value;
            GridLenght.Value = settings.F().Value;
            MeshWidthFiller.Value = settings.f().Value;
            MeshWidthMain.Value = settings.G().Value;
            GapSize.Value = settings.g().Value;
            EdgeThickness.Value = settings.i().Value;
            MainRodThickness.Value = settings.J().Value;
            FillerRodThickness.Value = settings.j().Value;
            FrameThickness.Value = settings.K().Value;
            ReplaceFillerAndSupportRods = settings.H() != null && (bool)settings.H();
            SymmetryRodMain = settings.h() != null && (bool)settings.h();
            SymmetryRodFiller = settings.I() != null && (bool)settings.I();
            EnableMeshSymbol = settings.k() != null && (bool)settings.k();
            EnableGridAsTexture = settings.m() != null && (bool)settings.m();
        }
    }
}
