using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Gui
{
    /// <summary>
    /// 006's railing constants and option kinds.
    /// Each nested enum holds every member name its callers use. OptionN is the N-th option in the
    /// order TokenParser reads them; a letter and a readable name standing for the same
    /// option share its value where a caller shows it (ArcKind: G sets no depth, as None; the
    /// parser's default Option2 is that same "none"). The Russian names are the setting groups' defaults
    /// (BendParameters); nothing maps them onto other names, so each has a value of its own. Strings with no readable text
    /// return their own names, as the hidden accessors do.
    /// </summary>
    public class BendConstants
    {
        protected BendConstants()
        {
        }

        public enum CheckMode
        {
            Undefined = -1,
            Option0 = 0, Option1, Option2, Option3, Option4, Option5, Option6, Option7, Option8, Option9,
            Mode1 = 0, Mode2 = 1, Mode3 = 2, Mode4 = 3, Profile = 4, Mode6 = 5, Mode7 = 6, Mode8 = 7,
            Catalog = 8, Custom = 9,
            // The letter names run 0, 1, 2 ... as in every other kind here: the railing prototype's kinds (default B, its
            // file kinds C..G) are modes the post configurations resolve (Mode1 ...), so a railing rebuilt from a picked one finds its file.
            B = 0, C, D, E, F, G, h = 26, i, q, r, cxs,
            All = 40, Anchor, Both, ByCount, Calculated, Directional, Double, End, Extended,
            Filling_types_vertical_2, First, Fixed, Flat, Fourth, Frame, Horizontal, Inclined,
            LEFTRIGHT, Locked, Mesh, None, Off, Panels, Portal, Posts, PrimaryOnly, SecondAndThird, Single,
            Staged, Start, Stepped, Third, Triple,
            Стальной_лист_низкая,
            // The readable names of the same modes: the bend builder gates its bends on Framed, Grid and
            // Braced where the connector builder gates the same call on Frame, Panels and Posts, and tests Clamped with
            // the two catalogue type names where the connector builder tests Catalog.
            Framed = Frame, Grid = Panels, Braced = Posts, Clamped = Catalog,
        }

        public enum AlignMode
        {
            Undefined = -1,
            Option0 = 0, Option1, Option2, Option3, Option4, Option5, Option6,
            B = 0, C = 1, D = 2, E = 3, F = 4, G = 5, H = 6, O = 7,
            Left = 10, Right, Item4, Start, End, None,
            Oбычный_фиксатор_стойка,
        }

        public enum ArcKind
        {
            Option0 = 0, Option1 = 1, Option2 = 2,
            B = 0, C = 1, G = 2,
            Partial = 0, Full = 1, None = 2,
        }

        public enum BorderKind
        {
            Option0 = 0, Option1 = 1,
            Flat = 0, Plain = 0, Framed = 1,
        }

        public enum DimensionOptions
        {
            None = 0, Default, Angle, Original, B,
        }

        public enum DimensionSettings
        {
            Undefined = -1,
            Option0 = 0, Option1, Option2, Option3, Option4, Option5,
            B = 0, C = 1, D = 2, E = 3, F = 4, G = 5,
            Angled = 10, Radius, Directional, Double, Flat, Single, Staged, Triple, Filling_types_vertical_2, rtLayoutRade,
            С_регулируемыми_С_приставными_колоннами, С_поручнем, Без_верха,
        }

        public enum DirectionKind
        {
            Undefined = -1,
            Option0 = 0, Option1 = 1,
            B = 0, C = 1,
            First = 0, Second = 1, None = 2,
            Без_нижнего_ограждения,
        }

        public enum EdgeKind
        {
            Option0 = 0, Option1 = 1, Option2 = 2,
            B = 0, C = 1, G = 2,
            None = 0, Single = 1, Double = 2,
            Regular_form = 10, V25, EdgeKindValue,
        }

        public enum HorizontalAlign
        {
            Undefined = -1,
            Option0 = 0, Option1 = 1, Option2 = 2,
            C = 0, F = 1, G = 2,
            Left = 0, Center = 1, Right = 2, None = 3,
        }

        public enum LayoutKind
        {
            Option0 = 0, Option1 = 1, Option2 = 2,
            // As a railing's part reads its layout back (FillFragmentClassification: 1 → B, 2 → C, any other → G) from the
            // number the builder writes (its layout as a number), so a picked railing keeps its layout.
            G = 0, B = 1, C = 2,
            Standard = 0, Mirrored = 1, Combined = 2,
            Horizontal = 10, Vertical, Even, Fixed, Mixed, None,
            Без_контура,
        }

        public enum LineKind
        {
            Option0 = 0, Option1 = 1, Option2 = 2,
            B = 0, C = 1, G = 2,
            None = 0, Single = 1, Double = 2,
        }

        public enum ModeKind
        {
            Option0 = 0, Option1 = 1, Option2 = 2,
            B = 0, G = 2,
            Off = 0, On = 1, Anchored = 2,
            Active = 10, Custom, Mixed, None, Top,
        }

        public enum ParameterChoice
        {
            None = 0, Auto, Length, Offset, Item_2,
        }

        public enum ProfileKind
        {
            Option0 = 0, Option1 = 1,
            B = 0, C = 1,
            Open = 0, Closed = 1,
        }

        public enum QuadrantKind
        {
            Single = 0, First, Middle, Last,
            cFT = 10, cFU, cFV, cFW,
            // The planner's names (hanging, standing): no code maps them onto the four above.
            Висевший = 20, Стоявший,
        }

        public enum SelectionState
        {
            FixedEnds = 0, ByCount = 1, Centered = 2, B = 3,
        }

        public enum StageKind
        {
            Undefined = -1,
            Option0 = 0, Option1 = 1, Option2 = 2,
            B = 0, C = 1, G = 2,
            None = 0, Partial = 1, Full = 2,
            Disabled = 10, First, Flat, Last, Middle, Offset, Pinnate, PinnateDouble, Spacing,
        }

        public enum SurfaceKind
        {
            Option0 = 0, Option1 = 1,
            B = 0, C = 1,
            Outer = 0, Inner = 1,
            cw = 10,
        }

        public static readonly Color ActiveBorderColor = Color.Blue;
        public static readonly Color ActiveFillColor = Color.LightBlue;
        public static readonly Color DefaultColor = Color.Gray;
        public static readonly Color DefaultLabelColor = Color.Black;
        public static readonly Color HighlightColor = Color.Red;
        public static readonly Color HighlightFillColor = Color.LightPink;
        public static readonly Color aeN = Color.Green;
        public static readonly Color aem = Color.Yellow;
        public static readonly Color aen = Color.DarkGray;

        public const string AltConfig1 = nameof(AltConfig1);
        public const string AltConfig2 = nameof(AltConfig2);
        public const string AltConfig3 = nameof(AltConfig3);
        public const string AltConfig4 = nameof(AltConfig4);
        public const string AltConfig5 = nameof(AltConfig5);
        public const string MainConfig1 = nameof(MainConfig1);
        public const string MainConfig2 = nameof(MainConfig2);
        public const string MainConfig3 = nameof(MainConfig3);
        public const string MainConfig4 = nameof(MainConfig4);
        public const string MainConfig5 = nameof(MainConfig5);
        public const string CommonConfig6 = nameof(CommonConfig6);
        public const string CommonConfig7 = nameof(CommonConfig7);
        public const string CommonConfig8 = nameof(CommonConfig8);
        public const string SettingsSection = nameof(SettingsSection);
        public const string DefaultConfigKey = nameof(DefaultConfigKey);
        public const string AnchorFragment = nameof(AnchorFragment);
        public const string AssemblyFolder = nameof(AssemblyFolder);
        public const string CreateDirectionCaption = nameof(CreateDirectionCaption);
        public const string CreateFragmentsCaption = nameof(CreateFragmentsCaption);
        public const string DefaultTitle = nameof(DefaultTitle);
        public const string EditChanges = nameof(EditChanges);
        public const string PlacementChanges = nameof(PlacementChanges);
        public const string UndoName = nameof(UndoName);
        public const string GroupName = nameof(GroupName);
        public const string SubGroupPrefix = nameof(SubGroupPrefix);
        public const string StartMarker = nameof(StartMarker);
        public const string SecondMarker = nameof(SecondMarker);
        public const string EndMarker = nameof(EndMarker);
        public const string SystemFragmentMarker = nameof(SystemFragmentMarker);
        public const string NoneKey = nameof(NoneKey);
        public const string NoneName = nameof(NoneName);
        public const string NoneBeam = nameof(NoneBeam);
        public const string NoneBeamProfileMaterial = nameof(NoneBeamProfileMaterial);
        public const string ECKVERBINDUNG_KEY = nameof(ECKVERBINDUNG_KEY);
        public const string ECK_GLAS_HALTER_KEY = nameof(ECK_GLAS_HALTER_KEY);
        public const string GLAS_HALTER_KEY = nameof(GLAS_HALTER_KEY);
        public const string BEAM_ABSTANDHALTER_GUID = nameof(BEAM_ABSTANDHALTER_GUID);
        public const string BEAM_FUELLSTABE_GUID = nameof(BEAM_FUELLSTABE_GUID);
        public const string BEAM_HANDLAUFHALTER_GUID = nameof(BEAM_HANDLAUFHALTER_GUID);
        public const string BEAM_HANDLAUF_GUID = nameof(BEAM_HANDLAUF_GUID);
        public const string BEAM_KASETTE_HALTER_GUID = nameof(BEAM_KASETTE_HALTER_GUID);
        public const string BEAM_KASETTE_RAHMEN_GUID = nameof(BEAM_KASETTE_RAHMEN_GUID);
        public const string BEAM_OBERGURT_GUID = nameof(BEAM_OBERGURT_GUID);
        public const string BEAM_PFOSTEN_GUID = nameof(BEAM_PFOSTEN_GUID);
        public const string BEAM_UNTERGURT_GUID = nameof(BEAM_UNTERGURT_GUID);
        public const string BEAM_ZWISCHENGURT_GUID = nameof(BEAM_ZWISCHENGURT_GUID);
        public const double DefaultBeamRotation = 0d;
        public const double FirstDirectionValue = 1d;
        public const double SecondDirectionValue = -1d;

        public const string aDr = nameof(aDr);
        public const string adB = nameof(adB);
        public const string adC = nameof(adC);
        public const string adD = nameof(adD);
        public const string adF = nameof(adF);
        public const string adH = nameof(adH);
        public const string adI = nameof(adI);
        public const string adK = nameof(adK);
        public const string adL = nameof(adL);
        public const string adM = nameof(adM);
        public const string adN = nameof(adN);
        public const string adO = nameof(adO);
        public const string adQ = nameof(adQ);
        public const string adS = nameof(adS);
        public const string adT = nameof(adT);
        public const string adU = nameof(adU);
        public const string adc = nameof(adc);
        public const string add = nameof(add);
        public const string adf = nameof(adf);
        public const string adg = nameof(adg);
        public const string adh = nameof(adh);
        public const string adi = nameof(adi);
        public const string adk = nameof(adk);
        public const string adl = nameof(adl);
        public const string adm = nameof(adm);
        public const string adn = nameof(adn);
        public const string ado = nameof(ado);
        public const double adp = 0d;
        public const int aEd = 0;
        public const string adq = nameof(adq);
        public const string adt = nameof(adt);
        public const string aeQ = nameof(aeQ);
        public const string aeq = nameof(aeq);
        public static readonly string[] ads = { adq, adS };

        /// <summary>Stores the code text as it was read; callers compare it with their own codes.</summary>
        public static string NormalizeCode(string code) => code?.Trim();

        /// <summary>The code as the builders read it under these names (the label path's name, the code parameter's text).</summary>
        public static string B(string code) => NormalizeCode(code);

        public static string b(string code) => NormalizeCode(code);

        /// <summary>
        /// The holder code an align choice stands for (the dialog's glass-holder list, its item text the choice's name): the
        /// code the bend builder reads back into that align mode (BendLineBuilder.Settings: aeb B, 273 C, 600 D, 763 E, 482 F, 762 G,
        /// 764 H); an unknown text gives an empty code.
        /// </summary>
        public static string ParseAlignValue(string text)
        {
            if (!Enum.TryParse(text, out AlignMode mode))
                return string.Empty;
            switch (mode)
            {
                case AlignMode.B: return aeb;
                case AlignMode.C: return App.Text.Railings.StringTable.GetString273();
                case AlignMode.D: return App.Text.Railings.StringTable.GetString600();
                case AlignMode.E: return App.Text.Railings.StringTable.GetString763();
                case AlignMode.F: return App.Text.Railings.StringTable.GetString482();
                case AlignMode.G: return App.Text.Railings.StringTable.GetString762();
                case AlignMode.H: return App.Text.Railings.StringTable.GetString764();
                default: return string.Empty;
            }
        }

        /// <summary>The title a catalog profile takes when its code is ael (hidden: its own name).</summary>
        public const string aeh = nameof(aeh);

        /// <summary>The bend builder's hidden codes and titles (their own names): the alignment code aeb, the description ael
        /// that selects title aeh and the first direction, the title aeI of any other.</summary>
        public const string aeb = nameof(aeb);

        public const string ael = nameof(ael);

        public const string aeI = nameof(aeI);
    
        /// <summary>
        /// The choices of the railing dialogs' select controls: each kind's caption (a hidden string in the product:
        /// here the kind's own name) with its value, in the order of the kind's values.
        /// </summary>
        private static KeyValuePair<string, int>[] Items<T>(params T[] values) where T : struct
        {
            return values.Select(v => new KeyValuePair<string, int>(v.ToString(), Convert.ToInt32(v))).ToArray();
        }

        public static readonly KeyValuePair<string, int>[] StageItems = Items(StageKind.None, StageKind.Partial, StageKind.Full);
        public static readonly KeyValuePair<string, int>[] AlignItems = Items(AlignMode.Option0, AlignMode.Option1, AlignMode.Option2, AlignMode.Option3, AlignMode.Option4, AlignMode.Option5, AlignMode.Option6);
        public static readonly KeyValuePair<string, int>[] DirectionItems = Items(DirectionKind.First, DirectionKind.Second);
        public static readonly KeyValuePair<string, int>[] LayoutItems = Items(LayoutKind.Standard, LayoutKind.Mirrored, LayoutKind.Combined);
        public static readonly KeyValuePair<string, int>[] CurveItems = Items(CurveKind.Line, CurveKind.Arc, CurveKind.Polyline, CurveKind.Edges);
        public static readonly KeyValuePair<string, int>[] SecondaryDimensionItems = Items(DimensionSettings.Option0, DimensionSettings.Option1, DimensionSettings.Option2, DimensionSettings.Option3, DimensionSettings.Option4, DimensionSettings.Option5);
        public static KeyValuePair<string, int>[] GetPrimaryDimensionItems() => SecondaryDimensionItems;
        public static readonly KeyValuePair<string, int>[] HorizontalAlignItems = Items(HorizontalAlign.Left, HorizontalAlign.Center, HorizontalAlign.Right);
        public static readonly KeyValuePair<string, int>[] ProfileKindItems = Items(ProfileKind.Open, ProfileKind.Closed);
        public static readonly KeyValuePair<string, int>[] BorderKindItems = Items(BorderKind.Flat, BorderKind.Framed);
        public static readonly KeyValuePair<string, int>[] LineKindItems = Items(LineKind.None, LineKind.Single, LineKind.Double);
        public static readonly KeyValuePair<string, int>[] ArcKindItems = Items(ArcKind.Partial, ArcKind.Full, ArcKind.None);
        /// <summary>The posts' modes (fixed ends, by count, centred), read back by their index.</summary>
        public static readonly KeyValuePair<string, int>[] aeH = Items(SelectionState.FixedEnds, SelectionState.ByCount, SelectionState.Centered);
        public static readonly KeyValuePair<string, int>[] aEG = Items(EdgeKind.None, EdgeKind.Single, EdgeKind.Double);
        public static readonly KeyValuePair<string, int>[] aEh = Items(SurfaceKind.Outer, SurfaceKind.Inner);
}
}
