using System;

namespace k
{
    /// <summary>
    /// What has changed since the stair command last built (its callers combine
    /// the flags with | and test DEFAULT, the empty state, for the automenu's settings button).
    /// </summary>
    [Flags]
    public enum ButtonState
    {
        DEFAULT = 0,
        Modified = 1,
        Picked = 2,
        Active = 4,
        Contour = 8,
        Profile = 16,
        Rebuild = 32,
        Reset = 64,
        FirstSide = 128,
        SecondSide = 256,
        Favorite = 512,
        Material = 1024
    }
}
