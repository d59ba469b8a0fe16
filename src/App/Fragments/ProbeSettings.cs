/*
 * Holds six slots, each made of a value string, a label string and a ParameterValue binding that
 * BendLineBuilder.LoadModel builds from the two, plus six double readings, and keeps each binding
 * in step with its strings in both directions. Every value, label and reading has a bool flag that
 * starts true. UpdateChangeFlags clears a flag when this instance differs from another in that
 * member, and CopyFrom takes from a source only the members whose flag is still true there.
 * ReadXml and WriteXml store the strings and readings as child elements under a revision
 * attribute, and loading the strings rebuilds the bindings. Further properties expose the same
 * bindings and flags under other names.
 */
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using App.Text.Railings;
using Gui;
using H;
using J;

namespace App.Fragments
{
    public class ProbeSettings : ParameterBase {

        /// <summary>
        /// One binding per value/label pair. Any of them may be null, so every label setter and
        /// CopyFrom checks for null before calling SetMaterial. The constructor fills them through
        /// InitializeBindings.
        /// </summary>
        private ParameterValue primaryBinding;
        private ParameterValue secondaryBinding;
        private ParameterValue tertiaryBinding;
        private ParameterValue quaternaryBinding;
        private ParameterValue quinaryBinding;
        private ParameterValue senaryBinding;
        /// <summary>
        /// Nothing here assigns version anything but 0. WriteXml writes it as the revision
        /// attribute, and ReadXml compares the attribute it reads against its text.
        /// </summary>
        private int version;
        /// <summary>
        /// ReadXml sets this when the stored revision is not version's text. Nothing else here sets
        /// it to true except the RevisionChanged setter.
        /// </summary>
        private bool revisionChanged;

        public string GetPrimaryLabel() {
            return primaryLabel;
        }
        /// <summary>
        /// Stores the label, then pushes it into the current binding with SetMaterial instead of
        /// rebuilding that binding. With no binding, only the string changes, and the next value
        /// assignment builds a binding with this label.
        /// </summary>
        public void SetPrimaryLabel(string label) {
            primaryLabel = label;
            if (primaryBinding == null) return;
            primaryBinding.SetMaterial(label);
        }
        public string GetSecondaryLabel() {
            return secondaryLabel;
        }
        /// <summary>
        /// Same steps as SetPrimaryLabel, for the secondary slot; the four setters below repeat
        /// them for their own slots.
        /// </summary>
        public void SetSecondaryLabel(string label) {
            secondaryLabel = label;
            if (secondaryBinding == null) return;
            secondaryBinding.SetMaterial(label);
        }
        public string GetTertiaryLabel() {
            return tertiaryLabel;
        }
        public void SetTertiaryLabel(string label) {
            tertiaryLabel = label;
            if (tertiaryBinding == null) return;
            tertiaryBinding.SetMaterial(label);
        }
        public string GetQuaternaryLabel() {
            return quaternaryLabel;
        }
        public void SetQuaternaryLabel(string label) {
            quaternaryLabel = label;
            if (quaternaryBinding == null) return;
            quaternaryBinding.SetMaterial(label);
        }
        public string GetQuinaryLabel() {
            return quinaryLabel;
        }
        public void SetQuinaryLabel(string label) {
            quinaryLabel = label;
            if (quinaryBinding == null) return;
            quinaryBinding.SetMaterial(label);
        }
        public string GetSenaryLabel() {
            return senaryLabel;
        }
        public void SetSenaryLabel(string label) {
            senaryLabel = label;
            if (senaryBinding == null) return;
            senaryBinding.SetMaterial(label);
        }

        public string GetPrimaryValue() {
            return primaryValue;
        }
        /// <summary>
        /// Replaces the binding with a new one from LoadModel, using the label held at this moment.
        /// If the label is set before the value, the new label goes into LoadModel. If it is set
        /// after, the binding is built with the old label and then receives the new one through
        /// SetMaterial.
        /// </summary>
        public void SetPrimaryValue(string value) {
            primaryValue = value;
            primaryBinding = BendLineBuilder.LoadModel(primaryValue, primaryLabel);
        }
        public string GetSecondaryValue() {
            return secondaryValue;
        }
        public void SetSecondaryValue(string value) {
            secondaryValue = value;
            secondaryBinding = BendLineBuilder.LoadModel(secondaryValue, secondaryLabel);
        }
        public string GetTertiaryValue() {
            return tertiaryValue;
        }
        public void SetTertiaryValue(string value) {
            tertiaryValue = value;
            tertiaryBinding = BendLineBuilder.LoadModel(tertiaryValue, tertiaryLabel);
        }
        public string GetQuaternaryValue() {
            return quaternaryValue;
        }
        public void SetQuaternaryValue(string value) {
            quaternaryValue = value;
            quaternaryBinding = BendLineBuilder.LoadModel(quaternaryValue, quaternaryLabel);
        }
        public string GetQuinaryValue() {
            return quinaryValue;
        }
        public void SetQuinaryValue(string value) {
            quinaryValue = value;
            quinaryBinding = BendLineBuilder.LoadModel(quinaryValue, quinaryLabel);
        }
        public string GetSenaryValue() {
            return senaryValue;
        }
        public void SetSenaryValue(string value) {
            senaryValue = value;
            senaryBinding = BendLineBuilder.LoadModel(senaryValue, senaryLabel);
        }

