/*
 * Lists a control's states; None is zero and is therefore the enum's default value.
 */
namespace App.Controls
{
    public enum ControlState
    {
        None = 0,
        Loading = 1,
        Ready = 2,
        Closed = 3,
    }
}
