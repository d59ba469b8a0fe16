// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>An operation of a plug-in: the host keeps the plug-in's object for it and the plug-in's type id.</summary>
    public class ExternalOperation : Operation
    {
        public ExternalOperation(object constObject, Document document, object plugin) : base(document)
        {
            ConstObject = constObject;
            VolatileObject = constObject;
        }

        public int TypeID { get; set; }

        public object ConstObject { get; }

        public object VolatileObject { get; }
    }
}