        /// <summary>
        /// The binding is left out of XML serialization; the value and label strings are what get
        /// saved. Assigning a binding overwrites the value with A().ToString() and the label with
        /// K(). Assigning null clears the binding but keeps both strings.
        /// </summary>
        // The six bindings under the edit command's names (the post's profile, then its five elements in order).
        [XmlIgnore]
        public ParameterValue Profile { get => PrimaryBinding; set => PrimaryBinding = value; }
        /// <summary>
        /// Like Profile, each of these forwards to the matching Binding property, not to the field,
        /// so assigning through them also rewrites that slot's value and label strings.
        /// </summary>
        [XmlIgnore]
        public ParameterValue FirstElement { get => SecondaryBinding; set => SecondaryBinding = value; }
        [XmlIgnore]
        public ParameterValue SecondElement { get => TertiaryBinding; set => TertiaryBinding = value; }
        [XmlIgnore]
        public ParameterValue ThirdElement { get => QuaternaryBinding; set => QuaternaryBinding = value; }
        [XmlIgnore]
        public ParameterValue FourthElement { get => QuinaryBinding; set => QuinaryBinding = value; }
        [XmlIgnore]
        public ParameterValue FifthElement { get => SenaryBinding; set => SenaryBinding = value; }

        /// <summary>
        /// Unlike cME, which writes the same field, this setter keeps the strings in step with the
        /// new binding. It does not call LoadModel and leaves every change flag as it was.
        /// </summary>
        [XmlIgnore]
        public ParameterValue PrimaryBinding {
            get { return primaryBinding; }
            set {
                primaryBinding = value;
                if (value == null) return;
                primaryValue = value.A().ToString();
                primaryLabel = value.K();
            }
        }
        [XmlIgnore]
        public ParameterValue SecondaryBinding {
            get { return secondaryBinding; }
            set {
                secondaryBinding = value;
                if (value == null) return;
                secondaryValue = value.A().ToString();
                secondaryLabel = value.K();
            }
        }
        [XmlIgnore]
        public ParameterValue TertiaryBinding {
            get { return tertiaryBinding; }
            set {
                tertiaryBinding = value;
                if (value == null) return;
                tertiaryValue = value.A().ToString();
                tertiaryLabel = value.K();
            }
        }
        [XmlIgnore]
        public ParameterValue QuaternaryBinding {
            get { return quaternaryBinding; }
            set {
                quaternaryBinding = value;
                if (value == null) return;
                quaternaryValue = value.A().ToString();
                quaternaryLabel = value.K();
            }
        }
        [XmlIgnore]
        public ParameterValue QuinaryBinding {
            get { return quinaryBinding; }
            set {
                quinaryBinding = value;
                if (value == null) return;
                quinaryValue = value.A().ToString();
                quinaryLabel = value.K();
            }
        }
        [XmlIgnore]
        public ParameterValue SenaryBinding {
            get { return senaryBinding; }
            set {
                senaryBinding = value;
                if (value == null) return;
                senaryValue = value.A().ToString();
                senaryLabel = value.K();
            }
        }

        /// <summary>
        /// Readings are plain stored doubles: setting one affects neither a binding nor a flag.
        /// GetWidth, GetDepth and GetGap also read the third to fifth readings.
        /// </summary>
        public double GetReading1() {
            return reading1;
        }
        public void SetReading1(double value) {
            reading1 = value;
        }
        public double GetReading2() {
            return reading2;
        }
        public void SetReading2(double value) {
            reading2 = value;
        }
        public double GetReading3() {
            return reading3;
        }
        public void SetReading3(double value) {
            reading3 = value;
        }
        public double GetReading4() {
            return reading4;
        }
        public void SetReading4(double value) {
            reading4 = value;
        }
        public double GetReading5() {
            return reading5;
        }
        public void SetReading5(double value) {
            reading5 = value;
        }
        public double GetReading6() {
            return reading6;
        }
        public void SetReading6(double value) {
            reading6 = value;
        }

