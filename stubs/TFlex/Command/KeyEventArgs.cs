// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model;

namespace TFlex.Command
{
    public class KeyEventArgs : CursorEventArgs
    {
        /// <summary>Key down is 2 in the host (045 and 051 compare a key's state with 2 for it).</summary>
        public enum KeyState { KeyUp = 1, KeyDown = 2 }

        /// <summary>A screen coordinate of the cursor.</summary>
        public struct Coordinate
        {
            private readonly double value;

            public int ToInt32() => (int)value;

            /// <summary>The coordinate as the host's pointer-sized screen value.</summary>
            public static explicit operator System.IntPtr(Coordinate coordinate) => new System.IntPtr((long)coordinate.value);
        }

        public KeyCode Code { get; set; }

        public KeyState State { get; set; }

        /// <summary>Takes the selected object into the document's context: a reference to a topology is made anew in it.</summary>
        public void ConvertSelectedObject(TFlex.Model.Document document)
        {
            if (SelectedObject is TFlex.Model.Model3D.TopolReference reference && reference.Topol != null && document != null)
                SelectedObject = reference.Topol.CreateReference(document);
        }

        public Coordinate X { get; set; }

        public Coordinate Y { get; set; }
    }
}
