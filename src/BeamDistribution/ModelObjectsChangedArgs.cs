using System;

namespace BeamDistribution
{
    /// <summary>The user changed a list of model objects.</summary>
    internal class ModelObjectsChangedArgs : EventArgs
    {
    }
}
