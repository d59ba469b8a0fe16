// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>One object or several.</summary>
    public enum ObjectSelectControlMode
    {
        Regular,
        MultiSelect,
        Multiple = MultiSelect,
        SelectOne = Regular,
        Edit,
        Single = Regular,
        CapturePage,
        SingleObject = Regular,
    }
}
