using System;

namespace DialogFactories
{
    /// <summary>Makes the bolted connection's parameter dialog.</summary>
    public static class DialogFactory
    {
        public static Func<ParameterDialog<BoltConnectionParams>> GetParameterDialog() => () => new ParameterDialog<BoltConnectionParams>();
    }
}
