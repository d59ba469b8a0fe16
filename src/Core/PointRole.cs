namespace Core
{
    /// <summary>How a point found on a circle meets the other curve: nearest point of a miss, touching, or crossing.</summary>
    public enum PointRole
    {
        Gx,
        GX,
        GY
    }
}
