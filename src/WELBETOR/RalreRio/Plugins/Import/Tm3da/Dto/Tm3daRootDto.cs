/*
 * Root element of the extracted XML; Items starts empty, so an XML without rodarchiveitem elements
 * yields no rows.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Dto
{
    [Serializable]
    [XmlRoot("root")]
    [Obfuscation(Exclude = true)]
    public class Tm3daRootDto
    {
        [XmlElement("rodarchiveitem")]
        public List<RodArchiveItemDto> Items { get; set; } = new List<RodArchiveItemDto>();
    }
}
