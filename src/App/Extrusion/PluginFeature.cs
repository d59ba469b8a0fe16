namespace App.Extrusion
{
    /// <summary>
    /// An object-type icon the plug-in offers (049's ModelPlugin.GetFeatures, which
    /// offers none): 042's icon item.
    /// </summary>
    public class PluginFeature : App.Selection.IconItem
    {
        public PluginFeature(int id, System.Drawing.Icon icon) : base(id, icon)
        {
        }
    }
}
