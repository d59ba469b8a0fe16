/*
 * Holds four integer counts, each with a bool flag, and stores them as XML under a revision
 * attribute. The flags start true. UpdateChangeFlags clears a flag when this instance's count
 * differs from another's, and CopyFrom takes from a source only the counts whose flag is true
 * there, the same scheme ProbeSettings uses. The counts do not depend on each other, so the order
 * of setters, copies and XML children does not matter.
 */
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using App.Naming;
using App.Text.Railings;
using H;

namespace App.Fragments
{
    public class SecondaryModel : ParameterBase {

        /// <summary>
        /// The constructor starts the counts at 0. The setters store any int, negatives included,
        /// without touching the flags.
        /// </summary>
        private int firstCount;
        private int secondCount;
        private int thirdCount;
        private int fourthCount;
        private bool isFirstCountChanged;
        private bool isSecondCountChanged;
        private bool isThirdCountChanged;
        private bool isFourthCountChanged;
        /// <summary>
        /// Nothing here assigns version anything but 0. WriteXml writes it, and ReadXml compares
        /// the stored revision against its text.
        /// </summary>
        private int version;
        private bool revisionChanged;

        public int GetFirstCount() {
            return firstCount;
        }
        public void SetFirstCount(int value) {
            firstCount = value;
        }
        public int GetSecondCount() {
            return secondCount;
        }
        public void SetSecondCount(int value) {
            secondCount = value;
        }
        public int GetThirdCount() {
            return thirdCount;
        }
        public void SetThirdCount(int value) {
            thirdCount = value;
        }
        public int GetFourthCount() {
            return fourthCount;
        }
        public void SetFourthCount(int value) {
            fourthCount = value;
        }

        [XmlIgnore]
        public bool FirstCountChanged {
            get { return isFirstCountChanged; }
            set { isFirstCountChanged = value; }
        }
        [XmlIgnore]
        public bool SecondCountChanged {
            get { return isSecondCountChanged; }
            set { isSecondCountChanged = value; }
        }
        [XmlIgnore]
        public bool ThirdCountChanged {
            get { return isThirdCountChanged; }
            set { isThirdCountChanged = value; }
        }
        [XmlIgnore]
        public bool FourthCountChanged {
            get { return isFourthCountChanged; }
            set { isFourthCountChanged = value; }
        }
        [XmlIgnore]
        public bool RevisionChanged {
            get { return revisionChanged; }
            set { revisionChanged = value; }
        }

        /// <summary>
        /// Every flag starts true, so a fresh instance used as a CopyFrom source hands over all
        /// four zero counts.
        /// </summary>
        public SecondaryModel() {
            firstCount = 0;
            secondCount = 0;
            thirdCount = 0;
            fourthCount = 0;
            isFirstCountChanged = true;
            isSecondCountChanged = true;
            isThirdCountChanged = true;
            isFourthCountChanged = true;
            version = 0;
            revisionChanged = false;
        }

        /// <summary>
        /// Counts whose source flag is false keep this instance's value. Example: source counts 4
        /// and 7 with only the first flag true set firstCount to 4 and leave secondCount as it was.
        /// This instance's flags do not change.
        /// </summary>
        internal void CopyFrom(SecondaryModel source) {
            if (source.FirstCountChanged)
                firstCount = source.GetFirstCount();
            if (source.SecondCountChanged)
                secondCount = source.GetSecondCount();
            if (source.ThirdCountChanged)
                thirdCount = source.GetThirdCount();
            if (!source.FourthCountChanged)
                return;
            fourthCount = source.GetFourthCount();
        }

        /// <summary>
        /// Reset sets all four flags true without reading other, which may then be null. Otherwise
        /// a flag only goes from true to false, when the counts differ. Example: with this count at
        /// 3, a reset followed by comparisons against 3 and then 5 clears the flag at the 5.
        /// </summary>
        internal void UpdateChangeFlags(SecondaryModel other, bool reset) {
            if (reset) {
                isFirstCountChanged = true;
                isSecondCountChanged = true;
                isThirdCountChanged = true;
                isFourthCountChanged = true;
                return;
            }
            if (firstCount != other.GetFirstCount())
                isFirstCountChanged = false;
            if (secondCount != other.GetSecondCount())
                isSecondCountChanged = false;
            if (thirdCount != other.GetThirdCount())
                isThirdCountChanged = false;
            if (fourthCount == other.GetFourthCount())
                return;
            isFourthCountChanged = false;
        }

