/*
 * Holds one parameter made of a number, a name text and a key text, plus a ParameterValue that
 * BendLineBuilder.LoadModel loads from the name and key and that is kept in step when either
 * changes. Three apply flags decide which parts CopyFrom takes from another instance, and
 * MarkChanges clears a flag when that part differs. LoadFromXml and SaveToXml round-trip the
 * number, name and key as child elements of one element whose name starts with ElementPrefix.
 */
using System;
using System.Xml.Serialization;
using App.Text.Railings;
using G;
using H;
using J;

namespace App.Fragments
{
    public class Tint : ParameterBase
    {
        private ParameterValue linkedObject;
        private bool applyDiameterSize = true;
        private bool applyLengthSize = true;
        private bool applyMaterial = true;
        private string material;
        private string materialName;
        private double diameterLength;
        private int condMatId;
        private bool applyCond;
        private string condUniqueId;

        [XmlIgnore]
        public ParameterValue LinkedObject { get => linkedObject; set { 
                linkedObject = value;
                if (linkedObject != null)
                {
                    materialName = linkedObject.A().ToString();
                    material = linkedObject.K();
                }
            } }

        public double GetNumericValue()
        {
            return diameterLength;
        }
        public void SetNumericValue(double value)
        {
            diameterLength = value;
        }
        public string GetObjectIdText()
        {
            return materialName;
        }
        public void SetObjectIdText(string value)
        {
            materialName = value;
            // Reloads the linked value with the current key, so a name set before the key uses the
            // old key until SetObjectKey pushes the new one.
            linkedObject = BendLineBuilder.LoadModel(materialName, material);
        }
        public string GetObjectKey()
        {
            return material;
        }
        public void SetObjectKey(string value)
        {
            material = value;
            // Updates only an existing linked value; with none, the key is just stored for the
            // next reload.
            if(linkedObject != null)
                linkedObject.SetMaterial(value);
        }
        [XmlIgnore]
        public bool UseName { get => applyMaterial; set => applyMaterial = value; }
        [XmlIgnore]
        public bool UseValue { get => applyDiameterSize; set => applyDiameterSize = value; }
        [XmlIgnore]
        public bool UseKey { get => applyLengthSize; set => applyLengthSize = value; }
        [XmlIgnore]
        public bool NeedsUpdate { get => applyCond; set => applyCond = value; }
        [XmlIgnore]
        public string ElementPrefix { get => condUniqueId; set => condUniqueId = value; }

        public Tint()
        {
            material = BendConstants.adQ;
            materialName = BendConstants.ado;
            diameterLength = BendConstants.adp;
            // Runs after the name and key are assigned, so the first load uses the default
            // constants.
            this.Relink();
            applyMaterial = true;
            applyDiameterSize = true;
            applyLengthSize = true;
            condMatId = 0;
            applyCond = false;
            condUniqueId = StringTable.GetString204();
        }
        internal void Relink()
        {
            linkedObject = BendLineBuilder.LoadModel(materialName, material);
        }
        internal void CopyFrom(Tint cond)
        {

            // The flags are read from the source, not from this instance. A source with UseName
            // copies its linked value only when it has one; otherwise the old linked value stays
            // beside the new name.
            if (cond.UseName)
                materialName = cond.GetObjectIdText();

            if (cond.UseName && cond.LinkedObject != null)
                linkedObject = cond.LinkedObject.Copy();

            if (cond.UseValue)
                diameterLength = cond.GetNumericValue();

            if (!cond.UseKey)
                return;

            // The new key is also pushed onto the linked value, which may be the copy just taken.
            material = cond.GetObjectKey();
            if (LinkedObject == null)
                return;

            LinkedObject.SetMaterial(GetObjectKey());
            }
        
        internal void MarkChanges(Tint cond, bool clearApply)
        {
            // clearApply re-enables all three flags and skips the comparison; otherwise flags are
            // only ever cleared here. For example, when only the key differs, UseName and UseKey
            // both become false and UseValue keeps its state.
            if (clearApply)
            {
                applyMaterial = true;
                applyDiameterSize = true;
                applyLengthSize = true;
                return;
            }
            if ((materialName != cond.GetObjectIdText() || GetObjectKey() != cond.GetObjectKey()))
                applyMaterial = false;

            if (GetNumericValue() != cond.GetNumericValue())
                applyDiameterSize = false;

            if (!(GetObjectKey() != cond.GetObjectKey()))
                return;

            applyLengthSize = false;
            }
        
