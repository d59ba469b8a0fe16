using App.Config;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// 006's names of 056's ProfileFrame (the frame of the part a railing is aligned to): its axis (GetAxis, and
    /// GetCoordinateSystem in the edit command) is the frame's origin axis, a direction and an origin.
    /// </summary>
    public static class ProfileFrameNames
    {
        public static Axis GetAxis(this ProfileFrame frame) => frame.OriginAxis;

        public static Axis GetCoordinateSystem(this ProfileFrame frame) => frame.OriginAxis;
    }
}
