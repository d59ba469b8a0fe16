/*
 * Keeps a snapshot of the railing filling settings and copies it to and from a PostSettings model.
 * UpdateFromModel pulls four sections from the model (Profile, Finish, Fittings and Bracket) and
 * fills the properties from their getters. ApplyToModel fetches the same sections and pushes each
 * property back through the matching setter, so every value travels the same path in both
 * directions. Dimension properties are updated through their Value in place, while enum and string
 * properties are replaced. Every property starts from a default, so applying a payload that never
 * read a model writes that default set.
 */
using System.Reflection;
using App.Fragments;
using ParameterDialogs;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab
{
    [Obfuscation(ApplyToMembers = true, Exclude = true)]
    public class RailingsFillingFavoriteItemPayload
    {
        /// <summary>
        /// Высота кассеты
        /// </summary>
        public D.Dimension AHoehe { get; set; } = new D.Dimension(900);
        /// <summary>
        /// Расстояние до верха
        /// </summary>
        public D.Dimension BOben { get; set; } = new D.Dimension(150);
        /// <summary>
        /// Расстояние до низа
        /// </summary>
        public D.Dimension CUnten { get; set; } = new D.Dimension(150);
        /// <summary>
        /// Расстояние до верхней стены
        /// </summary>
        public D.Dimension DHalterO { get; set; } = new D.Dimension(50);
        /// <summary>
        /// Расстояние до нижней стены
        /// </summary>
        public D.Dimension EHalterU { get; set; } = new D.Dimension(50);
        /// <summary>
        /// Расстояние до стены
        /// </summary>
        public D.Dimension FSeite { get; set; } = new D.Dimension(20);
        /// <summary>
        /// Зазор призонки
        /// </summary>
        public D.Dimension AbstandStaebe { get; set; } = new D.Dimension(1);
        /// <summary>
        /// Макс. расстояние (Призонка)
        /// </summary>
        public D.Dimension GMax { get; set; } = new D.Dimension(120);
        /// <summary>
        /// Количество прогонов
        /// </summary>
        public D.Dimension AnzahlGurte { get; set; } = new D.Dimension(6);
        /// <summary>
        /// Тип заполнения
        /// </summary>
        public Gui.BendConstants.CheckMode FuellungsArt { get; set; } = Gui.BendConstants.CheckMode.Filling_types_vertical_2;
        /// <summary>
        /// Кассетный держатель
        /// </summary>
        public string GlasHalter { get; set; } = Gui.BendConstants.GLAS_HALTER_KEY;
        /// <summary>
        /// Угловой кассетный держатель
        /// </summary>
        public string EckGlasHalter { get; set; } = Gui.BendConstants.ECK_GLAS_HALTER_KEY;
        /// <summary>
        /// Угловое соединение
        /// </summary>
        public string Eckverbindung { get; set; } = Gui.BendConstants.ECKVERBINDUNG_KEY;
        /// <summary>
        /// No initialiser, so a new payload holds the enum member whose underlying value is 0 until
        /// UpdateFromModel copies GetKind into it.
        /// </summary>
        public Gui.BendConstants.LayoutKind ComboBoxFuellstaebeEinfuegenSelectedIndex { get; set; }
        /// <summary>
        /// Тип заполнения
        /// </summary>
        public Gui.BendConstants.DimensionSettings ComboBoxFuellungsArtSelectedIndex { get; set; } = Gui.BendConstants.DimensionSettings.Filling_types_vertical_2;
        /// <summary>
        /// Exchanged with the Profile section's tier: GetTier on read, SetTier on write.
        /// </summary>
        public Gui.BendConstants.AlignMode ComboBoxGlashalterSelectedIndex { get; set; } = Gui.BendConstants.AlignMode.Item4;
        /// <summary>
        /// Also has no initialiser, so it starts at the enum's zero value; it travels through
        /// GetPhase and SetPhase.
        /// </summary>
        public Gui.BendConstants.DirectionKind ComboBoxEckverbindungSelectedIndex { get; set; }
        /// <summary>
        /// Exchanged as a plain double through GetWeight and SetWeight, with no integer cast.
        /// </summary>
        public D.Dimension Glasdicke { get; set; } = new D.Dimension(8);

        /// <summary>
        /// С перемычкой
        /// </summary>
        public Gui.BendConstants.ModeKind IsWithTraversenHalter { get; set; }
        /// <summary>
        /// Тип перемычки
        /// </summary>
        public Gui.BendConstants.StageKind TraversenArten { get; set; }
        /// <summary>
        /// Смещение
        /// </summary>
        public D.Dimension Versatz { get; set; } = new D.Dimension(18);
        /// <summary>
        /// Диаметр
        /// </summary>
        public D.Dimension Durchmesser { get; set; } = new D.Dimension(13);
        /// <summary>
        /// Диаметр (внешний)
        /// </summary>
        public D.Dimension DurchmesserAussen { get; set; } = new D.Dimension(22);
        /// <summary>
        /// Диаметр промежуточного пояса
        /// </summary>
        public D.Dimension DurchmesserZwischengurt { get; set; } = new D.Dimension(12);

        /// <summary>
        /// This property and the five after it map to the Bracket section. AOben and BUnten go to
        /// the minimum and maximum of its series, and the four GA values go to the first to fourth
        /// counts of its style; all six start at 0.
        /// </summary>
        public D.Dimension AOben { get; set; } = new D.Dimension(0);
        public D.Dimension BUnten { get; set; } = new D.Dimension(0);
        /// <summary>
        /// The GA counts are written back with an (int) cast, which drops the fraction: 3.9 is
        /// stored as 3, and -3.9 as -3.
        /// </summary>
        public D.Dimension GAUntergurt { get; set; } = new D.Dimension(0);
        public D.Dimension GAKassettenhalter { get; set; } = new D.Dimension(0);
        public D.Dimension GAZwischengurt { get; set; } = new D.Dimension(0);
        public D.Dimension GAObergurt { get; set; } = new D.Dimension(0);

        #region Профиля

        /// <summary>
        /// Each beam payload starts with a fixed BeamGuid constant. UpdateFromBeam later fills it
        /// from one binding and reading of the Fittings section, and a per-beam Apply method writes
        /// it back.
        /// </summary>
        public BeamProfilePayload BeamKasetteRahmen { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_KASETTE_RAHMEN_GUID };
        public BeamProfilePayload BeamKasetteHalter { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_KASETTE_HALTER_GUID };
        public BeamProfilePayload BeamFuellstaebe { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_FUELLSTABE_GUID };
        public BeamProfilePayload BeamObergurt { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_OBERGURT_GUID };
        public BeamProfilePayload BeamUntergurt { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_UNTERGURT_GUID };
        public BeamProfilePayload BeamZwischengurt { get; set; } = new BeamProfilePayload() { BeamGuid = Gui.BendConstants.BEAM_ZWISCHENGURT_GUID };

        #endregion

        /// <summary>
        /// Reads the model into this payload. A null model leaves everything unchanged. A null
        /// Profile, Finish or Fittings section skips only its own block, so those properties keep
        /// whatever they held before, defaults included.
        /// </summary>
        public void UpdateFromModel(PostSettings fuellungenVars)
        {
            if (fuellungenVars == null) return;
            #region Extract model values
            // Each section is fetched once and reused; ApplyToModel calls the same four getters,
            // so both directions address the same sections of the model.
            var fuellungenParams = fuellungenVars.Profile();
            var traversenParams = fuellungenVars.Finish();
            var fuellungenBeams = fuellungenVars.Fittings();
            var downtubeParams = fuellungenVars.Bracket();

            #endregion
            if (fuellungenParams != null)
            {
                AHoehe.Value = fuellungenParams.GetDurability();
                BOben.Value = fuellungenParams.GetSpeed();
                CUnten.Value = fuellungenParams.GetAcceleration();
                DHalterO.Value = fuellungenParams.GetArmor();
                EHalterU.Value = fuellungenParams.GetShield();
                FSeite.Value = fuellungenParams.GetRegeneration();
                // The count and Capacity are cast to double before landing in a Dimension.
                // ApplyToModel casts them back to int, so a value read here and left unedited is
                // written back as the same whole number.
                AbstandStaebe.Value = (double)fuellungenParams.GetCount();
                GMax.Value = fuellungenParams.GetRange();
                AnzahlGurte.Value = (double)fuellungenParams.Capacity;

                // The category and the three holder strings are taken as they come, so a null
                // string from the model replaces the default key.
                FuellungsArt = fuellungenParams.GetCategory();
                GlasHalter = fuellungenParams.GetCode();
                EckGlasHalter = fuellungenParams.GetTitle();
                Eckverbindung = fuellungenParams.GetDescription();

                ComboBoxFuellstaebeEinfuegenSelectedIndex = fuellungenParams.GetKind();
                ComboBoxFuellungsArtSelectedIndex = fuellungenParams.GetMode();
                ComboBoxGlashalterSelectedIndex = fuellungenParams.GetTier();
                ComboBoxEckverbindungSelectedIndex = fuellungenParams.GetPhase();
                Glasdicke.Value = fuellungenParams.GetWeight();
            }

            // Values from the Finish section: the line and arrow types become
            // IsWithTraversenHalter and TraversenArten, and the three heights plus the gap become
            // Versatz and the three diameters.
            if (traversenParams != null)
            {
                IsWithTraversenHalter = traversenParams.GetLineType();
                TraversenArten = traversenParams.GetArrowType();
                Versatz.Value = traversenParams.GetHeight1();
                Durchmesser.Value = traversenParams.GetHeight2();
                DurchmesserAussen.Value = traversenParams.GetHeight3();
                DurchmesserZwischengurt.Value = traversenParams.GetGap();
            }
            if (fuellungenBeams != null)
            {
                // Pairs are matched by slot, not by property order. The frame takes the primary
                // binding with reading 1, the holder takes the tertiary with reading 3, and the
                // filling bars take the secondary with reading 2; BeamObergurt, BeamUntergurt and
                // BeamZwischengurt then take slots 4, 5 and 6.
                BeamKasetteRahmen.UpdateFromBeam(fuellungenBeams.PrimaryBinding, fuellungenBeams.GetReading1());
                BeamKasetteHalter.UpdateFromBeam(fuellungenBeams.TertiaryBinding, fuellungenBeams.GetReading3());
                BeamFuellstaebe.UpdateFromBeam(fuellungenBeams.SecondaryBinding, fuellungenBeams.GetReading2());
                BeamObergurt.UpdateFromBeam(fuellungenBeams.QuaternaryBinding, fuellungenBeams.GetReading4());
                BeamUntergurt.UpdateFromBeam(fuellungenBeams.QuinaryBinding, fuellungenBeams.GetReading5());
                BeamZwischengurt.UpdateFromBeam(fuellungenBeams.SenaryBinding, fuellungenBeams.GetReading6());
            }
            // The Bracket section splits into a series, which gives AOben and BUnten, and a style,
            // which gives the four GA counts.
            var downtubeParameters = downtubeParams.GetSeries();
            var downtubeLengthParams = downtubeParams.GetStyle();
            AOben.Value = downtubeParameters.GetMinimum();
            BUnten.Value = downtubeParameters.GetMaximum();
            GAUntergurt.Value = downtubeLengthParams.GetFirstCount();
            GAKassettenhalter.Value = downtubeLengthParams.GetSecondCount();
            GAZwischengurt.Value = downtubeLengthParams.GetThirdCount();
            GAObergurt.Value = downtubeLengthParams.GetFourthCount();
        }

        /// <summary>
        /// Writes this payload into the model, mirroring UpdateFromModel section by section. A null
        /// model or a null Profile, Finish or Fittings section is skipped in the same way, and the
        /// model values of a skipped section stay as they were.
        /// </summary>
        public void ApplyToModel(PostSettings fuellungenVars)
        {
            if (fuellungenVars == null) return;
            #region Extract model values
            var fuellungenParams = fuellungenVars.Profile();
            var traversenParams = fuellungenVars.Finish();
            var fuellungenBeams = fuellungenVars.Fittings();
            var downtubeParams = fuellungenVars.Bracket();

            #endregion
            if (fuellungenParams != null)
            {
                // Each Dimension is read through its Value, so a property that a caller has set to
                // null throws here.
                fuellungenParams.SetDurability(AHoehe.Value);
                fuellungenParams.SetSpeed(BOben.Value);
                fuellungenParams.SetAcceleration(CUnten.Value);
                fuellungenParams.SetArmor(DHalterO.Value);
                fuellungenParams.SetShield(EHalterU.Value);
                fuellungenParams.SetRegeneration(FSeite.Value);
                // SetCount and Capacity take ints, and the cast truncates toward zero: a value of
                // 1.8 is stored as 1, and 6.5 as 6.
                fuellungenParams.SetCount((int)AbstandStaebe.Value);
                fuellungenParams.SetRange(GMax.Value);
                fuellungenParams.Capacity = (int)AnzahlGurte.Value;

                fuellungenParams.SetCategory(FuellungsArt);
                fuellungenParams.SetCode(GlasHalter);
                fuellungenParams.SetTitle(EckGlasHalter);
                fuellungenParams.SetDescription(Eckverbindung);

                fuellungenParams.SetKind(ComboBoxFuellstaebeEinfuegenSelectedIndex);
                fuellungenParams.SetMode(ComboBoxFuellungsArtSelectedIndex);
                fuellungenParams.SetTier(ComboBoxGlashalterSelectedIndex);
                fuellungenParams.SetPhase(ComboBoxEckverbindungSelectedIndex);
                fuellungenParams.SetWeight(Glasdicke.Value);
            }
            if (traversenParams != null)
            {
                traversenParams.SetLineType(IsWithTraversenHalter);
                traversenParams.SetArrowType(TraversenArten);
                traversenParams.SetHeight1(Versatz.Value);
                traversenParams.SetHeight2(Durchmesser.Value);
                traversenParams.SetHeight3(DurchmesserAussen.Value);
                traversenParams.SetGap(DurchmesserZwischengurt.Value);
            }
            if (fuellungenBeams != null)
            {
                // Each beam payload is handed the whole Fittings section through an Apply method
                // named after that beam, rather than the binding and reading pair used in
                // UpdateFromModel.
                BeamKasetteRahmen.ApplyToBeamKasetteRahmen(fuellungenBeams);
                BeamKasetteHalter.ApplyToBeamKasetteHalter(fuellungenBeams);
                BeamFuellstaebe.ApplyToBeamFuellstaebe(fuellungenBeams);
                BeamObergurt.ApplyToBeamObergurt(fuellungenBeams);
                BeamUntergurt.ApplyToBeamUntergurt(fuellungenBeams);
                BeamZwischengurt.ApplyToBeamZwischengurt(fuellungenBeams);
            }
            // Bracket values are written last. The minimum and maximum go in as doubles, and the
            // four GA counts go in through an int cast, so 2.7 becomes 2.
            var downtubeParameters = downtubeParams.GetSeries();
            var downtubeLengthParams = downtubeParams.GetStyle();
            downtubeParameters.SetMinimum(AOben.Value);
            downtubeParameters.SetMaximum(BUnten.Value);
            downtubeLengthParams.SetFirstCount((int)GAUntergurt.Value);
            downtubeLengthParams.SetSecondCount((int)GAKassettenhalter.Value);
            downtubeLengthParams.SetThirdCount((int)GAZwischengurt.Value);
            downtubeLengthParams.SetFourthCount((int)GAObergurt.Value);
        }
    }
}
