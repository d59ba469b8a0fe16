// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    public class BoxManipulator : IDisposable
    {
        public BoxManipulator(bool editLength, bool editWidth, bool editHeight) { }
        public bool UseDynamicEditor { get; set; }
        public bool Visible { get; set; }
        private BasePoint3D origin;
        private double length, width, height;
        public void Reset(BasePoint3D origin, BaseDirection directionX, BaseDirection directionY, BaseDirection directionZ, double length, double width, double height) { this.origin = origin; this.length = length; this.width = width; this.height = height; }
        public void Dispose() { Visible = false; }
    }
}
