using System;
using System.Linq;
using App.Config;
using D;
using j;
using TFlex.Model.Model3D;

namespace e
{
    /// <summary>
    /// Finds the stairs' elements in the model context and the named objects of a placed fragment (the
    /// fragment lookups and the length rounding are 056's VectorMath under the letters
    /// the builders call).
    /// </summary>
    public static class ConnectorFactory
    {
        /// <summary>
        /// The element whose id is the given text; else the one of the given designation; else null.
        /// </summary>
        public static ElementHandle Find(string id, ModelContext context, string name, object options)
        {
            if (context == null)
                return null;
            var elements = context.Elements().ToList();
            return elements.FirstOrDefault(element => element.Id.ToString() == id)
                ?? (string.IsNullOrEmpty(name) ? null : elements.FirstOrDefault(element => element.Designation == name));
        }

        public static ElementHandle A(string id, ModelContext context, string name, object options) => Find(id, context, name, options);

        public static double A(double length, bool up) => VectorMath.RoundLength(length, up);

        public static Node3D C(Fragment3D fragment, string name) => VectorMath.FindNode(fragment, name);

        public static Workplane E(Fragment3D fragment, string name) => VectorMath.FindWorkplane(fragment, name);

        public static Path3D FindPath(Fragment3D fragment, string name) => VectorMath.FindPath(fragment, name);
    }
}
