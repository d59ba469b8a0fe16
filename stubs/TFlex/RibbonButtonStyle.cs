// Stand-in of the CAD host's API (see README).
namespace TFlex
{
    public enum RibbonButtonStyle
    {
        SmallButton,
        BigButton,
        LargeIcon = BigButton,
        SmallIconAndCaption
    }
}
