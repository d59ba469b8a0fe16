/*
 * Maps a typed link element: ProfileImporter normalizes path to resolve the section type and
 * copies parameters into the profile's dimensions.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Dto
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class CustomTypedProdFileLinkDto
    {
        [XmlAttribute("path")]
        public string Path { get; set; }

        [XmlAttribute("gen-prof-type")]
        public int GenProfType { get; set; }

        [XmlElement("parameters")]
        public ParametersDto Parameters { get; set; }
    }
}
