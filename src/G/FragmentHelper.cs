using System.Collections.Generic;

namespace G
{
    /// <summary>
    /// Where the plug-in's operation providers register (049's providers
    /// register themselves when its plug-in starts; the registered ones are handed out to whoever creates or finds such
    /// operations) and the profile source of an extrusion is made.
    /// </summary>
    public static class FragmentHelper
    {
        private static readonly List<string> operationNames = new List<string>();

        /// <summary>The provider of profile extrusions; null until one registered.</summary>
        public static D.IOperationProvider OperationProvider { get; private set; }

        /// <summary>The provider of bends; null until one registered.</summary>
        public static App.Extrusion.IFragmentProvider FragmentProvider { get; private set; }

        /// <summary>The provider of arc bends; null until one registered.</summary>
        public static J.IShapeProvider ShapeProvider { get; private set; }

        /// <summary>The last registered provider of each kind is the one handed out.</summary>
        public static void Register(D.IOperationProvider provider) => OperationProvider = provider;

        public static void Register(J.IShapeProvider provider) => ShapeProvider = provider;

        public static void Register(App.Extrusion.IFragmentProvider provider) => FragmentProvider = provider;

        /// <summary>The placement of a profile fragment at a point, with the catalogue it came from.</summary>
        public static J.PlacementContext CreatePlacementContext(TFlex.Model.Model3D.Operation fragment, D.ModelContext context, TFlex.Model.Model3D.Geometry.BasePoint3D point) => new J.PlacementContext(fragment as TFlex.Model.Model3D.Fragment3D, context, point);

        /// <summary>The section source of a placed profile fragment (its anchor offsets are its variables).</summary>
        public static J.FragmentSource CreateFragmentSource(TFlex.Model.Model3D.Fragment3D fragment) => new J.FragmentVariablesSource(fragment);

        /// <summary>The names an extrusion may carry; the first names a new one.</summary>
        public static List<string> GetOperationNames() => operationNames;

        /// <summary>The profile as the source of an extrusion.</summary>
        public static D.ConstraintSource CreateProfileSource(TFlex.Model.Model3D.Profile profile) => new D.ConstraintSource(profile);
    }
}
