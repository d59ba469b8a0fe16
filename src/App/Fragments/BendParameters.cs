/*
 * Holds one set of bend parameters as values that each carry an Included flag, and merges,
 * compares and stores them. Called with u true, MarkDifferencesFrom sets the flags. Called with u
 * false, it only clears the flags whose values differ from b, so a run of calls leaves a flag set
 * only where no compared object differed. CopyEnabledFrom then takes from a source only the values
 * whose flag is set on that source, with some values moving in groups. SaveToXml writes the values
 * under element names that LoadFromXml matches when reading them back. The alias members at the
 * end read and write the same fields under other names.
 */
using System.Linq;
using App.Naming;
using System.Xml.Serialization;
using H;
using Gui;
using App.Text.Railings;

namespace App.Fragments
{
    public class BendParameters : ParameterBase
    {
        public double DefaultRate = 13.95;
        internal double MinimumOffset = -10;
        internal double MaximumOffset = 20;

        /// <summary>
        /// Each value below is paired with an Included flag. The flags start true except
        /// bonusIncluded and setupIncluded, and CopyEnabledFrom reads the source's flags to decide
        /// what to take.
        /// </summary>
        private double durability = 900;
        private bool durabilityIncluded = true;
        private double speed = 150;
        private bool speedIncluded = true;
        private double acceleration = 150;
        private bool accelerationIncluded = true;
        private double armor = 50;
        private bool armorIncluded = true;
        private double shield = 50;
        private bool shieldIncluded = true;
        private double regeneration = 20;
        private bool regenerationIncluded = true;

        private int count = 1;
        private bool countIncluded = true;
        private double range = 120;

        /// <summary>
        /// capacity has no flag of its own and moves with range: CopyEnabledFrom copies it only
        /// when the source's RangeIncluded is set, and MarkDifferencesFrom never compares it.
        /// </summary>
        private int capacity = 6;
        private bool rangeIncluded = true;
        /// <summary>
        /// category has no flag either. It is copied together with mode under CategoryModeIncluded,
        /// and MarkDifferencesFrom does not compare it, so two sets with equal mode but different
        /// category keep the flag set.
        /// </summary>
        private BendConstants.CheckMode category = BendConstants.CheckMode.Стальной_лист_низкая;

        /// <summary>
        /// faction is not copied by CopyEnabledFrom, not compared and not written or read as XML.
        /// After construction only SetFaction, or SetCurve through it, changes it.
        /// </summary>
        private CurveKind faction = CurveKind.Л;

        /// <summary>
        /// CopyEnabledFrom overwrites code from the source when either TierIncluded or
        /// PhaseIncluded is set on it. LoadFromXml passes the loaded text through
        /// BendConstants.NormalizeCode before storing it.
        /// </summary>
        private string code;

        /// <summary>
        /// title and description are copied only under the source's PhaseIncluded and are never
        /// compared in MarkDifferencesFrom.
        /// </summary>
        private string title;

        private string description;

        private BendConstants.LayoutKind kind = BendConstants.LayoutKind.Без_контура;
        private bool kindIncluded = true;

        /// <summary>
        /// MarkDifferencesFrom sets this flag with u true and clears it by the mode rules with u
        /// false, but CopyEnabledFrom never reads it.
        /// </summary>
        private bool specialModeIncluded = true;

        private BendConstants.DimensionSettings mode = BendConstants.DimensionSettings.С_регулируемыми_С_приставными_колоннами;
        private bool categoryModeIncluded = true;

        private BendConstants.AlignMode tier = BendConstants.AlignMode.Oбычный_фиксатор_стойка;

        private bool tierIncluded = true;

        /// <summary>
        /// Like specialModeIncluded, this flag is only set and cleared by MarkDifferencesFrom and
        /// is not consulted when copying.
        /// </summary>
        private bool extraIncluded = true;

        private BendConstants.DirectionKind phase = BendConstants.DirectionKind.Без_нижнего_ограждения;
        private bool phaseIncluded = true;
        /// <summary>
        /// Only the constructor and the ExtrasIncluded setter change this flag.
        /// </summary>
        private bool extrasIncluded = true;


        /// <summary>
        /// The constructor gives each instance its own DirectionAnchor, so it is non-null until
        /// something assigns Extras or Axis.
        /// </summary>
        private DirectionAnchor extras;

