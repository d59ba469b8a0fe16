using System.Collections.Generic;
using TFlex.Model;

namespace k
{
    /// <summary>
    /// The settings of a grating preset: its kind, template, material,
    /// sizes, thicknesses and options. Getters and setters are named apart, as the preset editor's loading (getters) and
    /// building (setters) and the favourite's Apply (getters written through) pair them field by field. The values are
    /// the objects themselves, so a value written through a getter stays in the settings.
    /// </summary>
    public class FavoriteSettings : FavoriteSettingsBase
    {
        /// <summary>
        /// The kinds of grating the mode list offers (kind = list index + 1); Undefined (several kinds at once) has no list
        /// entry; Template is the list's first kind (the others are not named in the code).
        /// </summary>
        public enum GridKind
        {
            Undefined = 0,
            Template = 1,
        }

        private GridKind kind;
        private List<string> selectedEdges = new List<string>();
        private FormatOption format = null;
        private FormatOption material = null;
        private NullableCheckState enableLeadingEdge = new NullableCheckState(0);
        private Parameter leadingEdgeSize = new Parameter(0.0);
        private Parameter customGridWidth = new Parameter(0.0);
        private Parameter totalGridWidth = new Parameter(0.0);
        private Parameter customGridLength = new Parameter(0.0);
        private Parameter totalGridLength = new Parameter(0.0);
        private Parameter gridHeight = new Parameter(0.0);
        private Parameter gridWidth = new Parameter(0.0);
        private Parameter gridLength = new Parameter(0.0);
        private Parameter meshWidthFiller = new Parameter(0.0);
        private Parameter meshWidthMain = new Parameter(0.0);
        private Parameter gapSize = new Parameter(0.0);
        private Parameter edgeThickness = new Parameter(0.0);
        private Parameter mainRodThickness = new Parameter(0.0);
        private Parameter fillerRodThickness = new Parameter(0.0);
        private Parameter frameThickness = new Parameter(0.0);
        private NullableCheckState replaceFillerAndSupportRods = new NullableCheckState(0);
        private NullableCheckState symmetryRodMain = new NullableCheckState(0);
        private NullableCheckState symmetryRodFiller = new NullableCheckState(0);
        private NullableCheckState enableMeshSymbol = new NullableCheckState(0);
        private NullableCheckState enableGridAsTexture = new NullableCheckState(0);

        /// <summary>The kind of grating.</summary>
        public GridKind GetKind() => kind;

        public void SetKind(GridKind value) => kind = value;

        /// <summary>The names of the edges picked on the grating's outline.</summary>
        public List<string> GetSelectedEdges() => selectedEdges;

        public void SetSelectedEdges(List<string> value) => selectedEdges = value;

        /// <summary>The template the grating is made from (its name).</summary>
        public FormatOption GetFormat() => format;

        public void SetFormat(FormatOption value) => format = value;

        /// <summary>The material.</summary>
        public FormatOption GetMaterial() => material;

        public void SetMaterial(FormatOption value) => material = value;

        /// <summary>Whether the grating has a leading edge.</summary>
        public NullableCheckState GetEnableLeadingEdge() => enableLeadingEdge;

        public void SetEnableLeadingEdge(NullableCheckState value) => enableLeadingEdge = value;

        /// <summary>The leading edge's size.</summary>
        public Parameter GetLeadingEdgeSize() => leadingEdgeSize;

        public void SetLeadingEdgeSize(Parameter value) => leadingEdgeSize = value;

        /// <summary>The width set by hand.</summary>
        public Parameter GetCustomGridWidth() => customGridWidth;

        public void SetCustomGridWidth(Parameter value) => customGridWidth = value;

        /// <summary>The total width.</summary>
        public Parameter GetTotalGridWidth() => totalGridWidth;

        public void SetTotalGridWidth(Parameter value) => totalGridWidth = value;

        /// <summary>The length set by hand.</summary>
        public Parameter GetCustomGridLength() => customGridLength;

        public void SetCustomGridLength(Parameter value) => customGridLength = value;

        /// <summary>The total length.</summary>
        public Parameter GetTotalGridLength() => totalGridLength;

        public void SetTotalGridLength(Parameter value) => totalGridLength = value;

        /// <summary>The height.</summary>
        public Parameter GetGridHeight() => gridHeight;

        public void SetGridHeight(Parameter value) => gridHeight = value;

        /// <summary>The width.</summary>
        public Parameter GetGridWidth() => gridWidth;

        public void SetGridWidth(Parameter value) => gridWidth = value;

        /// <summary>The length.</summary>
        public Parameter GetGridLength() => gridLength;

        public void SetGridLength(Parameter value) => gridLength = value;

        /// <summary>The mesh width along the filler rods.</summary>
        public Parameter GetMeshWidthFiller() => meshWidthFiller;

        public void SetMeshWidthFiller(Parameter value) => meshWidthFiller = value;

        /// <summary>The mesh width along the main rods.</summary>
        public Parameter GetMeshWidthMain() => meshWidthMain;

        public void SetMeshWidthMain(Parameter value) => meshWidthMain = value;

        /// <summary>The gap.</summary>
        public Parameter GetGapSize() => gapSize;

        public void SetGapSize(Parameter value) => gapSize = value;

        /// <summary>The edge's thickness.</summary>
        public Parameter GetEdgeThickness() => edgeThickness;

        public void SetEdgeThickness(Parameter value) => edgeThickness = value;

        /// <summary>The main rods' thickness.</summary>
        public Parameter GetMainRodThickness() => mainRodThickness;

        public void SetMainRodThickness(Parameter value) => mainRodThickness = value;

        /// <summary>The filler rods' thickness.</summary>
        public Parameter GetFillerRodThickness() => fillerRodThickness;

        public void SetFillerRodThickness(Parameter value) => fillerRodThickness = value;

        /// <summary>The frame's thickness.</summary>
        public Parameter GetFrameThickness() => frameThickness;

        public void SetFrameThickness(Parameter value) => frameThickness = value;

        /// <summary>Whether filler and support rods change places.</summary>
        public NullableCheckState GetReplaceFillerAndSupportRods() => replaceFillerAndSupportRods;

        public void SetReplaceFillerAndSupportRods(NullableCheckState value) => replaceFillerAndSupportRods = value;

        /// <summary>Whether the main rods stand symmetrically.</summary>
        public NullableCheckState GetSymmetryRodMain() => symmetryRodMain;

        public void SetSymmetryRodMain(NullableCheckState value) => symmetryRodMain = value;

        /// <summary>Whether the filler rods stand symmetrically.</summary>
        public NullableCheckState GetSymmetryRodFiller() => symmetryRodFiller;

        public void SetSymmetryRodFiller(NullableCheckState value) => symmetryRodFiller = value;

        /// <summary>Whether the mesh symbol is shown.</summary>
        public NullableCheckState GetEnableMeshSymbol() => enableMeshSymbol;

        public void SetEnableMeshSymbol(NullableCheckState value) => enableMeshSymbol = value;

        /// <summary>Whether the grating is shown as a texture.</summary>
        public NullableCheckState GetEnableGridAsTexture() => enableGridAsTexture;

        public void SetEnableGridAsTexture(NullableCheckState value) => enableGridAsTexture = value;
    }
}
