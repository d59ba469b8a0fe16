/*
 * Layer state bits; each value is a distinct power of two, so flags combine with |.
 */
namespace App.Reports
{
    [System.Flags]
    public enum LayerFlags
    {
        Visible = 1,
        Locked = 2,
        Hidden = 4,
        Selected = 8,
        Highlighted = 16,
    }
}
