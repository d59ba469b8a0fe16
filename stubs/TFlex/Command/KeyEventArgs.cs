// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model;

namespace TFlex.Command
{
    public class KeyEventArgs : CursorEventArgs
    {
        public enum KeyState { KeyDown, KeyUp }

        /// <summary>A screen coordinate of the cursor.</summary>
        public struct Coordinate
        {
            private readonly double value;

            public Coordinate(double value)
            {
                this.value = value;
            }

            public int ToInt32() => (int)value;
        }

        public KeyCode Code { get; set; }

        public KeyState State { get; set; }

        public Coordinate X { get; set; }

        public Coordinate Y { get; set; }

        public TFlex.Model.Document Document { get; set; }
    }
}
