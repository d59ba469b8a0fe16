namespace BoltVariables
{
    /// <summary>
    /// The angles of a bolt's major and minor axis taken from the bolt assembly it came in (018's AssemblyAxis is its
    /// twin); -1 is "no angle set".
    /// </summary>
    public class AssemblyAngles
    {
        public double MajorAxisAngle { get; set; } = -1.0;

        public double MinorAxisAngle { get; set; } = -1.0;
    }
}
