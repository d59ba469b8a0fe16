// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>The state of an object's geometry.</summary>
    public enum ObjectStatus
    {
        OK,
        Unsupported,
        NO_SEGMENT_CONNECTION,
    }
}
