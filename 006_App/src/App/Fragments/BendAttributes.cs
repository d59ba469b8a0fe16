using System;

namespace App.Fragments
{
    public class BendAttributes
    {
        public enum Alignment
        {
            Center,
            Inner,
            Outer,
        }

        public enum Position
        {
            First,
            Middle,
            Last,
        }
    }
}
