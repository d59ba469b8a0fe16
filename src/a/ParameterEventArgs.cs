using System;
using TFlex.Model;

namespace a
{
    /// <summary>A beam's length parameter was set.</summary>
    public class ParameterEventArgs : EventArgs
    {
        private readonly Parameter parameter;

        public ParameterEventArgs(Parameter parameter)
        {
            this.parameter = parameter;
        }

        /// <summary>
        /// Both accessors return the parameter given to the constructor, including null.
        /// </summary>
        public Parameter GetParameter() => parameter;

        public Parameter A() => parameter;
    }
}
