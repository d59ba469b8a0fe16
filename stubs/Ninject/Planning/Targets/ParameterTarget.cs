// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using System.Reflection;

namespace Ninject.Planning.Targets
{
    internal sealed class ParameterTarget : ITarget
    {
        public ParameterTarget(ParameterInfo parameter)
        {
            Parameter = parameter;
        }

        public ParameterInfo Parameter { get; }

        public string Name
        {
            get { return Parameter.Name; }
        }

        public Type Type
        {
            get { return Parameter.ParameterType; }
        }
    }
}
