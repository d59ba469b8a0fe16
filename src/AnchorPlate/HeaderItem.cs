using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate form's head (HeaderView of model objects), made with its caption.
    /// Its caller also passes an icon, a flag and a width the host list does not take.
    /// </summary>
    public class HeaderItem : HeaderView<ModelObject[]>
    {
        public HeaderItem(string caption, object icon, bool visible, double width) : base(caption)
        {
            GetControl().IsVisible = visible;
        }
    }
}
