// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class View3D : View
    {
        /// <summary>How the view draws: whether bodies are drawn see-through.</summary>
        public class DrawStyle
        {
            public bool SemitransparentMode { get; set; }
        }

        /// <summary>The view's settings (its draw style); GetParameters gives a copy, SetParameters takes it back.</summary>
        public class Parameters
        {
            public DrawStyle DrawStyle { get; set; } = new DrawStyle();
        }

        private Parameters parameters = new Parameters();

        public Parameters GetParameters() => new Parameters { DrawStyle = new DrawStyle { SemitransparentMode = parameters.DrawStyle.SemitransparentMode } };

        public void SetParameters(Parameters value) => parameters = value ?? new Parameters();

        /// <summary>The stand-in view looks down the Z axis with one model unit a pixel: the ray starts at the pixel.</summary>
        public bool PointToRay(int x, int y, ref FloatVector origin, ref FloatVector direction)
        {
            origin = new FloatVector(x, y, 0);
            direction = new FloatVector(0, 0, -1);
            return true;
        }

        private FloatVector[] containedPoints = new FloatVector[0];

        /// <summary>Moves the camera so the points are in view; the stand-in view keeps the points it was asked to show.</summary>
        public void MoveCameraToContainPoints(FloatVector[] points, int margin, bool animate)
        {
            containedPoints = points ?? new FloatVector[0];
        }

        /// <summary>The screen point in the view's client coordinates; the stand-in's view fills the screen from its origin.</summary>
        public System.Drawing.Point PointToClient(System.Drawing.Point point) => point;
    }
}
