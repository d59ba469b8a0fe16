// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>A construction element of the 3D model (a profile, a work plane ...).</summary>
    public class Construction3D : Object3D
    {
        public Construction3D(Document document) : base(document)
        {
        }

        /// <summary>Whether the element is visible outside the document (to the documents that use it).</summary>
        public bool Exported { get; set; }
    }
}
