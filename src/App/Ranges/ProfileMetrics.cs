/*
 * Carries one fixed record of values about a profile element: a key, a revision and a stamp, two
 * scale factors, a tolerance, a visibility flag, a placement and a layer. All fields are readonly
 * and set only in the two constructors, so an instance never changes after creation and is only
 * read through its getters.
 */
namespace App.Ranges
{
    public class ProfileMetrics
    {
        private readonly ulong key;
        private readonly ulong revision;
        private readonly double scaleX;
        private readonly double scaleY;
        private readonly double tolerance;
        private readonly bool isVisible;
        private readonly ulong stamp;
        private readonly ElementState placement;
        private readonly int layer;
        // Конструктор по умолчанию
        public ProfileMetrics() {
            // The default record has zero identifiers, scales, tolerance and layer, is visible,
            // and gets a new ElementState as its placement.
            key = 0;
            revision = 0;
            scaleX = 0.0;
            scaleY = 0.0;
            tolerance = 0.0;
            isVisible = true;
            stamp = 0;
            placement = new ElementState();
            layer = 0;
        }

        /// <summary>
        /// Takes every field in declaration order with no validation, so zero or negative scales
        /// pass straight through.
        /// </summary>
        public ProfileMetrics(ulong key, ulong revision, double scaleX, double scaleY, double tolerance,
                  bool isVisible, ulong stamp, ElementState placement, int layer) {
            this.key = key;
            this.revision = revision;
            this.scaleX = scaleX;
            this.scaleY = scaleY;
            this.tolerance = tolerance;
            this.isVisible = isVisible;
            this.stamp = stamp;
            // Placement is stored as given, with no null check.
            this.placement = placement;
            this.layer = layer;
        }
        public ulong GetKey() {
            return key;
        }
        public ulong GetRevision()
        {
            return revision;
        }
        public double GetScaleX()
        {
            return scaleX;
        }
        public double GetScaleY()
        {
            return scaleY;
        }
        public double GetTolerance()
        {
            return tolerance;
        }
        public bool IsVisible()
        {
            return isVisible;
        }
        public ulong GetStamp()
        {
            return stamp;
        }
        public ElementState GetPlacement()
        {
            return placement;
        }
        public int GetLayer()
        {
            return layer;
        }
    }
}
