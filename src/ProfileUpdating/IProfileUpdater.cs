/*
 * Contracts for updating a document's profiles and measuring one-axis gaps between two
 * coordinates.
 */
namespace ProfileUpdating
{
    public interface IProfileUpdater
    {
        void Update(TFlex.Model.Document document);
    }
    public interface IDistanceCalculator
    {
        double DistanceX(double x1, double x2);

        double DistanceY(double y1, double y2);
    }
}
