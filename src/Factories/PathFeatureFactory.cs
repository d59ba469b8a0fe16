/*
 * Builds a configured PathFeature from a document, path and fragment parameters. The factory's
 * resolver and the parameters go into the constructor. Path, direction, diameter, parameters and
 * the LCS-relative flag are applied, then Update runs. Thickness is set after that, followed by a
 * second Update.
 */
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using D;
using G;
using Bootstrap;
using Fragments;

namespace Factories
{
    public interface IPathFeatureFactory
    {
        PathFeature Create(Document document, Path3D path, IFragmentParameters parameters, BaseDirection direction, Parameter diameter,
               GC thickness, bool lcsRelative);
    }
    internal class PathFeatureFactory : IPathFeatureFactory
    {
        private readonly IResolver _producerFactory;
        public PathFeatureFactory(IResolver producerFactory) { _producerFactory = producerFactory; }
        public PathFeature Create(Document document, Path3D path, IFragmentParameters parameters, BaseDirection direction,
                                     Parameter diameter, GC thickness, bool lcsRelative)
        {
            // The setters run in a fixed order, and x.Update() is called once after the lcsRelative
            // flag and again after the thickness.
            var x = new PathFeature(document, parameters, _producerFactory);
            x.SetPath(path);
            x.SetDirection(direction);
            x.SetDiameter(diameter);
            // The same parameters object reaches the feature twice: once through the constructor
            // and again here.
            x.SetParameters(parameters);
            x.SetLcsRelative(lcsRelative);
            x.Update();
            x.SetThickness(thickness);
            x.Update();
            return x;
        }
    }
}
