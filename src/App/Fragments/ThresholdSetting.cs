using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using App.Text.Railings;
using App.Naming;
using H;

namespace App.Fragments
{
    /// <summary>
    /// Класс описывает параметры боковин ограждений. 
    /// </summary>
    public class ThresholdSetting : ParameterBase
    {
  
        /// <summary>
        /// Public field, not a property, and not written to XML by WriteXml.
        /// </summary>
        public bool Enabled;

        /// <summary>
        /// Высота боковины
        /// </summary>  
        double lower;
        /// <summary>
        /// Высота боковины
        /// </summary>  
        public double GetLower()
        {
            return lower;
        }
        /// <summary>
        /// Высота боковины
        /// </summary>  
        public void SetLower(double value)
        {
            lower = value;
        }
        /// <summary>
        /// Произвольная высота
        /// </summary>  
        bool lowerSet;
        /// <summary>
        /// Произвольная высота
        /// </summary>  
        [XmlIgnore]
        public bool LowerSet { get => lowerSet; set => lowerSet = value; }

        /// <summary>
        /// Расстояние от заборной детали до боковины
        /// </summary>  
        double upper;

        /// <summary>
        /// Расстояние от заборной детали до боковины
        /// </summary>  
        public double GetUpper()
        {
            return upper;
        }
        /// <summary>
        /// Расстояние от заборной детали до боковины
        /// </summary>  
        public void SetUpper(double value)
        {
            upper = value;
        }
        /// <summary>
        /// Произвольное расстояние от заборной детали до боковины
        /// </summary>  
        bool upperSet;
        /// <summary>
        /// Произвольное расстояние от заборной детали до боковины
        /// </summary>  
        [XmlIgnore]
        public bool UpperSet { get => upperSet; set => upperSet = value; }

        /// <summary>
        /// Указывает, что размер боковины изменен
        /// </summary>  
        bool changed;

        /// <summary>
        /// Указывает, что размер боковины изменен
        /// </summary>  
        public bool IsChanged()
        {
            // Set to true by ReadXml when the stored version text differs from formatVersion.
            // Nothing in this class clears it except SetChanged.
            return changed;
        }
        /// <summary>
        /// Указывает, что размер боковины изменен
        /// </summary>  
        public void SetChanged(bool value)
        {
            changed = value;
        }

        /// <summary>
        /// Инициализирует параметры боковины по умолчанию
        /// </summary>
        public ThresholdSetting()
        {
            // Both flags start true, so a fresh setting passes both of its values through
            // MergeFrom(other) into another setting.
            lower = 0d;
            lowerSet = true;
            upper = 0d;
            upperSet = true;
            Enabled = true;
            formatVersion = 0;
            changed = false;
        }
        /// <summary>
        /// Set to 0 in the constructor and changed nowhere else here. Its text is the version that
        /// WriteXml stores and ReadXml compares against.
        /// </summary>
        int formatVersion;
        /// <summary>
        /// Задает параметры боковины с учетом флага произвольных значений
        /// </summary>
        internal void MergeFrom(ThresholdSetting other)
        {
            // Copies only the values that the other setting flags as freely set. The upper value
            // is skipped when UpperSet is false, and the lower value when LowerSet is false.
            if (other.LowerSet)
            {
                this.SetLower(other.GetLower());
            }
            if (!other.UpperSet)
            {
                return;
            }
            this.SetUpper(other.GetUpper());
        }

        /// <summary>
        /// Обновляет флаги произвольных значений по сравнению с другими параметрами боковины
        /// </summary>
        /// <param name="reset">Если истина, сброс флагов к значениям по умолчанию</param>
        internal void MergeFrom(ThresholdSetting other, bool reset)
        {
            // Reset restores both flags to true and returns before the values are compared, so the
            // other setting is not examined at all.
            if (reset)
            {
                LowerSet = true;
                UpperSet = true;
                return;
            }
            // The flags are only cleared here, never set. After folding in several settings, a
            // flag stays true only if every one of them matched in that value exactly.
            if (this.GetLower() != other.GetLower())
            {
                LowerSet = false;
            }
            if (this.GetUpper() == other.GetUpper())
            {
                return;
            }
            UpperSet = false;
        }

        /// <summary>
        /// Загружает параметры боковины из XML узла
        /// </summary>
        public void ReadXml(XmlNode node)
        {
            // If the version attribute is missing, the lookup below throws and is swallowed, so
            // this initial text stands as the version.
            string version = StringTable.GetString0();
            try
            {
                version = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            }
            catch
            {
            }
            // Any mismatch between the stored version and formatVersion marks the setting as
            // changed. This happens before the check below decides whether the values are loaded
            // at all.
            if (version != (formatVersion).ToString())
            {
                changed = true;
            }
            IEnumerator children = node.ChildNodes.GetEnumerator();
            // Values are loaded only when the version text is empty or equals
            // StringTable.GetString202(). For any other version, lower and upper keep their
            // previous values.
            if ((version == null || version.Length != 0) && version != StringTable.GetString202())
            {
                return;
            }
            while (children.MoveNext())
            {
                XmlNode child = (XmlNode)children.Current;
                string name = child.Name;
                // Child elements with other names are skipped. When a name occurs twice, the later
                // value overwrites the earlier one.
                if (name == StringTable.GetString598())
                {
                    lower = TokenParser.ParseDouble(child.InnerText);
                    continue;
                }
                else if (name == StringTable.GetString599())
                {
                    upper = TokenParser.ParseDouble(child.InnerText);
                    continue;
                }
            }
        }

        /// <summary>
        /// Сохраняет параметры боковины в XML узел
        /// </summary>
        public void WriteXml(XmlNode parent, string suffix = "")
        {
            // The element names match the ones ReadXml looks for, so one setting written here
            // reads back into lower and upper. The flags and Enabled are not written.
            XmlNode xmlNode = parent.OwnerDocument.CreateElement(StringTable.GetString278() + suffix);
            XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
            versionAttribute.InnerText = formatVersion.ToString(CultureInfo.InvariantCulture);
            xmlNode.Attributes.Append(versionAttribute);
            XmlNode xmlNode2 = parent.OwnerDocument.CreateElement(StringTable.GetString598());
            // Invariant culture, for example 12.5 rather than 12,5, keeps the text readable
            // regardless of the machine's locale.
            xmlNode2.InnerText = lower.ToString(CultureInfo.InvariantCulture);
            xmlNode.AppendChild(xmlNode2);
            XmlNode xmlNode3 = parent.OwnerDocument.CreateElement(StringTable.GetString599());
            xmlNode3.InnerText = upper.ToString(CultureInfo.InvariantCulture);
            xmlNode.AppendChild(xmlNode3);
            parent.AppendChild(xmlNode);
        }
    }
}
