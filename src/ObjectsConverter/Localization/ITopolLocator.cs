/*
 * Looks up a ModelTopol for an Object3D within the given Fragment3D.
 */
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace ObjectsConverter.Localization
{
    internal interface ITopolLocator
    {
        ModelTopol Find(Object3D modelObject, Fragment3D fragment);
    }
}
