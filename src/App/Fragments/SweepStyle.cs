namespace App.Fragments
{
    /// <summary>The styles of a bend sweep (BendAttributes.SetStyle); the bend builder sets Default on every sweep.</summary>
    public static class SweepStyle
    {
        public enum Variant
        {
            Default,
        }
    }
}
