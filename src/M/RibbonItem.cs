using App.Commands;

namespace M
{
    /// <summary>A railing command listed under a ribbon group: 042's IdentifiedLabel (id and caption).</summary>
    public class RibbonItem : IdentifiedLabel
    {
        public RibbonItem(int id, string caption) : base(id, caption)
        {
        }
    }
}
