using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using AnchorPlate;
using TFlex.Model;

namespace J
{
    /// <summary>
    /// An anchor-plate configuration as the railing keeps it for its posts (a post's plate, taken over from the anchor-plate
    /// command run as the railing command's child): 004's AnchorPlateData, under the names 006 calls. f()/A(text) are
    /// 004's own (its material); r()/ToDimension() a copy as a railing configuration. From(plate) takes over the values of
    /// a plate the anchor-plate command gave back.
    /// </summary>
    public class BendOperation : AnchorPlateData
    {
        /// <summary>The values of the plate (its parameters copied, as 004's Clone copies them).</summary>
        public static BendOperation From(AnchorPlateData plate)
        {
            if (plate == null)
                return null;
            AnchorPlateData copy = plate.Clone();
            BendOperation operation = new BendOperation();
            foreach (FieldInfo field in typeof(AnchorPlateData).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                field.SetValue(operation, field.GetValue(copy));
            return operation;
        }

        public BendOperation r() => From(this);

        public BendOperation ToDimension() => From(this);

        public string GetName() => f();

        /// <summary>The configuration's width (its first width), half of which the infill corner adds to its offset (ComputeAdjustedValue).</summary>
        public TFlex.Model.Parameter GetParameter() => GetWidth1();

        /// <summary>
        /// Writes the configuration into the node: each size under its own name (the plate part's variable names) with
        /// the suffix, and the material, numbers in the invariant culture.
        /// </summary>
        public void WriteXml(XmlNode node, string suffix)
        {
            foreach (KeyValuePair<string, TFlex.Model.Parameter> value in AnchorPlate.LinkedFragment.Values(this))
                node.AppendChild(node.OwnerDocument.CreateElement(value.Key + suffix)).InnerText = value.Value.Value.ToString(CultureInfo.InvariantCulture);
            node.AppendChild(node.OwnerDocument.CreateElement(MaterialName + suffix)).InnerText = GetMaterial() ?? string.Empty;
        }

        /// <summary>Reads the configuration from the node's children of those names (sizes and material); others are left.</summary>
        public void ReadXml(XmlNode node)
        {
            var sizes = new Dictionary<string, TFlex.Model.Parameter>();
            foreach (KeyValuePair<string, TFlex.Model.Parameter> value in AnchorPlate.LinkedFragment.Values(this))
                sizes[value.Key] = value.Value;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (sizes.TryGetValue(child.Name, out TFlex.Model.Parameter size))
                    size.Value = double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
                else if (child.Name == MaterialName)
                    SetMaterial(child.InnerText);
            }
        }

        private static readonly string MaterialName = nameof(GetMaterial).Substring(3);
    }
}
