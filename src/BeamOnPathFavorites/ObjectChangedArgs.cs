using System;
using System.Collections.Generic;
using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>The objects added to or removed from a list of the beams-on-path panel.</summary>
    public class ObjectChangedArgs : EventArgs
    {
        public ObjectChangedArgs(IEnumerable<ModelObject> objects)
        {
            Objects = objects ?? new ModelObject[0];
        }

        public IEnumerable<ModelObject> Objects { get; }
    }
}
