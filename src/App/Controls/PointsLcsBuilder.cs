/*
 * Collects the inputs for a T-FLEX points-based coordinate system and applies them to a PointsLCS.
 * The origin, the X axis and the Y axis can each be given as a fixed point or as a
 * CoordinateNodeBuilder, and each axis can also take a direction. ApplyTo resolves these inputs: a
 * builder overrides the fixed point, and a direction is used only when no builder is set for that
 * axis. Build creates the LCS, applies the inputs, regenerates it and keeps it for GetLcs, while
 * the nodes created by the most recent ApplyTo are kept for GetNodes.
 */
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Controls
{
    public class PointsLcsBuilder
    {
        /// <summary>
        /// Replaces any earlier origin builder. When ApplyTo runs, the builder's node takes
        /// precedence over a point set with SetOriginPoint.
        /// </summary>
        public void SetOriginNodeExpressions(string setXName, string setYName, string setZName, ModelObject context)
        {
            this.originBuilder = new CoordinateNodeBuilder(setXName, setYName, setZName, context);
        }

        public void SetOriginNodeBuilder(CoordinateNodeBuilder item)
        {
            this.originBuilder = item;
        }

        public void SetOriginPoint(ModelPoint3D point)
        {
            this.originPoint = point;
        }

        public void SetAxisXNodeExpressions(string setXName, string setYName, string setZName, ModelObject context)
        {
            this.axisXBuilder = new CoordinateNodeBuilder(setXName, setYName, setZName, context);
        }

        public void SetAxisXNodeBuilder(CoordinateNodeBuilder item)
        {
            this.axisXBuilder = item;
        }

        /// <summary>
        /// Ignored by ApplyTo whenever an X-axis builder is set. Without a builder, it is assigned
        /// after PointToAxisX, so both may end up set.
        /// </summary>
        public void SetAxisXDirection(ModelDirection direction)
        {
            this.axisXDirection = direction;
        }

        public void SetAxisXPoint(ModelPoint3D point)
        {
            this.axisXPoint = point;
        }

        public void SetAxisYNodeExpressions(string setXName, string setYName, string setZName, ModelObject context)
        {
            this.axisYBuilder = new CoordinateNodeBuilder(setXName, setYName, setZName, context);
        }

        public void SetAxisYNodeBuilder(CoordinateNodeBuilder item)
        {
            this.axisYBuilder = item;
        }

        public void SetAxisYDirection(ModelDirection direction)
        {
            this.axisYDirection = direction;
        }

        public void SetAxisYPoint(ModelPoint3D point)
        {
            this.axisYPoint = point;
        }

        /// <summary>
        /// Returns a read-only wrapper over the live list, so it reflects the nodes from the latest
        /// ApplyTo and changes when ApplyTo runs again.
        /// </summary>
        public IReadOnlyList<CoordinateNode3D> GetNodes()
        {
            return this.nodes.AsReadOnly();
        }

        public PointsLCS GetLcs()
        {
            return this.lcs;
        }

        private void SetLcs(PointsLCS value)
        {
            this.lcs = value;
        }

        public void ApplyTo(PointsLCS lcs)
        {
            // Only the nodes from this call remain listed; nodes from earlier calls are dropped
            // from the list.
            nodes.Clear();
            ModelPoint3D modelPoint3D = this.originPoint;
            ModelPoint3D modelPoint3D2 = this.axisXPoint;
            ModelPoint3D modelPoint3D3 = this.axisYPoint;
            // The node is created in the target LCS's document, and its geometry point replaces
            // the fixed origin point. For example, with both point P and a builder set, the node's
            // point is used and P is not.
            if (this.originBuilder != null)
            {
                CoordinateNode3D coordinateNode3D = this.originBuilder.CreateNode(lcs.Document);
                nodes.Add(coordinateNode3D);
                modelPoint3D = coordinateNode3D.Geometry.Point;
            }
            if (this.axisXBuilder != null)
            {
                CoordinateNode3D coordinateNode3D2 = this.axisXBuilder.CreateNode(lcs.Document);
                nodes.Add(coordinateNode3D2);
                modelPoint3D2 = coordinateNode3D2.Geometry.Point;
            }
            if (this.axisYBuilder != null)
            {
                CoordinateNode3D coordinateNode3D3 = this.axisYBuilder.CreateNode(lcs.Document);
                nodes.Add(coordinateNode3D3);
                modelPoint3D3 = coordinateNode3D3.Geometry.Point;
            }
            // A null point here means neither a point nor a builder was given, so the LCS property
            // keeps its current value.
            if (modelPoint3D != null)
            {
                lcs.PointToOrigin = modelPoint3D;
            }
            if (modelPoint3D2 != null)
            {
                lcs.PointToAxisX = modelPoint3D2;
            }
            if (modelPoint3D3 != null)
            {
                lcs.PointToAxisY = modelPoint3D3;
            }
            // The direction is skipped when an axis builder exists, but it is still applied when
            // only a fixed axis point was set.
            if (this.axisXDirection != null && this.axisXBuilder == null)
            {
                lcs.DirectionToAxisX = this.axisXDirection;
            }
            if (this.axisYDirection != null && this.axisYBuilder == null)
            {
                lcs.DirectionToAxisY = this.axisYDirection;
            }
        }

        /// <summary>
        /// Order matters: inputs are applied before regeneration, and the LCS is stored only after
        /// both steps succeed.
        /// </summary>
        public PointsLCS Build(Document document)
        {
            PointsLCS pointsLCS = new PointsLCS(document);
            ApplyTo(pointsLCS);
            pointsLCS.Regenerate(true);
            SetLcs(pointsLCS);
            return pointsLCS;
        }

        /// <summary>
        /// Rebuilt by each ApplyTo call; it holds zero to three nodes in origin, X, Y order.
        /// </summary>
        private List<CoordinateNode3D> nodes = new List<CoordinateNode3D>();

        private ModelPoint3D originPoint;
        private ModelPoint3D axisXPoint;
        private ModelPoint3D axisYPoint;
        private ModelDirection axisXDirection;
        private ModelDirection axisYDirection;
        private CoordinateNodeBuilder originBuilder;
        private CoordinateNodeBuilder axisXBuilder;
        private CoordinateNodeBuilder axisYBuilder;
        private PointsLCS lcs;
    }
}
