using System;

namespace App.Fragments
{
    public class InputKind
    {
        /// <summary>
        /// Nested in InputKind, so callers must write InputKind.InputKindValue.
        /// </summary>
        public enum InputKindValue
        {
            Default,
            Point,
            Axis,
        }
    }
}
