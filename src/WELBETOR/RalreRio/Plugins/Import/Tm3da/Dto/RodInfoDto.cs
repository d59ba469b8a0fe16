/*
 * Describes one rod. The three text elements become abbreviation, name and standard. Width and
 * height are the fallback dimensions when no typed link carries parameters. The two link elements
 * decide how BuildProfile names the profile and locates its file.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Dto
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class RodInfoDto
    {
        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("width")]
        public double Width { get; set; }

        [XmlAttribute("height")]
        public double Height { get; set; }

        [XmlElement("shortdescription")]
        public string ShortDescription { get; set; }

        [XmlElement("longdescription")]
        public string LongDescription { get; set; }

        [XmlElement("norm")]
        public string Norm { get; set; }

        [XmlElement("customtypedrodfilelink")]
        public CustomTypedProdFileLinkDto CustomTypedProdFileLink { get; set; }

        [XmlElement("customuntypedrodfilelink")]
        public CustomUntypedRodFileLinkDto CustomUntypedRodFileLink { get; set; }
    }
}
