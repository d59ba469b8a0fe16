namespace N
{
    /// <summary>An item of a toggle grid (the profile selector's modes): 035's RibbonItemInfo (value, image, tooltip).</summary>
    public class SelectionItem : Measurement.RibbonItemInfo
    {
        public SelectionItem(object value, object image, string tooltip) : base(value, image, tooltip)
        {
        }
    }
}
