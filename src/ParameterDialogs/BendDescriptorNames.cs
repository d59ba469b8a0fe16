using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Gui;
using J;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// What the railing settings (ViewSettings) do with their posts' legend, as they do with each of their groups:
    /// A(source) takes over the source's values (copy), A(source, reset) is its part of a merge of several
    /// railings' settings (which marks the values they share: the legend keeps no marks, so the first one's stands), A(node) reads it from its element
    /// of the settings' XML and A(parent, suffix) writes it there (an element of its own holding its kind, designer document
    /// (the label is the same), size, flags and variables: numbers as numbers, texts as texts).
    /// </summary>
    internal static class BendDescriptorNames
    {
        /// <summary>The element's name: the one the settings' reader matches the legend's element by.</summary>
        private static string Element => App.Text.Railings.StringTable.GetString208();

        public static void A(this BendDescriptor target, BendDescriptor source)
        {
            if (source == null)
                return;
            target.Kind = source.Kind;
            target.aYB = source.aYB;
            target.aYb = source.aYb;
            target.aYc = source.aYc;
            target.aYD = source.aYD;
            target.aYe = source.aYe;
            target.Nodes = new List<A.NodeTransfer>(source.Nodes);
            target.UseNodes = source.UseNodes;
            target.Size = new Parameter(source.Size.Value);
            target.DesignerPfosten_WPFFormular = source.DesignerPfosten_WPFFormular;
            target.PfostenNutzen = source.PfostenNutzen;
            target.PfostenNutzenSichtbar = source.PfostenNutzenSichtbar;
            target.SetParameters(source.GetParameters().ToDictionary(p => p.Key, p => p.Value is Parameter parameter ? new Parameter(parameter.Value) : p.Value));
        }

        /// <summary>A merge marks which values the merged railings share; the legend keeps no such marks.</summary>
        public static void A(this BendDescriptor target, BendDescriptor source, bool reset)
        {
        }

        public static void A(this BendDescriptor target, XmlNode node)
        {
            {
                XmlElement element = (XmlElement)node;
                if (Enum.TryParse(element.GetAttribute(nameof(BendDescriptor.Kind)), out BendKind kind))
                    target.Kind = kind;
                target.aYB = element.GetAttribute(nameof(BendDescriptor.aYB));
                target.aYb = element.GetAttribute(nameof(BendDescriptor.aYb));
                target.aYc = element.GetAttribute(nameof(BendDescriptor.aYc)) == bool.TrueString;
                target.aYD = element.GetAttribute(nameof(BendDescriptor.aYD)) == bool.TrueString;
                target.aYe = element.GetAttribute(nameof(BendDescriptor.aYe)) == bool.TrueString;
                target.UseNodes = element.GetAttribute(nameof(BendDescriptor.UseNodes)) == bool.TrueString;
                target.DesignerPfosten_WPFFormular = element.GetAttribute(nameof(BendDescriptor.DesignerPfosten_WPFFormular)) == bool.TrueString;
                if (double.TryParse(element.GetAttribute(nameof(BendDescriptor.Size)), NumberStyles.Float, CultureInfo.InvariantCulture, out double size))
                    target.Size = new Parameter(size);
                var variables = new Dictionary<string, object>();
                foreach (XmlElement variable in element.ChildNodes.OfType<XmlElement>())
                {
                    string name = variable.GetAttribute(nameof(Parameter));
                    if (variable.Name == nameof(Parameter) && double.TryParse(variable.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                        variables[name] = new Parameter(value);
                    else if (variable.Name == nameof(String))
                        variables[name] = variable.InnerText;
                }
                target.SetParameters(variables);
            }
        }

        public static void A(this BendDescriptor source, XmlNode parent, string suffix)
        {
            XmlDocument document = parent.OwnerDocument ?? (XmlDocument)parent;
            XmlElement element = document.CreateElement(Element + suffix);
            element.SetAttribute(nameof(BendDescriptor.Kind), source.Kind.ToString());
            element.SetAttribute(nameof(BendDescriptor.aYB), source.aYB);
            element.SetAttribute(nameof(BendDescriptor.aYb), source.aYb);
            element.SetAttribute(nameof(BendDescriptor.aYc), source.aYc.ToString());
            element.SetAttribute(nameof(BendDescriptor.aYD), source.aYD.ToString());
            element.SetAttribute(nameof(BendDescriptor.aYe), source.aYe.ToString());
            element.SetAttribute(nameof(BendDescriptor.UseNodes), source.UseNodes.ToString());
            element.SetAttribute(nameof(BendDescriptor.DesignerPfosten_WPFFormular), source.DesignerPfosten_WPFFormular.ToString());
            element.SetAttribute(nameof(BendDescriptor.Size), source.Size.Value.ToString(CultureInfo.InvariantCulture));
            foreach (KeyValuePair<string, object> variable in source.GetParameters())
            {
                XmlElement entry;
                if (variable.Value is Parameter parameter)
                {
                    entry = document.CreateElement(nameof(Parameter));
                    entry.InnerText = parameter.Value.ToString(CultureInfo.InvariantCulture);
                }
                else if (variable.Value is string text)
                {
                    entry = document.CreateElement(nameof(String));
                    entry.InnerText = text;
                }
                else
                    continue;
                entry.SetAttribute(nameof(Parameter), variable.Key);
                element.AppendChild(entry);
            }
            parent.AppendChild(element);
        }
    }
}
