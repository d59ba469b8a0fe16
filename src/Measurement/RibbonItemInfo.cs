/*
 * Describes a ribbon item as a type, content and tooltip. Type and Content are untyped objects,
 * and all three properties stay publicly settable after construction.
 */
namespace Measurement
{
    public class RibbonItemInfo
    {
        public RibbonItemInfo(object type, object content, string tooltip)
        {
            Type = type;
            Content = content;
            ToolTip = tooltip;
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public object Type { get; set; }
        [System.Reflection.Obfuscation(Exclude = true)]
        public object Content { get; set; }
        [System.Reflection.Obfuscation(Exclude = true)]
        public string ToolTip { get; set; }
    }
}