        /// <summary>
        /// Each reading flag starts true and is cleared by UpdateChangeFlags when this reading
        /// differs from the other instance's. Only the constructor, a reset in UpdateChangeFlags or
        /// this setter makes it true again. While it is true, CopyFrom takes the reading from the
        /// source.
        /// </summary>
        [XmlIgnore]
        public bool Reading1Changed {
            get { return isReading1Changed; }
            set { isReading1Changed = value; }
        }
        [XmlIgnore]
        public bool Reading2Changed {
            get { return isReading2Changed; }
            set { isReading2Changed = value; }
        }
        [XmlIgnore]
        public bool Reading3Changed {
            get { return isReading3Changed; }
            set { isReading3Changed = value; }
        }
        [XmlIgnore]
        public bool Reading4Changed {
            get { return isReading4Changed; }
            set { isReading4Changed = value; }
        }
        [XmlIgnore]
        public bool Reading5Changed {
            get { return isReading5Changed; }
            set { isReading5Changed = value; }
        }
        [XmlIgnore]
        public bool Reading6Changed {
            get { return isReading6Changed; }
            set { isReading6Changed = value; }
        }
        /// <summary>
        /// Value flags also govern the binding. CopyFrom uses this one to take both the value
        /// string and a copy of the binding. UpdateChangeFlags clears it when either the value or
        /// the label differs.
        /// </summary>
        [XmlIgnore]
        public bool PrimaryValueChanged {
            get { return isPrimaryValueChanged; }
            set { isPrimaryValueChanged = value; }
        }
        [XmlIgnore]
        public bool SecondaryValueChanged {
            get { return isSecondaryValueChanged; }
            set { isSecondaryValueChanged = value; }
        }
        [XmlIgnore]
        public bool TertiaryValueChanged {
            get { return isTertiaryValueChanged; }
            set { isTertiaryValueChanged = value; }
        }
        [XmlIgnore]
        public bool QuaternaryValueChanged {
            get { return isQuaternaryValueChanged; }
            set { isQuaternaryValueChanged = value; }
        }
        [XmlIgnore]
        public bool QuinaryValueChanged {
            get { return isQuinaryValueChanged; }
            set { isQuinaryValueChanged = value; }
        }
        [XmlIgnore]
        public bool SenaryValueChanged {
            get { return isSenaryValueChanged; }
            set { isSenaryValueChanged = value; }
        }
        /// <summary>
        /// Label flags decide only whether CopyFrom takes the label and pushes it into the binding.
        /// UpdateChangeFlags clears them on a label difference alone.
        /// </summary>
        [XmlIgnore]
        public bool PrimaryLabelChanged {
            get { return isPrimaryLabelChanged; }
            set { isPrimaryLabelChanged = value; }
        }
        [XmlIgnore]
        public bool SecondaryLabelChanged {
            get { return isSecondaryLabelChanged; }
            set { isSecondaryLabelChanged = value; }
        }
        [XmlIgnore]
        public bool TertiaryLabelChanged {
            get { return isTertiaryLabelChanged; }
            set { isTertiaryLabelChanged = value; }
        }
        [XmlIgnore]
        public bool QuaternaryLabelChanged {
            get { return isQuaternaryLabelChanged; }
            set { isQuaternaryLabelChanged = value; }
        }
        [XmlIgnore]
        public bool QuinaryLabelChanged {
            get { return isQuinaryLabelChanged; }
            set { isQuinaryLabelChanged = value; }
        }
        [XmlIgnore]
        public bool SenaryLabelChanged {
            get { return isSenaryLabelChanged; }
            set { isSenaryLabelChanged = value; }
        }
        /// <summary>
        /// CopyFrom and UpdateChangeFlags leave this flag alone. Only ReadXml sets it, when the
        /// stored revision differs from version's text.
        /// </summary>
        [XmlIgnore]
        public bool RevisionChanged {
            get { return revisionChanged; }
            set { revisionChanged = value; }
        }

        /// <summary>
        /// The constructor assigns these same defaults again, so a change to a default must be made
        /// in both places.
        /// </summary>
        private double reading1 = BendConstants.adp;
        private double reading2 = BendConstants.adp;
        private double reading3 = BendConstants.adp;
        private double reading4 = BendConstants.adp;
        private double reading5 = BendConstants.adp;
        private double reading6 = BendConstants.adp;

        private bool isReading1Changed = true;
        private bool isReading2Changed = true;
        private bool isReading3Changed = true;
        private bool isReading4Changed = true;
        private bool isReading5Changed = true;
        private bool isReading6Changed = true;

