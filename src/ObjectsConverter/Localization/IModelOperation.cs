/*
 * An action run on a ModelObject together with a Fragment3D, returning no result.
 */
using TFlex.Model;
using TFlex.Model.Model3D;

namespace ObjectsConverter.Localization
{
    internal interface IModelOperation
    {
        void Execute(ModelObject modelObject, Fragment3D fragment);
    }
}
