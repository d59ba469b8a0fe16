/*
 * Maps the attributes of a parameters element onto named section dimensions, which ApplyParameters
 * copies one to one into the profile. An attribute missing from the XML leaves its property at the
 * double default of zero.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Dto
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class ParametersDto
    {
        [XmlAttribute("B")]
        public double Width { get; set; }

        [XmlAttribute("H")]
        public double Height { get; set; }

        [XmlAttribute("R")]
        public double Radius { get; set; }

        [XmlAttribute("R1")]
        public double FlangeTransitionRadius { get; set; }

        [XmlAttribute("R2")]
        public double FlangeRadius { get; set; }

        [XmlAttribute("S")]
        public double BarWidth { get; set; }

        [XmlAttribute("T")]
        public double FlangeThickness { get; set; }

        [XmlAttribute("STG")]
        public double FlangeGradient { get; set; }
    }
}