        /// <summary>
        /// Each slot has its own default value, while all six labels share BendConstants.adQ.
        /// InitializeBindings builds the starting bindings from these pairs.
        /// </summary>
        private string primaryValue = BendConstants.adl;
        private string secondaryValue = BendConstants.adM;
        private string tertiaryValue = BendConstants.adm;
        private string quaternaryValue = BendConstants.adN;
        private string quinaryValue = BendConstants.adn;
        private string senaryValue = BendConstants.adO;

        private bool isPrimaryValueChanged = true;
        private bool isSecondaryValueChanged = true;
        private bool isTertiaryValueChanged = true;
        private bool isQuaternaryValueChanged = true;
        private bool isQuinaryValueChanged = true;
        private bool isSenaryValueChanged = true;

        private string primaryLabel = BendConstants.adQ;
        private string secondaryLabel = BendConstants.adQ;
        private string tertiaryLabel = BendConstants.adQ;
        private string quaternaryLabel = BendConstants.adQ;
        private string quinaryLabel = BendConstants.adQ;
        private string senaryLabel = BendConstants.adQ;

        private bool isPrimaryLabelChanged = true;
        private bool isSecondaryLabelChanged = true;
        private bool isTertiaryLabelChanged = true;
        private bool isQuaternaryLabelChanged = true;
        private bool isQuinaryLabelChanged = true;
        private bool isSenaryLabelChanged = true;

        /// <summary>
        /// The strings must hold their defaults before InitializeBindings runs, because each
        /// binding is built from the value and label present at that call. Afterwards every flag is
        /// true, so a fresh instance used as a CopyFrom source hands over every member, and
        /// revisionChanged starts false.
        /// </summary>
        public ProbeSettings() {
            primaryValue = BendConstants.adl;
            secondaryValue = BendConstants.adM;
            tertiaryValue = BendConstants.adm;
            quaternaryValue = BendConstants.adN;
            quinaryValue = BendConstants.adn;
            senaryValue = BendConstants.adO;

            primaryLabel = BendConstants.adQ;
            secondaryLabel = BendConstants.adQ;
            tertiaryLabel = BendConstants.adQ;
            quaternaryLabel = BendConstants.adQ;
            quinaryLabel = BendConstants.adQ;
            senaryLabel = BendConstants.adQ;

            reading1 = BendConstants.adp;
            reading2 = BendConstants.adp;
            reading3 = BendConstants.adp;
            reading4 = BendConstants.adp;
            reading5 = BendConstants.adp;
            reading6 = BendConstants.adp;

            InitializeBindings();

            isReading1Changed = true;
            isReading2Changed = true;
            isReading3Changed = true;
            isReading4Changed = true;
            isReading5Changed = true;
            isReading6Changed = true;
            isPrimaryValueChanged = true;
            isSecondaryValueChanged = true;
            isTertiaryValueChanged = true;
            isQuaternaryValueChanged = true;
            isQuinaryValueChanged = true;
            isSenaryValueChanged = true;
            isPrimaryLabelChanged = true;
            isSecondaryLabelChanged = true;
            isTertiaryLabelChanged = true;
            isQuaternaryLabelChanged = true;
            isQuinaryLabelChanged = true;
            isSenaryLabelChanged = true;

            version = 0;
            revisionChanged = false;
        }

        /// <summary>
        /// Replaces all six bindings with new ones from LoadModel(value, label) for the current
        /// strings. It discards any binding assigned through the Binding properties, the cME
        /// properties or CopyFrom.
        /// </summary>
        internal void InitializeBindings() {
            primaryBinding = BendLineBuilder.LoadModel(primaryValue, primaryLabel);
            secondaryBinding = BendLineBuilder.LoadModel(secondaryValue, secondaryLabel);
            tertiaryBinding = BendLineBuilder.LoadModel(tertiaryValue, tertiaryLabel);
            quaternaryBinding = BendLineBuilder.LoadModel(quaternaryValue, quaternaryLabel);
            quinaryBinding = BendLineBuilder.LoadModel(quinaryValue, quinaryLabel);
            senaryBinding = BendLineBuilder.LoadModel(senaryValue, senaryLabel);
        }