        /// <summary>
        /// bonus starts at 0 and unset. It is not copied, compared or written as XML, and several
        /// alias names below read and write it.
        /// </summary>
        private double bonus = 0;
        private bool bonusIncluded = false;

        /// <summary>
        /// profile and setup get no default and stay null until assigned through Profile/cMC or
        /// Setup/cMc. Frame, Flange and Connector return them as stored.
        /// </summary>
        private ProbeSettings profile;
        private Tint setup;

        /// <summary>
        /// No member writes identifier after construction, so it stays 0. SaveToXml writes it as
        /// the id attribute, and LoadFromXml compares the read id against its text.
        /// </summary>
        private int identifier = 0;
        private bool setupIncluded = false;

        private double weight = 8;
        private bool weightIncluded = true;

        /// <summary>The post's origin sizes the selection dialog hands the main parameters (its post settings' length and depth).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public double OriginX { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double OriginY { get; set; }

        /// <summary>
        /// The Get/Set pairs store the value as given, with no range check. A Set call leaves the
        /// matching Included flag unchanged.
        /// </summary>
        public double GetDurability() { return durability; }
        public void SetDurability(double i) { this.durability = i; }

        [XmlIgnore]
        public bool DurabilityIncluded { get => durabilityIncluded; set => durabilityIncluded = value; }

        public double GetSpeed() { return speed; }
        public void SetSpeed(double i) { this.speed = i; }
        [XmlIgnore]
        public bool SpeedIncluded { get => speedIncluded; set => speedIncluded = value; }

        public double GetAcceleration() { return acceleration; }
        public void SetAcceleration(double i) { this.acceleration = i; }
        [XmlIgnore]
        public bool AccelerationIncluded { get => accelerationIncluded; set => accelerationIncluded = value; }

        public double GetArmor() { return armor; }
        public void SetArmor(double i) { this.armor = i; }
        [XmlIgnore]
        public bool ArmorIncluded { get => armorIncluded; set => armorIncluded = value; }

        public double GetShield() { return shield; }
        public void SetShield(double i) { this.shield = i; }
        [XmlIgnore]
        public bool ShieldIncluded { get => shieldIncluded; set => shieldIncluded = value; }

        public double GetRegeneration() { return regeneration; }
        public void SetRegeneration(double i) { this.regeneration = i; }
        [XmlIgnore]
        public bool RegenerationIncluded { get => regenerationIncluded; set => regenerationIncluded = value; }

        public int GetCount() { return count; }
        public void SetCount(int i) { this.count = i; }
        [XmlIgnore]
        public bool CountIncluded { get => countIncluded; set => countIncluded = value; }

        public double GetRange() { return range; }
        public void SetRange(double i) { this.range = i; }
        [XmlIgnore]
        public bool RangeIncluded { get => rangeIncluded; set => rangeIncluded = value; }

        [XmlIgnore]
        public int Capacity { get => capacity; set => capacity = value; }

        public BendConstants.CheckMode GetCategory() { return category; }
        public void SetCategory(BendConstants.CheckMode i) { this.category = i; }

        public string GetCode() { return code; }
        public void SetCode(string i) { this.code = i; }

        public string GetTitle() { return title; }
        public void SetTitle(string i) { this.title = i; }

        public string GetDescription() { return description; }
        public void SetDescription(string i) { this.description = i; }

        public BendConstants.LayoutKind GetKind() { return kind; }
        public void SetKind(BendConstants.LayoutKind i) { this.kind = i; }

        [XmlIgnore]
        public bool KindIncluded { get => kindIncluded; set => kindIncluded = value; }

        [XmlIgnore]
        public bool SpecialModeIncluded { get => specialModeIncluded; set => specialModeIncluded = value; }

        public BendConstants.DimensionSettings GetMode() { return mode; }
        public void SetMode(BendConstants.DimensionSettings i) { this.mode = i; }

        /// <summary>
        /// This is the flag for mode, and for category with it, although the Get/Set pair it
        /// belongs to is named GetMode/SetMode.
        /// </summary>
        [XmlIgnore]
        public bool CategoryModeIncluded { get => categoryModeIncluded; set => categoryModeIncluded = value; }

