namespace App.Extrusion
{
    /// <summary>How a bend's neighbouring segments are joined (049's BendOperation trims both by the bisecting plane, one by the other's inner planes, or laps them).</summary>
    public enum JoinMode
    {
        Miter,
        Butt,
        Lap,
        // 006's name: the path builder lays a railing's rail along its path with mitred joints (a continuous rail).
        Left = Miter
    }
}