        public void LoadFromXml(System.Xml.XmlNode nodeData_)
        {
            string tagTypeCond = StringTable.GetString0();
            try
            {
                // A missing attribute throws inside the try and is ignored, leaving the initial
                // StringTable value.
                tagTypeCond = nodeData_.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            }
            catch { }
            // condMatId is only ever 0 in this class, so any attribute text other than "0" sets
            // NeedsUpdate.
            if (tagTypeCond != condMatId.ToString()) 
            {
                applyCond = true;
            }

            System.Collections.IEnumerator enumerator = nodeData_.ChildNodes.GetEnumerator();
            // Child elements are read only when the attribute text is empty or equals
            // StringTable.GetString202(); any other value returns before parsing.
            if ((tagTypeCond == null || tagTypeCond.Length > 0) && tagTypeCond != StringTable.GetString202()) 
                return;
            while (enumerator.MoveNext())
            {
                System.Xml.XmlNode node = (System.Xml.XmlNode)enumerator.Current;
                switch (node.Name)
                {
                    case var s when s == StringTable.GetString640():
                        // Parsed with the invariant culture to match SaveToXml; text that is not a
                        // number throws out of this method.
                        SetNumericValue(Double.Parse(node.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case var s when s == StringTable.GetString641():
                        // Unknown child names are skipped. SaveToXml writes the name before the
                        // key, so loading its output relinks with the old key first and then sets
                        // the new key on the result.
                        SetObjectIdText(node.InnerText);
                        break;
                    case var s when s == StringTable.GetString642():
                        SetObjectKey(node.InnerText);
                        break;
                }
            }
        }
        public void SaveToXml(System.Xml.XmlNode nodeData_, string nameTag = "")
        {
            // The element name is ElementPrefix followed by nameTag, so with no nameTag it is the
            // prefix alone.
            System.Xml.XmlNode condMat = nodeData_.OwnerDocument.CreateElement($"{condUniqueId}{nameTag}");
            System.Xml.XmlAttribute id = nodeData_.OwnerDocument.CreateAttribute(StringTable.GetString201());
            id.InnerText = condMatId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            condMat.Attributes.Append(id);
            System.Xml.XmlNode ln = nodeData_.OwnerDocument.CreateElement(StringTable.GetString640());
            // Only the number, name and key are written; the apply flags and NeedsUpdate are not
            // saved.
            ln.InnerText = diameterLength.ToString(System.Globalization.CultureInfo.InvariantCulture);
            condMat.AppendChild(ln);
            System.Xml.XmlNode name = nodeData_.OwnerDocument.CreateElement(StringTable.GetString641());
            name.InnerText = materialName;
            condMat.AppendChild(name);
            System.Xml.XmlNode mat = nodeData_.OwnerDocument.CreateElement(StringTable.GetString642());
            mat.InnerText = material;
            condMat.AppendChild(mat);
            nodeData_.AppendChild(condMat);
        }
    
        // The fields the railing code reads and writes under these names, in their sequence: the linked
        // profile and its three "apply" flags, the material and its name (cMv, set to a material's name).
        public ParameterValue cMT { get => LinkedObject; set => LinkedObject = value; }
        // The readable names (the bend builder's frame width): the linked profile and the value used without one.
        public ParameterValue Link => LinkedObject;
        public double GetDefault() => GetNumericValue();
        public bool cMt { get => applyDiameterSize; set => applyDiameterSize = value; }
        public bool cMU { get => applyLengthSize; set => applyLengthSize = value; }
        public bool cMu { get => applyMaterial; set => applyMaterial = value; }
        /// <summary>
        /// These setters write the fields directly and, unlike SetObjectIdText and SetObjectKey,
        /// neither reload nor update the linked value.
        /// </summary>
        public string cMV { get => material; set => material = value; }
        public string cMv { get => materialName; set => materialName = value; }
}
}