        /// <summary>
        /// Merges source into this instance member by member: a member is taken only when the
        /// source's flag for it is true, and the rest keep this instance's data. Values and
        /// bindings go first and labels last, so each label reaches, through SetMaterial, the
        /// binding this instance ends up with. Example: tertiary value flag false and tertiary
        /// label flag true keeps this tertiary value and binding, then sets the source's label on
        /// that kept binding. This instance's own flags do not change.
        /// </summary>
        internal void CopyFrom(ProbeSettings source) {
            if (source.SecondaryValueChanged)
                secondaryValue = source.GetSecondaryValue();
            // The binding is taken as source.SecondaryBinding.Copy(). When source has no binding,
            // the value string is still taken and this instance keeps its current binding.
            if (source.SecondaryBinding != null && source.SecondaryValueChanged)
                secondaryBinding = source.SecondaryBinding.Copy();
            if (source.TertiaryValueChanged)
                tertiaryValue = source.GetTertiaryValue();
            if (source.TertiaryBinding != null && source.TertiaryValueChanged)
                tertiaryBinding = source.TertiaryBinding.Copy();
            // Slots do not depend on each other, so the order in which the six are handled has no
            // effect on the result.
            if (source.PrimaryValueChanged)
                primaryValue = source.GetPrimaryValue();
            if (source.PrimaryBinding != null && source.PrimaryValueChanged)
                primaryBinding = source.PrimaryBinding.Copy();
            if (source.QuaternaryValueChanged)
                quaternaryValue = source.GetQuaternaryValue();
            if (source.QuaternaryBinding != null && source.QuaternaryValueChanged)
                quaternaryBinding = source.QuaternaryBinding.Copy();
            if (source.QuinaryValueChanged)
                quinaryValue = source.GetQuinaryValue();
            if (source.QuinaryBinding != null && source.QuinaryValueChanged)
                quinaryBinding = source.QuinaryBinding.Copy();
            if (source.SenaryValueChanged)
                senaryValue = source.GetSenaryValue();
            if (source.SenaryBinding != null && source.SenaryValueChanged)
                senaryBinding = source.SenaryBinding.Copy();

            // Readings have no binding, so each is a plain copy under its own flag.
            if (source.Reading1Changed)
                reading1 = source.GetReading1();
            if (source.Reading3Changed)
                reading3 = source.GetReading3();
            if (source.Reading4Changed)
                reading4 = source.GetReading4();
            if (source.Reading5Changed)
                reading5 = source.GetReading5();
            if (source.Reading6Changed)
                reading6 = source.GetReading6();
            if (source.Reading2Changed)
                reading2 = source.GetReading2();

            // Same effect as SetPrimaryLabel: the label is stored, then set on this instance's
            // binding if there is one, which may be the copy taken just above.
            if (source.PrimaryLabelChanged) {
                primaryLabel = source.GetPrimaryLabel();
                if (PrimaryBinding != null)
                    PrimaryBinding.SetMaterial(GetPrimaryLabel());
            }
            if (source.TertiaryLabelChanged) {
                tertiaryLabel = source.GetTertiaryLabel();
                if (TertiaryBinding != null)
                    TertiaryBinding.SetMaterial(GetTertiaryLabel());
            }
            if (source.QuaternaryLabelChanged) {
                quaternaryLabel = source.GetQuaternaryLabel();
                if (QuaternaryBinding != null)
                    QuaternaryBinding.SetMaterial(GetQuaternaryLabel());
            }
            if (source.QuinaryLabelChanged) {
                quinaryLabel = source.GetQuinaryLabel();
                if (QuinaryBinding != null)
                    QuinaryBinding.SetMaterial(GetQuinaryLabel());
            }
            if (source.SenaryLabelChanged) {
                senaryLabel = source.GetSenaryLabel();
                if (SenaryBinding != null)
                    SenaryBinding.SetMaterial(GetSenaryLabel());
            }
            // The secondary label is handled last. The early returns skip only its own work, when
            // its flag is false or there is no binding.
            if (!source.SecondaryLabelChanged)
                return;
            secondaryLabel = source.GetSecondaryLabel();
            if (SecondaryBinding == null)
                return;
            SecondaryBinding.SetMaterial(GetSecondaryLabel());
        }

