/*
 * One rodarchiveitem: it is skipped without rodinfo, and linked-filename is ComposePath's fallback
 * file location.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Dto
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class RodArchiveItemDto
    {
        [XmlAttribute("linked-filename")]
        public string LinkedFileName { get; set; }

        [XmlElement("rodinfo")]
        public RodInfoDto RodInfo { get; set; }
    }
}