        public BendConstants.AlignMode GetTier() { return tier; }
        public void SetTier(BendConstants.AlignMode i) { this.tier = i; }

        [XmlIgnore]
        public bool TierIncluded { get => tierIncluded; set => tierIncluded = value; }

        [XmlIgnore]
        public bool ExtraIncluded { get => extraIncluded; set => extraIncluded = value; }

        public BendConstants.DirectionKind GetPhase() { return phase; }
        public void SetPhase(BendConstants.DirectionKind i) { this.phase = i; }

        [XmlIgnore]
        public bool PhaseIncluded { get => phaseIncluded; set => phaseIncluded = value; }

        [XmlIgnore]
        public bool ExtrasIncluded { get => extrasIncluded; set => extrasIncluded = value; }

        [XmlIgnore]
        public DirectionAnchor Extras { get => extras; set => extras = value; }

        [XmlIgnore]
        public bool BonusIncluded { get => bonusIncluded; set => bonusIncluded = value; }

        [XmlIgnore]
        public double Bonus { get => bonus; set => bonus = value; }

        [XmlIgnore]
        public ProbeSettings Profile { get => profile; set => profile = value; }

        [XmlIgnore]
        public Tint Setup { get => setup; set => setup = value; }

        [XmlIgnore]
        public bool SetupIncluded { get => setupIncluded; set => setupIncluded = value; }

        public CurveKind GetFaction() { return faction; }
        public void SetFaction(CurveKind i) { this.faction = i; }

        public double GetWeight() { return weight; }
        public void SetWeight(double i) { this.weight = i; }

        [XmlIgnore]
        public bool WeightIncluded { get => weightIncluded; set => weightIncluded = value; }


        /// <summary>
        /// Repeats the field initializers, so a new instance starts from the same defaults. code
        /// and description come from the string table and title from BendConstants.DefaultTitle.
        /// </summary>
        public BendParameters()
        {
            durability = 900;
            durabilityIncluded = true;
            speed = 150;
            speedIncluded = true;
            acceleration = 150;
            accelerationIncluded = true;
            armor = 50;
            armorIncluded = true;
            shield = 50;
            shieldIncluded = true;
            regeneration = 20;
            regenerationIncluded = true;

            count = 1;
            countIncluded = true;
            range = 120;
            capacity = 6;
            rangeIncluded = true;
            category = BendConstants.CheckMode.Стальной_лист_низкая;

            faction = CurveKind.Л;

            code = StringTable.GetString600();
            title = BendConstants.DefaultTitle;
            description = StringTable.GetString601();
            kind = BendConstants.LayoutKind.Без_контура;
            kindIncluded = true;
            specialModeIncluded = true;
            mode = BendConstants.DimensionSettings.С_регулируемыми_С_приставными_колоннами;
            categoryModeIncluded = true;
            tier = BendConstants.AlignMode.Oбычный_фиксатор_стойка;
            tierIncluded = true;
            extraIncluded = true;
            phase = BendConstants.DirectionKind.Без_нижнего_ограждения;
            phaseIncluded = true;
            extrasIncluded = true;

            // A fresh anchor per instance means two BendParameters never share one unless Extras
            // or Axis is assigned the same object.
            this.extras = new DirectionAnchor();

            bonus = 0;
            bonusIncluded = false;

            identifier = 0;
            setupIncluded = false;

            weight = 8;
            weightIncluded = true;
        }