        /// <summary>
        /// With reset true, every flag becomes true and other is never read, so it may be null in
        /// that case. Otherwise a flag can only go from true to false: it is cleared when this
        /// instance differs from other in that member. A reset followed by one call per other
        /// instance leaves a flag true only if all agree. Example: reading1 of 2.0 compared with
        /// others holding 2.0, then 3.0, keeps the flag after the first call and clears it at the
        /// second. RevisionChanged is untouched.
        /// </summary>
        internal void UpdateChangeFlags(ProbeSettings other, bool reset) {
            if (reset) {
                PrimaryValueChanged = true;
                TertiaryValueChanged = true;
                QuaternaryValueChanged = true;
                QuinaryValueChanged = true;
                SenaryValueChanged = true;
                SecondaryValueChanged = true;
                Reading1Changed = true;
                Reading3Changed = true;
                Reading4Changed = true;
                Reading5Changed = true;
                Reading6Changed = true;
                Reading2Changed = true;
                PrimaryLabelChanged = true;
                TertiaryLabelChanged = true;
                QuaternaryLabelChanged = true;
                QuinaryLabelChanged = true;
                SenaryLabelChanged = true;
                SecondaryLabelChanged = true;
                return;
            }
            // A value flag is cleared when either the value or the label differs, so a label-only
            // difference also stops CopyFrom from taking the value and its binding.
            if (GetPrimaryValue() != other.GetPrimaryValue() || GetPrimaryLabel() != other.GetPrimaryLabel())
                PrimaryValueChanged = false;
            if (GetTertiaryValue() != other.GetTertiaryValue() || GetTertiaryLabel() != other.GetTertiaryLabel())
                TertiaryValueChanged = false;
            if (GetQuaternaryValue() != other.GetQuaternaryValue() || GetQuaternaryLabel() != other.GetQuaternaryLabel())
                QuaternaryValueChanged = false;
            if (GetQuinaryValue() != other.GetQuinaryValue() || GetQuinaryLabel() != other.GetQuinaryLabel())
                QuinaryValueChanged = false;
            if (GetSenaryValue() != other.GetSenaryValue() || GetSenaryLabel() != other.GetSenaryLabel())
                SenaryValueChanged = false;
            if (GetSecondaryValue() != other.GetSecondaryValue() || GetSecondaryLabel() != other.GetSecondaryLabel())
                SecondaryValueChanged = false;
            // Readings are compared with exact double equality, so any difference clears the flag.
            // Because NaN never equals itself, a NaN reading always clears it.
            if (GetReading3() != other.GetReading3())
                Reading3Changed = false;
            if (GetReading1() != other.GetReading1())
                Reading1Changed = false;
            if (GetReading4() != other.GetReading4())
                Reading4Changed = false;
            if (GetReading5() != other.GetReading5())
                Reading5Changed = false;
            if (GetReading6() != other.GetReading6())
                Reading6Changed = false;
            if (GetReading2() != other.GetReading2())
                Reading2Changed = false;
            // Label flags depend on the label alone. String == is ordinal and case-sensitive, and
            // it treats two nulls as equal.
            if (GetTertiaryLabel() != other.GetTertiaryLabel())
                TertiaryLabelChanged = false;
            if (GetPrimaryLabel() != other.GetPrimaryLabel())
                PrimaryLabelChanged = false;
            if (GetQuaternaryLabel() != other.GetQuaternaryLabel())
                QuaternaryLabelChanged = false;
            if (GetQuinaryLabel() != other.GetQuinaryLabel())
                QuinaryLabelChanged = false;
            if (GetSenaryLabel() != other.GetSenaryLabel())
                SenaryLabelChanged = false;
            if (GetSecondaryLabel() == other.GetSecondaryLabel())
                return;
            SecondaryLabelChanged = false;
        }

