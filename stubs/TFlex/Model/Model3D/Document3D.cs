// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model3D
{
    public static class Document3D
    {
        public static ICollection<Path3D> GetPaths3D(Document document) => document.GetObjects().OfType<Path3D>().ToList();
    }
}