        /// <summary>
        /// Takes each value from b whose flag is set on b and keeps its own value otherwise; this
        /// object's flags are neither read nor changed. Example: with b.RangeIncluded true and
        /// b.CountIncluded false, range and capacity come from b and count stays. faction, bonus,
        /// extras, profile, setup and Angle are never taken. b must not be null.
        /// </summary>
        internal void CopyEnabledFrom(BendParameters b)
        {
            if (b.DurabilityIncluded) durability = b.GetDurability();
            if (b.SpeedIncluded) speed = b.GetSpeed();
            if (b.AccelerationIncluded) acceleration = b.GetAcceleration();
            if (b.ArmorIncluded) armor = b.GetArmor();
            if (b.ShieldIncluded) shield = b.GetShield();
            if (b.RegenerationIncluded) regeneration = b.GetRegeneration();
            // range and capacity move together under the one flag.
            if (b.RangeIncluded)
            {
                range = b.GetRange();
                Capacity = b.Capacity;
            }
            if (b.CountIncluded) count = b.GetCount();
            if (b.KindIncluded) this.kind = b.GetKind();
            // mode and category move together under CategoryModeIncluded.
            if (b.CategoryModeIncluded)
            {
                this.mode = b.GetMode();
                this.category = b.GetCategory();
            }
            // Setting the tier also brings b's code along.
            if (b.TierIncluded)
            {
                this.tier = b.GetTier();
                this.code = b.GetCode();
            }
            // Runs after the tier block and also writes b's code, so code ends as b's whenever
            // either flag is set. title and description come only with the phase.
            if (b.PhaseIncluded)
            {
                this.phase = b.GetPhase();
                this.code = b.GetCode();
                title = b.GetTitle();
                description = b.GetDescription();
            }
            if (b.WeightIncluded) weight = b.GetWeight();
        }

        /// <summary>
        /// With u true, sets the listed flags true and never touches b, so b may even be null;
        /// BonusIncluded and SetupIncluded are left as they were. With u false, compares field by
        /// field and clears the flag of each value that differs.
        /// </summary>
        internal void MarkDifferencesFrom(BendParameters b, bool u)
        {
            if (u)
            {
                DurabilityIncluded = true;
                SpeedIncluded = true;
                AccelerationIncluded = true;
                ArmorIncluded = true;
                ShieldIncluded = true;
                RegenerationIncluded = true;
                RangeIncluded = true;
                CountIncluded = true;
                KindIncluded = true;
                CategoryModeIncluded = true;
                TierIncluded = true;
                PhaseIncluded = true;
                SpecialModeIncluded = true;
                ExtraIncluded = true;

                WeightIncluded = true;
            }
            else
            {
                // Comparisons use exact equality, so 150 against 150.0000001 counts as a
                // difference. This branch only clears flags and never sets them, so a flag cleared
                // by an earlier call stays cleared until a call with u true.
                if (durability != b.durability) DurabilityIncluded = false;
                if (speed != b.speed) SpeedIncluded = false;
                if (acceleration != b.acceleration) AccelerationIncluded = false;
                if (armor != b.armor) ArmorIncluded = false;
                if (shield != b.shield) ShieldIncluded = false;
                if (regeneration != b.regeneration) RegenerationIncluded = false;
                if (range != b.range) RangeIncluded = false;
                if (count != b.count) CountIncluded = false;
                if (kind != b.kind) KindIncluded = false;
                if (mode != b.mode) CategoryModeIncluded = false;
                if (tier != b.tier) TierIncluded = false;
                if (phase != b.phase) PhaseIncluded = false;
                // ExtraIncluded survives only when both modes are С_поручнем. Example: two sets
                // whose mode is С_регулируемыми_С_приставными_колоннами clear it here, while
                // SpecialModeIncluded survives the next two checks.
                if (mode != BendConstants.DimensionSettings.С_поручнем || b.mode != BendConstants.DimensionSettings.С_поручнем) ExtraIncluded = false;
                // SpecialModeIncluded is cleared when either side is С_поручнем, so it and
                // ExtraIncluded are kept in opposite mode cases.
                if (mode == BendConstants.DimensionSettings.С_поручнем || b.mode == BendConstants.DimensionSettings.С_поручнем) SpecialModeIncluded = false;
                // Без_верха on either side clears both flags, whatever the two checks above left.
                if (mode == BendConstants.DimensionSettings.Без_верха || b.mode == BendConstants.DimensionSettings.Без_верха)
                {
                    SpecialModeIncluded = false;
                    ExtraIncluded = false;
                }
                if (weight != b.weight) WeightIncluded = false;
            }
        }

