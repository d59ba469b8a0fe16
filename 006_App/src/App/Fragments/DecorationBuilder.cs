using System;

namespace App.Fragments
{
    public class DecorationBuilder
    {
        public enum EdgeKindCode
        {
            Left,
            Right,
            Endform,
            EndformLeft,
            EndformRight,
            Profile,
            ProfileHalf,
            ProfileLeft,
            Sidemethod,
        }
    }
}
