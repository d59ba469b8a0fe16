// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>Makes a solid by pushing a sheet along a direction; running it without a sheet or with no length fails.</summary>
    public class ExtrudeGenerator
    {
        private readonly ModelObject owner;

        private readonly BaseDirection direction;

        private readonly Body sheet;

        private readonly double forward;

        private readonly double backward;

        public ExtrudeGenerator(ModelObject owner, BaseDirection direction, Body sheet, double forward, double backward)
        {
            this.owner = owner;
            this.direction = direction;
            this.sheet = sheet;
            this.forward = forward;
            this.backward = backward;
        }

        /// <summary>A generator for a plug-in's operation: its solid is one of the operation's bodies.</summary>
        public ExtrudeGenerator(ProxyObject owner, BaseDirection direction, Body sheet, double forward, double backward) : this((ModelObject)null, direction, sheet, forward, backward)
        {
            forOperation = true;
        }

        private readonly bool forOperation;

        /// <summary>The sheet's points pushed forward along the direction and back against it.</summary>
        private System.Collections.Generic.IEnumerable<BasePoint3D> Solid()
        {
            Direction unit = direction.NormalizedVector();
            foreach (BasePoint3D point in sheet.Points)
            {
                yield return point + unit * forward;
                yield return point - unit * backward;
            }
        }

        /// <summary>The solid made by Run.</summary>
        public Body[] Result { get; private set; } = new Body[0];

        public bool Run()
        {
            bool made = sheet != null && direction != null && forward + backward != 0.0;
            Result = made ? new[] { forOperation ? new ProxyOperation.TexturedBody(Solid()) : new Body() } : new Body[0];
            return made;
        }
    }
}
