namespace App.Naming
{
    /// <summary>Hidden captions of the railing's settings controls (the anchor-plate button's text, r()): their own names.</summary>
    internal static class HiddenCaptions
    {
        public static string r() => nameof(r);
    }
}
