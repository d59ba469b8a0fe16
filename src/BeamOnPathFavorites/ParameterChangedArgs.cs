using System;
using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>A parameter of the beams on a path changed: its value.</summary>
    public class ParameterChangedArgs : EventArgs
    {
        public ParameterChangedArgs(Parameter value)
        {
            Value = value;
        }

        public Parameter Value { get; }
    }
}
