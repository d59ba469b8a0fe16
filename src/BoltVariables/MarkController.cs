using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace BoltVariables
{
    /// <summary>
    /// The marks of a placed bolt fragment (in the marking command): the picked
    /// bolt's point, face, X direction and operation, the slotted-hole array
    /// and the alignment pushed in from the bolt properties window. MarkHoles(preview) marks the array's holes
    /// on the face: a node at each hole centre, laid out by the array's kind, counts and distances from the bolt's
    /// point along its X direction (centred, or ending at the point, as the alignment says); the marks of one bolt are
    /// made once.
    /// </summary>
    public class MarkController
    {
        private readonly Document document;
        private readonly MarkOptions options = new MarkOptions();
        private readonly List<Node3D> marks = new List<Node3D>();
        private LongholeArrayData data = new LongholeArrayData();
        private BasePoint3D point;
        private ModelFace face;
        private BaseDirection directionX;
        private Operation operation;
        private Operation marked;

        public MarkController(Document document)
        {
            this.document = document;
        }

        public MarkOptions GetOptions() => this.options;

        public void SetAlignment(BoltEnums.AlignmentKind alignment) => this.options.A(alignment);

        public void SetFace(ModelFace value) => this.face = value;

        public void SetArrayData(LongholeArrayData value) => this.data = value ?? new LongholeArrayData();

        public void SetPoint(BasePoint3D value) => this.point = value;

        public void SetDirectionX(BaseDirection value) => this.directionX = value;

        public void SetOperation(Operation value) => this.operation = value;

        /// <summary>Marks the holes of the picked bolt (shown while previewing, kept when applied); a bolt is marked once.</summary>
        public void MarkHoles(bool preview)
        {
            if (this.point == null || this.operation == null || ReferenceEquals(this.operation, this.marked))
                return;
            BaseDirection normal = this.face?.Geometry.PlaneDirection ?? this.face?.Geometry.Plane?.Normal ?? new Direction(0, 0, 1);
            Direction n = normal.NormalizedVector();
            BaseDirection along = this.directionX ?? new Direction(1, 0, 0);
            Direction x = (along - n * (along * n)).NormalizedVector();
            Direction y = n.CrossProduct(x).NormalizedVector();
            List<PointF> holes = BoltLayouts.LayoutCalculator.Positions((int)this.data.GetMode(), this.data.GetHorizontalCount(), this.data.GetVerticalCount(), this.data.GetCircleCount(), this.data.GetHorizontalDistances().Select(p => p.Value), this.data.GetVerticalDistances().Select(p => p.Value), this.data.GetCircleDiameter().Value);
            if (holes.Count == 0)
                return;
            float dx = 0f;
            switch (this.options.b())
            {
                case BoltEnums.AlignmentKind.Center:
                    dx = -(holes.Min(p => p.X) + holes.Max(p => p.X)) / 2f;
                    break;
                case BoltEnums.AlignmentKind.Right:
                    dx = -holes.Max(p => p.X);
                    break;
            }
            double angle = this.data.GetRotation().Value * Math.PI / 180d;
            // the layout is in document units, the model in metres
            double scale = new UnitConverter(this.document).Scale;
            foreach (PointF hole in holes)
            {
                double hx = (hole.X + dx) * Math.Cos(angle) - hole.Y * Math.Sin(angle);
                double hy = (hole.X + dx) * Math.Sin(angle) + hole.Y * Math.Cos(angle);
                var mark = new Node3D(this.document);
                mark.Geometry.Point = new Point3D(this.point) + x * (hx * scale) + y * (hy * scale);
                this.marks.Add(mark);
            }
            this.marked = this.operation;
        }
    }
}
