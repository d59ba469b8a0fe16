/*
 * Event data carrying the model Parameter that changed, exposed through a read-only property set
 * in the constructor.
 */
using System;
using TFlex.Model;

namespace Measurement
{
    public class ParameterChangedEventArgs : EventArgs
    {
        private readonly Parameter _parameter;

        public Parameter Parameter
        {
            get { return _parameter; }
        }

        public ParameterChangedEventArgs(Parameter parameter)
        {
            _parameter = parameter;
        }
    }
}
