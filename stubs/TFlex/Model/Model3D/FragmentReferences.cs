// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class FragmentReferences : List<Object3D>
    {
        public Object3D FindByName(string name) => Find(o => o != null && o.Name == name);
    }
}
