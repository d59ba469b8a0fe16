/*
 * Keeps a snapshot of the post settings of a railing and copies it to and from a ViewSettings
 * model, optionally together with the two handrail heights held in a separate ThresholdSetting.
 * UpdateFromModel splits the model into three sections: a frame section with four sub-sections, a
 * label section holding the beams and anchor plate, and a legend section for the designer post. It
 * copies each present section into the matching properties. ApplyToModel walks the same sections,
 * writes the values back and then raises the set flags of each sub-section it wrote. The
 * updatePostsHandrailValues argument decides whether the two heights are copied at all.
 */
using System.Reflection;
using App.Fragments;
using ParameterDialogs;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab
{
    [Obfuscation(ApplyToMembers = true, Exclude = true)]
    public class RailingsPostsFavoriteItemPayload
    {
        /// <summary>
        /// Высота
        /// </summary>
        public D.Dimension HPfosten { get; set; } = new D.Dimension(0);
        /// <summary>
        /// Высота (с поручнем)
        /// </summary>
        public D.Dimension IHandlauf { get; set; } = new D.Dimension(0);
        /// <summary>
        /// HandlaufH1 and HandlaufH2 map to the start and end index of the chart sub-section, which
        /// take ints: ApplyToModel truncates them, so 12.6 is written as 12.
        /// </summary>
        public D.Dimension HandlaufH1 { get; set; } = new D.Dimension(0);
        /// <summary>
        /// Толщина кромки
        /// </summary>
        public D.Dimension HandlaufH2 { get; set; } = new D.Dimension(1);
        /// <summary>
        /// Расстояние сверху
        /// </summary>
        public D.Dimension AOben { get; set; } = new D.Dimension(50);
        /// <summary>
        /// Толщина надстройки
        /// </summary>
        public D.Dimension BKappe { get; set; } = new D.Dimension(8);
        /// <summary>
        /// Расстояние сбоку
        /// </summary>
        public D.Dimension CSeite { get; set; } = new D.Dimension(50);
        /// <summary>
        /// Расстояние снизу
        /// </summary>
        public D.Dimension DUnten { get; set; } = new D.Dimension(50);
        /// <summary>
        /// Толщина пола
        /// </summary>
        public D.Dimension GAPfosten { get; set; } = new D.Dimension(0);
        /// <summary>
        /// Исходный профиль
        /// </summary>
        public Gui.BendConstants.EdgeKind ComboBoxBauformSelectedIndex { get; set; } = Gui.BendConstants.EdgeKind.Regular_form;

        /// <summary>
        /// Расстояние от стойки
        /// </summary>
        public D.Dimension ARueck { get; set; } = new D.Dimension(50);
        /// <summary>
        /// Расстояние сверху
        /// </summary>
        public D.Dimension BVor { get; set; } = new D.Dimension(50);
        /// <summary>
        /// Монтажная высота
        /// </summary>
        public D.Dimension CMont1 { get; set; } = new D.Dimension(80);
        /// <summary>
        /// Глубина сверления
        /// </summary>
        public D.Dimension DMont2 { get; set; } = new D.Dimension(100);
        /// <summary>
        /// Расстояние сверху
        /// </summary>
        public D.Dimension EUeberst { get; set; } = new D.Dimension(200);
        /// <summary>
        /// Расстояние снизу
        /// </summary>
        public D.Dimension FUnten { get; set; } = new D.Dimension(80);
        /// <summary>
        /// Высота основания
        /// </summary>
        public D.Dimension GBoden { get; set; } = new D.Dimension(250);
        /// <summary>
        /// Ширина основания
        /// </summary>
        public D.Dimension GpGerade { get; set; } = new D.Dimension(1);
        /// <summary>
        /// Угол
        /// </summary>
        public D.Dimension HWinkel { get; set; } = new D.Dimension(0);
        /// <summary>
        /// Расстояние сверху
        /// </summary>
        public D.Dimension IOben { get; set; } = new D.Dimension(100);
        /// <summary>
        /// Расстояние плиты
        /// </summary>
        public D.Dimension JAbst1 { get; set; } = new D.Dimension(20);
        /// <summary>
        /// Расстояние изделия
        /// </summary>
        public D.Dimension KAbst2 { get; set; } = new D.Dimension(20);

        /// <summary>
        /// Exchanged with the legend section's PfostenNutzen; ApplyToModel also sets
        /// PfostenNutzenSichtbar to true next to it.
        /// </summary>
        public Gui.BendKind UseDesignerPfosten { get; set; } = Gui.BendKind.True;

        #region Beams
        /// <summary>
        /// Each beam payload starts with a fixed BeamGuid. On read, BeamPfosten uses NameLink with
        /// GetXOffset, BeamAbstandhalter uses PageLink with GetYOffset, and BeamHandlaufhalter uses
        /// TitleLink with GetWidth.
        /// </summary>
        public BeamProfilePayload BeamPfosten { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_PFOSTEN_GUID };
        public BeamProfilePayload BeamAbstandhalter { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_ABSTANDHALTER_GUID };
        public BeamProfilePayload BeamHandlaufhalter { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_HANDLAUFHALTER_GUID };

        #endregion

        /// <summary>
        /// Read from the label section's brush by the payload's own Update. It is written back by
        /// passing the brush and this payload to S.AnchorPlateService.Update, and only when the
        /// brush is not null.
        /// </summary>
        public AnchorPlates.Controls.Favorites.AnchorPlateFavoriteItemPayload Ankerplatte { get; set; } = new AnchorPlates.Controls.Favorites.AnchorPlateFavoriteItemPayload();

        /// <summary>
        /// Filled and applied from the legend section. ApplyToModel reaches it through ?., so a
        /// null here skips the designer post data on write.
        /// </summary>
        public DesignerPfostenFavoriteItemPayload DesignerPfosten { get; set; } = new DesignerPfostenFavoriteItemPayload();

        /// <summary>
        /// The six combo-box choices have no initialiser and start at their enum's zero value.
        /// Endkappe goes with the chart sub-section, and the other five go with the axis
        /// sub-section.
        /// </summary>
        public Gui.BendConstants.SurfaceKind ComboBoxEndkappeSelectedIndex { get; set; }
        public Gui.BendConstants.HorizontalAlign ComboBoxBefestigungSelectedIndex { get; set; }
        public Gui.BendConstants.ProfileKind ComboBoxKnickSelectedIndex { get; set; }
        public Gui.BendConstants.BorderKind ComboBoxAnkerplatteSelectedIndex { get; set; }
        public Gui.BendConstants.LineKind ComboBoxMontageSelectedIndex { get; set; }
        public Gui.BendConstants.ArcKind ComboBoxAbstandshalterSelectedIndex { get; set; }

        /// <summary>
        /// Reads the model into this payload. A null pfostenVars returns before the handrail
        /// heights are reached, so they are skipped even when asked for. A missing sub-section
        /// leaves its properties as they were, except GAPfosten, which falls to 0.
        /// </summary>
        public void UpdateFromModel(ViewSettings pfostenVars, ThresholdSetting postsHandrailValues, bool updatePostsHandrailValues = false)
        {
            if (pfostenVars == null)
            {
                return;
            }
            #region Extract model values

            // The frame sub-sections are fetched with ?., so a missing frame makes all four null
            // and every block that depends on them is skipped.
            var postsMonitoringVars = pfostenVars.GetFrame();
            var beamsVars = pfostenVars.GetLabel();
            var pfostenParameters = postsMonitoringVars?.GetIndex();
            var abschlussUeberHandlaufParameters = postsMonitoringVars?.GetChart();
            var befestigungAnPfostenParameters = postsMonitoringVars?.GetAxis();
            var ankerplattenParameters = postsMonitoringVars?.GetGeneral();
            var xmlVars = pfostenVars.GetLegend();
            #endregion

            // The two heights are copied only when the caller asks and the ThresholdSetting
            // exists; with the default false they keep their current values.
            if (updatePostsHandrailValues && postsHandrailValues != null)
            {
                HPfosten.Value =
                    postsHandrailValues.GetLower();
                IHandlauf.Value =
                    postsHandrailValues.GetUpper();
            }
            // Unlike the other fields, GAPfosten gets a value even without the index sub-section:
            // a null section yields null and ?? turns it into 0, so a value of 40 read earlier is
            // replaced by 0.
            GAPfosten.Value = pfostenParameters?.GetValue() ?? 0;
            if (ankerplattenParameters != null)
            {
                // GpGerade is read whenever the general sub-section exists, while ApplyToModel
                // writes it back only when the axis sub-section exists too.
                GpGerade.Value = ankerplattenParameters.GetHeight();
            }
            if (abschlussUeberHandlaufParameters != null)
            {
                // The chart sub-section supplies six Dimension values and two enum choices, paired
                // by position: HandlaufH1 takes the start index and DUnten takes the line width.
                HandlaufH1.Value = abschlussUeberHandlaufParameters.GetStartIndex();
                HandlaufH2.Value = abschlussUeberHandlaufParameters.GetEndIndex();
                AOben.Value = abschlussUeberHandlaufParameters.GetBarWidth();
                BKappe.Value = abschlussUeberHandlaufParameters.GetBarGap();
                CSeite.Value = abschlussUeberHandlaufParameters.GetMarkerSize();
                DUnten.Value = abschlussUeberHandlaufParameters.GetLineWidth();
                ComboBoxBauformSelectedIndex = abschlussUeberHandlaufParameters.GetMarkerShape();
                ComboBoxEndkappeSelectedIndex = abschlussUeberHandlaufParameters.GetLabelPosition();
            }
            if (befestigungAnPfostenParameters != null)
            {
                // The axis sub-section supplies eleven Dimension values, from its four margins,
                // two widths, height, padding, spacing, gap and indent, and five enum choices,
                // from its two aligns and its border, line and fill kinds.
                ARueck.Value = befestigungAnPfostenParameters.GetLeftMargin();
                BVor.Value = befestigungAnPfostenParameters.GetRightMargin();
                CMont1.Value = befestigungAnPfostenParameters.GetTopMargin();
                DMont2.Value = befestigungAnPfostenParameters.GetBottomMargin();
                EUeberst.Value = befestigungAnPfostenParameters.GetMaxWidth();
                FUnten.Value = befestigungAnPfostenParameters.GetMinWidth();
                GBoden.Value = befestigungAnPfostenParameters.GetMaxHeight();
                HWinkel.Value = befestigungAnPfostenParameters.GetPadding();
                IOben.Value = befestigungAnPfostenParameters.GetSpacing();
                JAbst1.Value = befestigungAnPfostenParameters.GetGap();
                KAbst2.Value = befestigungAnPfostenParameters.GetIndent();
                ComboBoxBefestigungSelectedIndex = befestigungAnPfostenParameters.GetHorizontalAlign();
                ComboBoxKnickSelectedIndex = befestigungAnPfostenParameters.GetVerticalAlign();
                ComboBoxAnkerplatteSelectedIndex = befestigungAnPfostenParameters.GetBorderKind();
                ComboBoxMontageSelectedIndex = befestigungAnPfostenParameters.GetLineKind();
                ComboBoxAbstandshalterSelectedIndex = befestigungAnPfostenParameters.GetFillKind();
            }
            if (xmlVars != null)
            {
                // The switch is copied before DesignerPfosten reads the same legend section.
                UseDesignerPfosten = xmlVars.PfostenNutzen;
                DesignerPfosten.UpdateFromModel(xmlVars);
            }

            if (beamsVars != null)
            {
                BeamPfosten.UpdateFromBeam(beamsVars.NameLink, beamsVars.GetXOffset());
                BeamAbstandhalter.UpdateFromBeam(beamsVars.PageLink, beamsVars.GetYOffset());
                BeamHandlaufhalter.UpdateFromBeam(beamsVars.TitleLink, beamsVars.GetWidth());
                // The anchor plate data comes from the brush of the label section, so it is
                // refreshed only when the label section exists.
                var ankerplatteVars = beamsVars.GetBrush();
                Ankerplatte.Update(ankerplatteVars);

            }
        }

        /// <summary>
        /// Writes this payload into the model in a fixed order: handrail heights, then beams and
        /// anchor plate, index, chart, axis, general and legend. A null pfostenVars returns before
        /// any of them, and a null sub-section skips only its own block.
        /// </summary>
        public void ApplyToModel(ViewSettings pfostenVars, ThresholdSetting postsHandrailValues, bool updatePostsHandrailValues = false)
        {
            if (pfostenVars == null)
            {
                return;
            }
            #region Extract model values

            var postsMonitoringVars = pfostenVars.GetFrame();
            var beamsVars = pfostenVars.GetLabel();
            var pfostenParameters = postsMonitoringVars?.GetIndex();
            var abschlussUeberHandlaufParameters = postsMonitoringVars?.GetChart();
            var befestigungAnPfostenParameters = postsMonitoringVars?.GetAxis();
            var ankerplattenParameters = postsMonitoringVars?.GetGeneral();
            var xmlVars = pfostenVars.GetLegend();
            #endregion

            // Besides the two heights, Enabled is switched on, so applying with the flag set turns
            // the threshold on even if it was off.
            if (updatePostsHandrailValues && postsHandrailValues != null)
            {
                postsHandrailValues.SetLower(HPfosten.Value);
                postsHandrailValues.SetUpper(IHandlauf.Value);
                postsHandrailValues.Enabled = true;
            }

            if (beamsVars != null)
            {
                BeamPfosten.ApplyToBeamPfosten(beamsVars);
                BeamAbstandhalter.ApplyToBeamAbstandhalter(beamsVars);
                BeamHandlaufhalter.ApplyToBeamHandlaufhalter(beamsVars);
                var ankerplatteVars = beamsVars.GetBrush();
                // Unlike the read side, the anchor plate is written only when the brush exists.
                if (ankerplatteVars != null)
                {
                    S.AnchorPlateService.Update(ankerplatteVars, Ankerplatte);
                }
            }
            if (pfostenParameters != null)
            {
                // GAPfosten goes in through an int cast, so 40.7 becomes 40.
                pfostenParameters.SetValue((int)GAPfosten.Value);
            }
            if (abschlussUeberHandlaufParameters != null)
            {
                // The start and end index take ints, so HandlaufH1 and HandlaufH2 lose their
                // fraction; the other six values go in unchanged.
                abschlussUeberHandlaufParameters.SetStartIndex((int)HandlaufH1.Value);
                abschlussUeberHandlaufParameters.SetEndIndex((int)HandlaufH2.Value);
                abschlussUeberHandlaufParameters.SetBarWidth(AOben.Value);
                abschlussUeberHandlaufParameters.SetBarGap(BKappe.Value);
                abschlussUeberHandlaufParameters.SetMarkerSize(CSeite.Value);
                abschlussUeberHandlaufParameters.SetLineWidth(DUnten.Value);
                abschlussUeberHandlaufParameters.SetMarkerShape(ComboBoxBauformSelectedIndex);
                abschlussUeberHandlaufParameters.SetLabelPosition(ComboBoxEndkappeSelectedIndex);
                // ToggleHalfState runs after all eight setters and before the set flags, so it
                // sees the new values while the flags still hold whatever they had on entry.
                BendLineBuilder.ToggleHalfState(abschlussUeberHandlaufParameters);
                // Each of the eight set flags is forced to true after the values are written, even
                // for a value that equals what the model held.
                abschlussUeberHandlaufParameters.StartIndexSet = true;
                abschlussUeberHandlaufParameters.EndIndexSet = true;
                abschlussUeberHandlaufParameters.BarWidthSet = true;
                abschlussUeberHandlaufParameters.BarGapSet = true;
                abschlussUeberHandlaufParameters.MarkerSizeSet = true;
                abschlussUeberHandlaufParameters.LineWidthSet = true;
                abschlussUeberHandlaufParameters.MarkerShapeSet = true;
                abschlussUeberHandlaufParameters.LabelPositionSet = true;
            }
            if (befestigungAnPfostenParameters != null)
            {
                befestigungAnPfostenParameters.SetLeftMargin(ARueck.Value);
                befestigungAnPfostenParameters.SetRightMargin(BVor.Value);
                befestigungAnPfostenParameters.SetTopMargin(CMont1.Value);
                befestigungAnPfostenParameters.SetBottomMargin(DMont2.Value);
                befestigungAnPfostenParameters.SetMaxWidth(EUeberst.Value);
                befestigungAnPfostenParameters.SetMinWidth(FUnten.Value);
                befestigungAnPfostenParameters.SetMaxHeight(GBoden.Value);
                befestigungAnPfostenParameters.SetPadding(HWinkel.Value);
                befestigungAnPfostenParameters.SetSpacing(IOben.Value);
                befestigungAnPfostenParameters.SetGap(JAbst1.Value);
                befestigungAnPfostenParameters.SetIndent(KAbst2.Value);
                befestigungAnPfostenParameters.SetHorizontalAlign(ComboBoxBefestigungSelectedIndex);
                befestigungAnPfostenParameters.SetVerticalAlign(ComboBoxKnickSelectedIndex);
                befestigungAnPfostenParameters.SetBorderKind(ComboBoxAnkerplatteSelectedIndex);
                befestigungAnPfostenParameters.SetLineKind(ComboBoxMontageSelectedIndex);
                befestigungAnPfostenParameters.SetFillKind(ComboBoxAbstandshalterSelectedIndex);
                // The same applies to the axis sub-section: all sixteen set flags end up true, one
                // per written value.
                befestigungAnPfostenParameters.LeftMarginSet = true;
                befestigungAnPfostenParameters.RightMarginSet = true;
                befestigungAnPfostenParameters.TopMarginSet = true;
                befestigungAnPfostenParameters.BottomMarginSet = true;
                befestigungAnPfostenParameters.MaxWidthSet = true;
                befestigungAnPfostenParameters.MinWidthSet = true;
                befestigungAnPfostenParameters.MaxHeightSet = true;
                befestigungAnPfostenParameters.PaddingSet = true;
                befestigungAnPfostenParameters.SpacingSet = true;
                befestigungAnPfostenParameters.GapSet = true;
                befestigungAnPfostenParameters.IndentSet = true;
                befestigungAnPfostenParameters.HorizontalAlignSet = true;
                befestigungAnPfostenParameters.VerticalAlignSet = true;
                befestigungAnPfostenParameters.BorderKindSet = true;
                befestigungAnPfostenParameters.LineKindSet = true;
                befestigungAnPfostenParameters.FillKindSet = true;
            }
            // The general sub-section is written only when the axis sub-section exists as well,
            // since SyncAllFlags is given both. SyncAllFlags runs first, and the ten Has flags set
            // after it are all true whatever it left. GpGerade is truncated to int, so 1.9 is
            // stored as 1.
            if (ankerplattenParameters != null && befestigungAnPfostenParameters != null)
            {
                BendLineBuilder.SyncAllFlags(befestigungAnPfostenParameters, ankerplattenParameters);
                ankerplattenParameters.SetHeight((int)GpGerade.Value);
                ankerplattenParameters.HasOrigin = true;
                ankerplattenParameters.HasPitch = true;
                ankerplattenParameters.HasScale = true;
                ankerplattenParameters.HasOffsetX = true;
                ankerplattenParameters.HasOffsetY = true;
                ankerplattenParameters.HasAngle = true;
                ankerplattenParameters.HasDepth = true;
                ankerplattenParameters.HasWidth = true;
                ankerplattenParameters.HasCount = true;
                ankerplattenParameters.HasHeight = true;
            }
            if (xmlVars != null)
            {
                // PfostenNutzenSichtbar is set to true on every apply that reaches the legend
                // section, whatever UseDesignerPfosten holds.
                xmlVars.PfostenNutzen = UseDesignerPfosten;
                xmlVars.PfostenNutzenSichtbar = true;
                DesignerPfosten?.ApplyToModel(xmlVars);
            }
        }
    }
}
