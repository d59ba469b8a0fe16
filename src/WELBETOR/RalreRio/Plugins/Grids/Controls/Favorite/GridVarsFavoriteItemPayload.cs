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
        /// <summary>
        /// Copied from the preset's kind with no check.
        /// </summary>
        public FavoriteSettings.GridKind Type { get; set; }

        public string Material { get; set; }

        /// <summary>
        /// Starts empty, not null, so a payload that was never updated still has a list to read.
        /// </summary>
        public List<string> SelectedEdges { get; set; } = new List<string>();

        public bool EnableLeadingEdge { get; set; }

        /// <summary>
        /// Each parameter starts at 0.0. Update writes only its Value, so these instances must
        /// exist before Update runs; a null one makes Update throw.
        /// </summary>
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
            Type = settings.GetKind();
            // Null when the preset has no material.
            Material = settings.GetMaterial()?.GetText();
            // A copy of the preset's list, so later edits to either list don't reach the other. A
            // null list is stored as an empty one.
            SelectedEdges = new List<string>(settings.GetSelectedEdges() ?? new List<string>());
            // A null flag reads as false. The same rule holds for the other flags below.
            EnableLeadingEdge = settings.GetEnableLeadingEdge() != null && (bool)settings.GetEnableLeadingEdge();
            // Only the value is taken; the payload keeps its own parameter objects. Unlike the
            // flags, these getters have no null check, so each must return a parameter.
            LeadingEdgeSize.Value = settings.GetLeadingEdgeSize().Value;
            CustomGridWidth.Value = settings.GetCustomGridWidth().Value;
            TotalGridWidth.Value = settings.GetTotalGridWidth().Value;
            CustomGridLength.Value = settings.GetCustomGridLength().Value;
            TotalGridLength.Value = settings.GetTotalGridLength().Value;
            GridHeight.Value = settings.GetGridHeight().Value;
            GridWidth.Value = settings.GetGridWidth().Value;
            GridLenght.Value = settings.GetGridLength().Value;
            MeshWidthFiller.Value = settings.GetMeshWidthFiller().Value;
            MeshWidthMain.Value = settings.GetMeshWidthMain().Value;
            GapSize.Value = settings.GetGapSize().Value;
            EdgeThickness.Value = settings.GetEdgeThickness().Value;
            MainRodThickness.Value = settings.GetMainRodThickness().Value;
            FillerRodThickness.Value = settings.GetFillerRodThickness().Value;
            FrameThickness.Value = settings.GetFrameThickness().Value;
            ReplaceFillerAndSupportRods = settings.GetReplaceFillerAndSupportRods() != null && (bool)settings.GetReplaceFillerAndSupportRods();
            SymmetryRodMain = settings.GetSymmetryRodMain() != null && (bool)settings.GetSymmetryRodMain();
            SymmetryRodFiller = settings.GetSymmetryRodFiller() != null && (bool)settings.GetSymmetryRodFiller();
            EnableMeshSymbol = settings.GetEnableMeshSymbol() != null && (bool)settings.GetEnableMeshSymbol();
            EnableGridAsTexture = settings.GetEnableGridAsTexture() != null && (bool)settings.GetEnableGridAsTexture();
        }
    }
}
