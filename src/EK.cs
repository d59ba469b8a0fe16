using System.Drawing;

/// <summary>
/// 006's icon resources that its panels read by these names: blank placeholder icons.
/// </summary>
internal static class EK
{
    public static Icon aU() => Icon.FromHandle(new Bitmap(16, 16).GetHicon());
}