        /// <summary>
        /// If the revision attribute is missing, GetNamedItem returns null, and the exception from
        /// reading its Value is swallowed, so revision stays at GetString0(). Children are read
        /// only when the revision is empty or equals GetString202(). For any other revision the
        /// method returns after perhaps setting revisionChanged, leaving every member as it was.
        /// Change flags are never touched here.
        /// </summary>
        public void ReadXml(XmlNode node) {
            string revision = StringTable.GetString0();
            try {
                revision = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            } catch {
            }
            // version's text is "0" here. A mismatch sets revisionChanged but does not by itself
            // stop the read.
            if (revision != version.ToString())
                revisionChanged = true;
            if (!((revision != null && revision.Length == 0) || revision == StringTable.GetString202()))
                return;
            // Children are applied in document order through the setters. Because each value
            // setter rebuilds the binding from the label held at that moment, the order of label
            // and value elements decides how a stored label reaches its binding. Unknown element
            // names are ignored, and a missing element leaves its member unchanged.
            foreach (XmlNode child in node.ChildNodes) {
                string name = child.Name;
                if (name == null)
                    continue;
                // Readings are parsed with NumberStyles.Any in the invariant culture, so '.' is
                // the decimal separator. Text that does not parse throws out of ReadXml, after the
                // children before it have already been applied.
                if (name == StringTable.GetString617())
                    SetSecondaryValue(child.InnerText);
                else if (name == StringTable.GetString619())
                    SetTertiaryValue(child.InnerText);
                else if (name == StringTable.GetString620())
                    SetPrimaryValue(child.InnerText);
                else if (name == StringTable.GetString622())
                    SetQuaternaryValue(child.InnerText);
                else if (name == StringTable.GetString624())
                    SetQuinaryValue(child.InnerText);
                else if (name == StringTable.GetString625())
                    SetSenaryValue(child.InnerText);
                else if (name == StringTable.GetString628())
                    SetReading2(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                else if (name == StringTable.GetString626())
                    SetReading3(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                else if (name == StringTable.GetString627())
                    SetReading1(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                else if (name == StringTable.GetString629())
                    SetReading4(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                else if (name == StringTable.GetString623())
                    SetReading5(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                else if (name == StringTable.GetString618())
                    SetReading6(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                else if (name == StringTable.GetString630())
                    SetSecondaryLabel(child.InnerText);
                else if (name == StringTable.GetString631())
                    SetTertiaryLabel(child.InnerText);
                else if (name == StringTable.GetString632())
                    SetPrimaryLabel(child.InnerText);
                else if (name == StringTable.GetString621())
                    SetQuaternaryLabel(child.InnerText);
                else if (name == StringTable.GetString633())
                    SetQuinaryLabel(child.InnerText);
                else if (name == StringTable.GetString634())
                    SetSenaryLabel(child.InnerText);
            }
        }

        /// <summary>
        /// Appends one new element, named GetString281() plus suffix, to node; a non-empty suffix
        /// gives the element a distinct name. node must belong to a document, since elements are
        /// created through node.OwnerDocument, which is null when node is itself an XmlDocument.
        /// Only strings and readings are written: labels first, then values, then readings. With
        /// that order ReadXml sees each label before its value and builds the binding with it.
        /// </summary>
        public void WriteXml(XmlNode node, string suffix = "") {
            XmlNode element = node.OwnerDocument.CreateElement(StringTable.GetString281() + suffix);
            XmlAttribute revisionAttribute = node.OwnerDocument.CreateAttribute(StringTable.GetString201());
            revisionAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
            element.Attributes.Append(revisionAttribute);

            XmlNode primaryLabelNode = node.OwnerDocument.CreateElement(StringTable.GetString632());
            primaryLabelNode.InnerText = primaryLabel;
            element.AppendChild(primaryLabelNode);
            XmlNode secondaryLabelNode = node.OwnerDocument.CreateElement(StringTable.GetString630());
            secondaryLabelNode.InnerText = secondaryLabel;
            element.AppendChild(secondaryLabelNode);
            XmlNode tertiaryLabelNode = node.OwnerDocument.CreateElement(StringTable.GetString631());
            tertiaryLabelNode.InnerText = tertiaryLabel;
            element.AppendChild(tertiaryLabelNode);
            XmlNode quaternaryLabelNode = node.OwnerDocument.CreateElement(StringTable.GetString621());
            quaternaryLabelNode.InnerText = quaternaryLabel;
            element.AppendChild(quaternaryLabelNode);
            XmlNode quinaryLabelNode = node.OwnerDocument.CreateElement(StringTable.GetString633());
            quinaryLabelNode.InnerText = quinaryLabel;
            element.AppendChild(quinaryLabelNode);
            XmlNode senaryLabelNode = node.OwnerDocument.CreateElement(StringTable.GetString634());
            senaryLabelNode.InnerText = senaryLabel;
            element.AppendChild(senaryLabelNode);

            XmlNode primaryValueNode = node.OwnerDocument.CreateElement(StringTable.GetString620());
            primaryValueNode.InnerText = primaryValue;
            element.AppendChild(primaryValueNode);
            XmlNode secondaryValueNode = node.OwnerDocument.CreateElement(StringTable.GetString617());
            secondaryValueNode.InnerText = secondaryValue;
            element.AppendChild(secondaryValueNode);
            XmlNode tertiaryValueNode = node.OwnerDocument.CreateElement(StringTable.GetString619());
            tertiaryValueNode.InnerText = tertiaryValue;
            element.AppendChild(tertiaryValueNode);
            XmlNode quaternaryValueNode = node.OwnerDocument.CreateElement(StringTable.GetString622());
            quaternaryValueNode.InnerText = quaternaryValue;
            element.AppendChild(quaternaryValueNode);
            XmlNode quinaryValueNode = node.OwnerDocument.CreateElement(StringTable.GetString624());
            quinaryValueNode.InnerText = quinaryValue;
            element.AppendChild(quinaryValueNode);
            XmlNode senaryValueNode = node.OwnerDocument.CreateElement(StringTable.GetString625());
            senaryValueNode.InnerText = senaryValue;
            element.AppendChild(senaryValueNode);

            XmlNode reading1Node = node.OwnerDocument.CreateElement(StringTable.GetString627());
            // Readings use the invariant culture, matching ReadXml's parse, so a file written
            // where ',' is the decimal separator still reads back the same.
            reading1Node.InnerText = reading1.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(reading1Node);
            XmlNode reading2Node = node.OwnerDocument.CreateElement(StringTable.GetString628());
            reading2Node.InnerText = reading2.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(reading2Node);
            XmlNode reading3Node = node.OwnerDocument.CreateElement(StringTable.GetString626());
            reading3Node.InnerText = reading3.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(reading3Node);
            XmlNode reading4Node = node.OwnerDocument.CreateElement(StringTable.GetString629());
            reading4Node.InnerText = reading4.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(reading4Node);
            XmlNode reading5Node = node.OwnerDocument.CreateElement(StringTable.GetString623());
            reading5Node.InnerText = reading5.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(reading5Node);
            XmlNode reading6Node = node.OwnerDocument.CreateElement(StringTable.GetString618());
            reading6Node.InnerText = reading6.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(reading6Node);

            // The new element is attached only once it is complete, so an exception part-way
            // through leaves node unchanged.
            node.AppendChild(element);
        }
    
        // The six bindings and their "set" flags under the field names the railing code reads and writes
        // (in their sequence: the bindings cME..cMg, then eighteen flags, six for each kind of slot value; a binding's
        // flag is set beside it: cME/cMK, cMF/cML, cMg/cMm).
        // The flange links under their readable names (the bend builder's offset): the width where the frame mode needs it (the
        // third binding: only the frame mode's profile requires it), the depth of the panel mode (the fourth: only the
        // panels require it), the gap of the panel and post modes (the fifth: both require it), each with its reading.
        public ParameterValue WidthLink => tertiaryBinding;
        /// <summary>
        /// Returns the stored third reading as it stands; no flag or binding is consulted.
        /// </summary>
        public double GetWidth() => GetReading3();
        public ParameterValue DepthLink => quaternaryBinding;
        public double GetDepth() => GetReading4();
        public ParameterValue GapLink => quinaryBinding;
        public double GetGap() => GetReading5();

        /// <summary>
        /// These setters write the fields directly. Unlike PrimaryBinding and the others, they
        /// leave the value and label strings as they were, and WriteXml keeps saving those strings.
        /// </summary>
        public ParameterValue cME { get => primaryBinding; set => primaryBinding = value; }
        public ParameterValue cMe { get => secondaryBinding; set => secondaryBinding = value; }
        public ParameterValue cMF { get => tertiaryBinding; set => tertiaryBinding = value; }
        public ParameterValue cMf { get => quaternaryBinding; set => quaternaryBinding = value; }
        public ParameterValue cMG { get => quinaryBinding; set => quinaryBinding = value; }
        public ParameterValue cMg { get => senaryBinding; set => senaryBinding = value; }
        // The flags are the slots' own "same" flags (the readings', the values', the labels'), which CopyFrom and
        // UpdateChangeFlags use, in the order of the slots' field names (cME primary, cMe secondary, cMF tertiary ...).
        public bool cMH { get => Reading1Changed; set => Reading1Changed = value; }
        public bool cMh { get => Reading2Changed; set => Reading2Changed = value; }
        public bool cMI { get => Reading3Changed; set => Reading3Changed = value; }
        public bool cMi { get => Reading4Changed; set => Reading4Changed = value; }
        public bool cMJ { get => Reading5Changed; set => Reading5Changed = value; }
        public bool cMj { get => Reading6Changed; set => Reading6Changed = value; }
        /// <summary>
        /// cMK to cMm are the value flags, which CopyFrom also uses for the bindings exposed as cME
        /// to cMg.
        /// </summary>
        public bool cMK { get => PrimaryValueChanged; set => PrimaryValueChanged = value; }
        public bool cMk { get => SecondaryValueChanged; set => SecondaryValueChanged = value; }
        public bool cML { get => TertiaryValueChanged; set => TertiaryValueChanged = value; }
        public bool cMl { get => QuaternaryValueChanged; set => QuaternaryValueChanged = value; }
        public bool cMM { get => QuinaryValueChanged; set => QuinaryValueChanged = value; }
        public bool cMm { get => SenaryValueChanged; set => SenaryValueChanged = value; }
        /// <summary>
        /// cMN to cMp are the label flags, in the same slot order.
        /// </summary>
        public bool cMN { get => PrimaryLabelChanged; set => PrimaryLabelChanged = value; }
        public bool cMn { get => SecondaryLabelChanged; set => SecondaryLabelChanged = value; }
        public bool cMO { get => TertiaryLabelChanged; set => TertiaryLabelChanged = value; }
        public bool cMo { get => QuaternaryLabelChanged; set => QuaternaryLabelChanged = value; }
        public bool cMP { get => QuinaryLabelChanged; set => QuinaryLabelChanged = value; }
        public bool cMp { get => SenaryLabelChanged; set => SenaryLabelChanged = value; }
}
}
