using System;
using TFlex.Model;

namespace h
{
    /// <summary>
    /// A parameter the user applied and the model object it was taken from, if any.
    /// </summary>
    public class ParameterChangeArgs : EventArgs
    {
        public ParameterChangeArgs(Parameter parameter, ModelObject boundObject)
        {
            Parameter = parameter;
            BoundObject = boundObject;
        }

        public Parameter Parameter { get; }

        public ModelObject BoundObject { get; }
    }
}
