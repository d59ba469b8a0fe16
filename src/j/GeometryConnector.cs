using System.Globalization;

namespace j
{
    /// <summary>
    /// Joins two fragments at their connectors: each fragment keeps
    /// the joint in its attributes, the other fragment's id and the joint point, so the join can be read back from the
    /// model; a fragment or a point missing joins nothing.
    /// </summary>
    public static class GeometryConnector
    {
        public const string PartnerAttribute = "JointPartner";

        public const string PointAttribute = "JointPoint";

        public static bool Connect(FragmentConnector first, FragmentConnector second, double gap, bool reversed)
        {
            if (first?.Fragment == null || second?.Fragment == null || second.GetOrigin() == null)
                return false;
            string point = string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", second.GetOrigin().X, second.GetOrigin().Y, second.GetOrigin().Z + gap);
            first.Fragment.GetAttributes().SetTextAttribute(PartnerAttribute, second.Fragment.ObjectId.ToString());
            second.Fragment.GetAttributes().SetTextAttribute(PartnerAttribute, first.Fragment.ObjectId.ToString());
            first.Fragment.GetAttributes().SetTextAttribute(PointAttribute, point);
            second.Fragment.GetAttributes().SetTextAttribute(PointAttribute, point);
            return true;
        }
    }
}
