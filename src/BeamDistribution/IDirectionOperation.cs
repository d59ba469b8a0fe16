using TFlex.Model.Model3D.Geometry;

namespace BeamDistribution
{
    /// <summary>
    /// The line a beam row is laid along, built from what was picked (a path, edges, a loop or nodes):
    /// Build() builds it, IsClosed() tells whether it closes on itself (a closed line has no ends to put
    /// beams on); the row's settings measure distances along it.
    /// </summary>
    public interface IDirectionOperation
    {
        void Build();

        bool IsClosed();

        double GetLength();

        Point3D GetPoint(double distance);

        Direction GetTangent(double distance);
    }
}
