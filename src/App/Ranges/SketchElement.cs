/*
 * Exposes an element's underlying operation and its constraint kind, both supplied by subclasses.
 */
namespace App.Ranges
{
    using TFlex.Model.Model3D;

    public abstract class SketchElement
    {
        public abstract Operation Operation { get; }

        public abstract ItemKind Constraint { get; }
    }
}
