using System.Collections.Generic;

namespace App.Extrusion
{
    /// <summary>What a bend keeps of its segments' joints (implemented by LcsStore, which BendOperation.GetLcsHolder hands out).</summary>
    public interface ILcsHolder
    {
    }
}