        /// <summary>
        /// Parses children only when the id read is empty or equals the string-table value.
        /// Elements that are absent keep the current values, unknown names are skipped, and a
        /// repeated name leaves the last value read.
        /// </summary>
        public void LoadFromXml(System.Xml.XmlNode myNode)
        {
            string id = StringTable.GetString0();
            // A node without attributes, or without this attribute, throws inside the try. The
            // exception is swallowed and id keeps its default from the string table.
            try { id = myNode.Attributes.GetNamedItem(StringTable.GetString201()).Value; } catch { }
            // Any id other than the text of identifier sets setupIncluded. Loading never clears
            // it, even when the children are then skipped.
            if (id != identifier.ToString()) setupIncluded = true;

            var xnList = myNode.ChildNodes;
            // For any other id the loop below does not run, so every value keeps what it had.
            if (id == "" || id == StringTable.GetString202())
            {
                foreach (System.Xml.XmlNode xn in xnList)
                {
                    string name = xn.Name;
                    // Numbers go through TokenParser.ParseDouble/ParseInt and enums through the
                    // ParseKind methods. title and description are taken as raw text, code goes
                    // through BendConstants.NormalizeCode, and faction and bonus are not read.
                    if (name == StringTable.GetString602()) { durability = TokenParser.ParseDouble(xn.InnerText); }
                    else if (name == StringTable.GetString605()) { count = TokenParser.ParseInt(xn.InnerText); }
                    else if (name == StringTable.GetString194()) { capacity = TokenParser.ParseInt(xn.InnerText); }
                    else if (name == StringTable.GetString607()) { speed = TokenParser.ParseDouble(xn.InnerText); }
                    else if (name == StringTable.GetString603()) { acceleration = TokenParser.ParseDouble(xn.InnerText); }
                    else if (name == StringTable.GetString608()) { phase = TokenParser.ParseKindM(xn.InnerText); }
                    else if (name == StringTable.GetString609()) { kind = TokenParser.ParseKindJ(xn.InnerText); }
                    else if (name == StringTable.GetString610()) { mode = TokenParser.ParseKindK(xn.InnerText); }
                    else if (name == StringTable.GetString611()) { tier = TokenParser.ParseKindL(xn.InnerText); }
                    else if (name == StringTable.GetString612()) { armor = TokenParser.ParseDouble(xn.InnerText); }
                    else if (name == StringTable.GetString530()) { weight = TokenParser.ParseDouble(xn.InnerText); }
                    else if (name == StringTable.GetString613()) { shield = TokenParser.ParseDouble(xn.InnerText); }
                    else if (name == StringTable.GetString606()) { title = xn.InnerText; }
                    else if (name == StringTable.GetString508()) { description = xn.InnerText; }
                    else if (name == StringTable.GetString604()) { regeneration = TokenParser.ParseDouble(xn.InnerText); }
                    else if (name == StringTable.GetString614()) { category = TokenParser.ParseKindA(xn.InnerText); }
                    else if (name == StringTable.GetString615()) { range = TokenParser.ParseDouble(xn.InnerText); }
                    else if (name == StringTable.GetString616()) { code = BendConstants.NormalizeCode(xn.InnerText); }
                }
            }
        }

        /// <summary>
        /// Builds one element named by the string-table entry plus count, so the suffixes "1" and
        /// "2" give two differently named elements. It carries an id attribute and one child per
        /// value. myNode must belong to a document, since its OwnerDocument creates every node.
        /// </summary>
        public void SaveToXml(System.Xml.XmlNode myNode, string count = "")
        {
            System.Xml.XmlNode myNode4 = myNode.OwnerDocument.CreateElement(StringTable.GetString279() + count);
            System.Xml.XmlAttribute xmlAttr = myNode.OwnerDocument.CreateAttribute(StringTable.GetString201());
            // The id is written in the invariant culture; since identifier is 0 the text does not
            // vary by locale.
            xmlAttr.InnerText = identifier.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.Attributes.Append(xmlAttr);

            // Numbers use the invariant culture, so the decimal separator does not follow the
            // machine's locale. Each child here uses a name that LoadFromXml matches.
            System.Xml.XmlNode myNodeIMin2 = myNode.OwnerDocument.CreateElement(StringTable.GetString602());
            myNodeIMin2.InnerText = durability.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeIMin2);

            System.Xml.XmlNode myNodeOpM1 = myNode.OwnerDocument.CreateElement(StringTable.GetString607());
            myNodeOpM1.InnerText = speed.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpM1);

