// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A hatched area of a page; it is bounded by the outlines of its page.</summary>
    public class Area : ModelObject
    {
        public Area(Document document) : base(document)
        {
        }

        public Page Page { get; set; }

        private readonly System.Collections.Generic.List<Contour> contours = new System.Collections.Generic.List<Contour>();

        public int ContourCount => contours.Count;

        public Contour GetContour(int index) => contours[index];

        /// <summary>A new empty contour appended to the area.</summary>
        public Contour AppendContour()
        {
            var contour = new Contour();
            contours.Add(contour);
            return contour;
        }
    }
}
