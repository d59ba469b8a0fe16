using System;

namespace BeamDistribution
{
    /// <summary>The user changed a list of model objects (written for the build from its callers).</summary>
    internal class aq : EventArgs
    {
    }
}
