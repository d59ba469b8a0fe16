/*
 * Thin subclass of the TFlex.Model Parameter that exposes four base constructors; Newtonsoft.Json
 * uses the parameterless one, which passes 0.0 to the base.
 */
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using TFlex.Model;

namespace AppBootstrap
{
    public class ModelParameter : Parameter
    {
        [JsonConstructor]
        public ModelParameter() : base(0d)
        {
        }
        public ModelParameter(int index) : base(index)
        {
        }
        public ModelParameter(double position) : base(position)
        {
        }
        public ModelParameter(Variable variable) : base(variable)
        {
        }
    }
}
