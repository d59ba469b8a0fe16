using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>
    /// The options ExternalOperationImporter sets on a profile operation before it is built.
    /// </summary>
    internal interface IOperationOptions
    {
        void SetOffsetPoint(BasePoint3D point);

        void SetFlipped(bool flipped);

        void SetSecondOffset(Parameter offset);

        void SetFirstOffset(Parameter offset);

        void SetPlaceInBodyTransaction(bool value);
    }
}
