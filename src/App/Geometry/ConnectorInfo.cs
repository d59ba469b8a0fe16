using TFlex.Model;

namespace App.Geometry
{
    /// <summary>
    /// A connector part already in the model, on whose reference coordinate system a fragment is
    /// placed.
    /// </summary>
    public class ConnectorInfo
    {
        public ConnectorInfo(ModelObject fragment)
        {
            Fragment = fragment;
        }

        public ModelObject Fragment { get; }
    }
}