        /// <summary>
        /// Handles the revision as ProbeSettings.ReadXml does: a missing attribute is swallowed, a
        /// mismatch with version's text sets revisionChanged, and children are read only for an
        /// empty revision or GetString202(). Counts go straight into the fields through
        /// TokenParser.ParseInt. Unknown children are skipped, absent ones leave their count
        /// unchanged, and no flag is touched.
        /// </summary>
        public void ReadXml(XmlNode node) {
            string revision = StringTable.GetString0();
            try {
                revision = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            } catch {
            }
            if (revision != version.ToString())
                revisionChanged = true;
            if (!((revision != null && revision.Length == 0) || revision == StringTable.GetString202()))
                return;
            foreach (XmlNode child in node.ChildNodes) {
                string name = child.Name;
                if (name == StringTable.GetString635())
                    firstCount = TokenParser.ParseInt(child.InnerText);
                else if (name == StringTable.GetString636())
                    secondCount = TokenParser.ParseInt(child.InnerText);
                else if (name == StringTable.GetString637())
                    thirdCount = TokenParser.ParseInt(child.InnerText);
                else if (name == StringTable.GetString638())
                    fourthCount = TokenParser.ParseInt(child.InnerText);
            }
        }

        /// <summary>
        /// Builds one element named GetString639() plus suffix, holding the revision attribute and
        /// one child per count in invariant-culture text. It appends the element to node only when
        /// complete, and node.OwnerDocument must not be null.
        /// </summary>
        public void WriteXml(XmlNode node, string suffix = "") {
            XmlNode element = node.OwnerDocument.CreateElement(StringTable.GetString639() + suffix);
            XmlAttribute revisionAttribute = node.OwnerDocument.CreateAttribute(StringTable.GetString201());
            revisionAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
            element.Attributes.Append(revisionAttribute);

            XmlNode firstNode = node.OwnerDocument.CreateElement(StringTable.GetString635());
            firstNode.InnerText = firstCount.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(firstNode);
            XmlNode secondNode = node.OwnerDocument.CreateElement(StringTable.GetString636());
            secondNode.InnerText = secondCount.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(secondNode);
            XmlNode thirdNode = node.OwnerDocument.CreateElement(StringTable.GetString637());
            thirdNode.InnerText = thirdCount.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(thirdNode);
            XmlNode fourthNode = node.OwnerDocument.CreateElement(StringTable.GetString638());
            fourthNode.InnerText = fourthCount.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(fourthNode);

            node.AppendChild(element);
        }
    
        // The railing code's names for the four counts ("states") and their "defined" flags, in order.
        public int GetFirstState() => GetFirstCount();
        public void SetFirstState(int value) => SetFirstCount(value);
        public int GetSecondState() => GetSecondCount();
        public void SetSecondState(int value) => SetSecondCount(value);
        public int GetThirdState() => GetThirdCount();
        public void SetThirdState(int value) => SetThirdCount(value);
        public int GetFourthState() => GetFourthCount();
        public void SetFourthState(int value) => SetFourthCount(value);
        /// <summary>
        /// These forward to the Count flags, so CopyFrom and UpdateChangeFlags act on the same
        /// bools.
        /// </summary>
        public bool firstStateDefined { get => FirstCountChanged; set => FirstCountChanged = value; }
        public bool secondStateDefined { get => SecondCountChanged; set => SecondCountChanged = value; }
        public bool thirdStateDefined { get => ThirdCountChanged; set => ThirdCountChanged = value; }
        public bool fourthStateDefined { get => FourthCountChanged; set => FourthCountChanged = value; }
}
}