            System.Xml.XmlNode myNodeOpM2 = myNode.OwnerDocument.CreateElement(StringTable.GetString603());
            myNodeOpM2.InnerText = acceleration.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpM2);

            System.Xml.XmlNode myNodeOpL = myNode.OwnerDocument.CreateElement(StringTable.GetString612());
            myNodeOpL.InnerText = armor.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpL);

            System.Xml.XmlNode myNodeOpL3 = myNode.OwnerDocument.CreateElement(StringTable.GetString613());
            myNodeOpL3.InnerText = shield.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpL3);

            System.Xml.XmlNode myNodeOpL2 = myNode.OwnerDocument.CreateElement(StringTable.GetString604());
            myNodeOpL2.InnerText = regeneration.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpL2);

            System.Xml.XmlNode myNodeOpLShema2 = myNode.OwnerDocument.CreateElement(StringTable.GetString605());
            myNodeOpLShema2.InnerText = this.count.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpLShema2);

            System.Xml.XmlNode myNodeOpLRange = myNode.OwnerDocument.CreateElement(StringTable.GetString615());
            myNodeOpLRange.InnerText = range.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpLRange);

            // capacity is written whether or not RangeIncluded is set; flags are never saved.
            System.Xml.XmlNode myNodeOpLShema3 = myNode.OwnerDocument.CreateElement(StringTable.GetString194());
            myNodeOpLShema3.InnerText = capacity.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpLShema3);

            // Enum values are written by their ToString() names.
            System.Xml.XmlNode myNodeOpLSVert = myNode.OwnerDocument.CreateElement(StringTable.GetString614());
            myNodeOpLSVert.InnerText = category.ToString();
            myNode4.AppendChild(myNodeOpLSVert);

            // code, title and description are written as raw text.
            System.Xml.XmlNode myNodeOpLS = myNode.OwnerDocument.CreateElement(StringTable.GetString616());
            myNodeOpLS.InnerText = code;
            myNode4.AppendChild(myNodeOpLS);

            System.Xml.XmlNode myNodeOpL16 = myNode.OwnerDocument.CreateElement(StringTable.GetString606());
            myNodeOpL16.InnerText = title;
            myNode4.AppendChild(myNodeOpL16);

            System.Xml.XmlNode myNodeOpLS1 = myNode.OwnerDocument.CreateElement(StringTable.GetString508());
            myNodeOpLS1.InnerText = description;
            myNode4.AppendChild(myNodeOpLS1);

            System.Xml.XmlNode myNodeOpL17 = myNode.OwnerDocument.CreateElement(StringTable.GetString609());
            myNodeOpL17.InnerText = kind.ToString();
            myNode4.AppendChild(myNodeOpL17);

            System.Xml.XmlNode myNodeOpL18 = myNode.OwnerDocument.CreateElement(StringTable.GetString610());
            myNodeOpL18.InnerText = this.GetMode().ToString();
            myNode4.AppendChild(myNodeOpL18);

            System.Xml.XmlNode myNodeOpLSh = myNode.OwnerDocument.CreateElement(StringTable.GetString611());
            myNodeOpLSh.InnerText = tier.ToString();
            myNode4.AppendChild(myNodeOpLSh);

            System.Xml.XmlNode myNodeOpLSi = myNode.OwnerDocument.CreateElement(StringTable.GetString608());
            myNodeOpLSi.InnerText = phase.ToString();
            myNode4.AppendChild(myNodeOpLSi);

            System.Xml.XmlNode myNodeOpL21 = myNode.OwnerDocument.CreateElement(StringTable.GetString530());
            myNodeOpL21.InnerText = weight.ToString(System.Globalization.CultureInfo.InvariantCulture);
            myNode4.AppendChild(myNodeOpL21);
            // The element is attached only after all children are in place, so an exception
            // partway leaves myNode without it. faction, bonus, extras, profile, setup and Angle
            // are not written.
            myNode.AppendChild(myNode4);
        }
    
        // The fields the railing code uses under these names: the profile and setup groups (cMC, cMc) and
        // the capacity (clw).
        // The readable names the bend builder's offset reads (the same sums BendLineBuilder.InfillCounts's ComputeOffset
        // takes: the height A() less the two stored offsets b()/c(); the setup's linked profile as the frame, whose width
        // the spigot case takes; the profile group's links as the flange); the code as the type name (tested with the
        // two catalogue names as the connector builder tests j()); the category as the mode the builders gate on.
        public Tint Frame => setup;
        /// <summary>
        /// Flange returns profile as stored, and Frame and Connector both return setup, so each may
        /// be null until assigned.
        /// </summary>
        public ProbeSettings Flange => profile;
        /// <summary>
        /// These read durability, speed and acceleration, the same fields GetValue1 to GetValue3
        /// read.
        /// </summary>
        public double GetLength() => GetDurability();
        public double GetStartIndent() => GetSpeed();
        public double GetEndIndent() => GetAcceleration();
        public string GetTypeName() => GetCode();
        /// <summary>
        /// cMC, cMc and clw are further names for profile, setup and capacity, so a write through
        /// one name is seen through all of them.
        /// </summary>
        public ProbeSettings cMC { get => profile; set => profile = value; }
        public Tint cMc { get => setup; set => setup = value; }
        public int clw { get => capacity; set => capacity = value; }

        // The names the infill dialog (ParameterDialogController) reads and sets these by, each paired with the
        // member of its kind (the one check mode, layout kind, align mode, dimension setting, direction and curve kind;
        // the seven values Value1..Value7 the seven numbers in their order, with their "set" flags; the row count the
        // count; the spacing the weight; the extra the bonus).
        public BendConstants.CheckMode GetCheckMode() => GetCategory();
        /// <summary>
        /// Each alias forwards to the member it names. A flag set through LayoutSet or Value1Set is
        /// therefore the same flag that CopyEnabledFrom and MarkDifferencesFrom use.
        /// </summary>
        public void SetCheckMode(BendConstants.CheckMode value) => SetCategory(value);
        public BendConstants.LayoutKind GetLayout() => GetKind();
        public void SetLayout(BendConstants.LayoutKind value) => SetKind(value);
        public bool LayoutSet { get => KindIncluded; set => KindIncluded = value; }
        public BendConstants.AlignMode GetAlignMode() => GetTier();
        public void SetAlignMode(BendConstants.AlignMode value) => SetTier(value);
        public bool AlignModeSet { get => TierIncluded; set => TierIncluded = value; }
        public BendConstants.DimensionSettings GetDimension() => GetMode();
        public void SetDimension(BendConstants.DimensionSettings value) => SetMode(value);
        /// <summary>
        /// DimensionSet is CategoryModeIncluded, so clearing it stops both mode and category from
        /// being copied.
        /// </summary>
        public bool DimensionSet { get => CategoryModeIncluded; set => CategoryModeIncluded = value; }
        public BendConstants.DirectionKind GetDirection() => GetPhase();
        public void SetDirection(BendConstants.DirectionKind value) => SetPhase(value);
        public bool DirectionSet { get => PhaseIncluded; set => PhaseIncluded = value; }
        /// <summary>
        /// The curve has no Set flag, matching faction being left out of copying.
        /// </summary>
        public CurveKind GetCurve() => GetFaction();
        public void SetCurve(CurveKind value) => SetFaction(value);
        public double GetValue1() => GetDurability();
        public void SetValue1(double value) => SetDurability(value);
        public bool Value1Set { get => DurabilityIncluded; set => DurabilityIncluded = value; }
        public double GetValue2() => GetSpeed();
        public void SetValue2(double value) => SetSpeed(value);
        public bool Value2Set { get => SpeedIncluded; set => SpeedIncluded = value; }
        public double GetValue3() => GetAcceleration();
        public void SetValue3(double value) => SetAcceleration(value);
        public bool Value3Set { get => AccelerationIncluded; set => AccelerationIncluded = value; }
        public double GetValue4() => GetArmor();
        public void SetValue4(double value) => SetArmor(value);
        public bool Value4Set { get => ArmorIncluded; set => ArmorIncluded = value; }
        public double GetValue5() => GetShield();
        public void SetValue5(double value) => SetShield(value);
        public bool Value5Set { get => ShieldIncluded; set => ShieldIncluded = value; }
        public double GetValue6() => GetRegeneration();
        public void SetValue6(double value) => SetRegeneration(value);
        public bool Value6Set { get => RegenerationIncluded; set => RegenerationIncluded = value; }
        /// <summary>
        /// Value7 is range, so Value7Set also decides whether capacity is copied.
        /// </summary>
        public double GetValue7() => GetRange();
        public void SetValue7(double value) => SetRange(value);
        public bool Value7Set { get => RangeIncluded; set => RangeIncluded = value; }
        /// <summary>
        /// RowCount and StepCount are two names for the one count field; writing either changes
        /// both.
        /// </summary>
        public int RowCount { get => GetCount(); set => SetCount(value); }
        public int StepCount { get => GetCount(); set => SetCount(value); }
        /// <summary>
        /// Spacing is weight, with SpacingSet as its WeightIncluded flag.
        /// </summary>
        public double GetSpacing() => GetWeight();
        public void SetSpacing(double value) => SetWeight(value);
        public bool SpacingSet { get => WeightIncluded; set => WeightIncluded = value; }
        public double GetExtra() => Bonus;
        public void SetExtra(double value) => Bonus = value;
        /// <summary>
        /// ExtraSet is BonusIncluded, not the ExtraIncluded flag that MarkDifferencesFrom clears by
        /// mode.
        /// </summary>
        public bool ExtraSet { get => BonusIncluded; set => BonusIncluded = value; }
        // The edit command's names (its alignment to an anchor): the axis the profile is aligned to = the extras (a
        // direction and an origin); the offset found from it = the extra (bonus), and being aligned = the extra being set
        // (it starts unset, as the profile starts unaligned); the angle of the tilt found (kept, as the command sets it).
        [System.Xml.Serialization.XmlIgnore]
        public DirectionAnchor Axis { get => Extras; set => Extras = value; }
        /// <summary>
        /// SetOffset, SetLength and SetExtra all write bonus, and IsAligned and ExtraSet both read
        /// BonusIncluded, so these names can never disagree.
        /// </summary>
        public void SetOffset(double value) => Bonus = value;
        public double GetOffset() => Bonus;
        /// <summary>The manipulator's name of the same offset (it copies the placement's length into it).</summary>
        public void SetLength(double value) => SetOffset(value);
        /// <summary>
        /// Since bonusIncluded starts false, IsAligned is false until something sets it or
        /// ExtraSet.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsAligned { get => BonusIncluded; set => BonusIncluded = value; }
        /// <summary>
        /// Angle is not copied, compared or written by SaveToXml, so a new or loaded instance has
        /// 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Angle { get; set; }
        // The infill dialog's connector (its angle in the staged mode): the setup link, the linked part whose key and
        // number the angle settings read (RailProfileNames: the key the direction, the number the angle).
        public Tint Connector => setup;
        // Its glass-holder choice (AlignMode) keeps the holder's code, its corner-connection choice (DirectionKind) the
        // description and, by the direction's value, the title, as the bend builder reads the three back (BendLineBuilder.Settings:
        // the code gives the align mode; the description ael the title aeh and the first direction, else aeI and the second).
        public void SetAlignValue(string code) => SetCode(code);
        /// <summary>
        /// The text is stored as description, which CopyEnabledFrom takes only under PhaseIncluded.
        /// </summary>
        public void SetDirectionText(string text) => SetDescription(text);
        /// <summary>
        /// The test is exact equality: only a value equal to BendConstants.FirstDirectionValue
        /// gives aeh, and any other value, including a near miss from arithmetic, gives aeI.
        /// </summary>
        public void SetDirectionValue(double value) => SetTitle(value == BendConstants.FirstDirectionValue ? BendConstants.aeh : BendConstants.aeI);
        // Value6 (the distance to the side, FSeite) by alignment: the field's own default (20) in general; aligned to the
        // start or end of the holder row: no distance (0), the holder standing at the side.
        public double StandardValue6Default => 20;
        /// <summary>
        /// Both are constants returned on each read. Neither writes regeneration, so a caller must
        /// pass the chosen one to SetValue6.
        /// </summary>
        public double AlignedValue6Default => 0;
        /// <summary>
        /// Forward to SaveToXml and LoadFromXml, with suffix passed as the element-name suffix.
        /// </summary>
        public void WriteXml(System.Xml.XmlNode node, string suffix = "") => SaveToXml(node, suffix);
        public void ReadXml(System.Xml.XmlNode node) => LoadFromXml(node);
}
}
