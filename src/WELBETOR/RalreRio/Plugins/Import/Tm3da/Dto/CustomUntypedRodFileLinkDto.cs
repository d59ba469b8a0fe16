/*
 * Carries the unresolvedPath that ComposePath resolves first, used only when that file exists.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace WELBETOR.RalreRio.Plugins.Import.Tm3da.Dto
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class CustomUntypedRodFileLinkDto
    {
        [XmlAttribute("unresolvedPath")]
        public string UnresolvedPath { get; set; }
    }
}
