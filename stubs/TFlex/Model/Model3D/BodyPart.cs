// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A body of a document's model, with the operation it starts from and the operation that holds it.</summary>
    public class BodyPart : ModelObject
    {
        public Operation BaseOperation { get; set; }

        public Operation TopOperation { get; set; }

        /// <summary>Whether the body takes part in the model.</summary>
        public bool Active { get; set; } = true;
    }
}
