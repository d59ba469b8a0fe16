// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public enum ObjectType
    {
        None,
        Edge,
        Operation,
        Fragment3D,
        Topol,
        Path3D,
        Node3D,
        Edge3D,
        Loop3D,
        Vertex3D,
        LCS,
        Axis3D,
        Line3D,
        Workplane,
        Face3D,
        Vertex,
        Surface,
        Curve,
        Contour,
        ParametricPart,
        SketchGroup,
        DetailPart,
        ManualOperation,
        LTPoint,
        Fragment,
        Overview,
        Part,
        PointCloud,
        Variable,
        Object3D,
        Profile3D,
        LcsVariationGroup,
        BeamPathProfile,
        ReferenceWorkplane,
        TopolReference,
        Operation3D,
        Bend,
        BoundsExtrusion2,
        Model3DObjectGroup,
        // The type of nodes (points) that 040's bolt commands filter by its number.
        NodePoint = 107,
        ModelObject3DGroup,
        // The names 038's placement command filters by: points are nodes, coordinate systems and their Z axes, faces.
        Point = Node3D,
        Constraint_LCS = LCS,
        Constraint_LCSAxisZ = 109,
        Face = Face3D,
        // The type 050's bolted join filters its hole step by (3D radial dimensions).
        Dim3DRadius = 111,
        // The outlines 046's grating preview picks from.
        Outline = 110,
        // Names of the same kinds under another version of the API (036's and 037's filters), and the direction kind.
        Node = Node3D,
        Trajectory = Path3D,
        Path = Path3D,
        LineSegment = Edge3D,
        Axis = Axis3D,
        Direction = 1108,
        // 006's names: the 3D objects a railing's group holds, points (nodes) and planes its manipulator picks.
        Model3D = Object3D,
        Point3D = Node3D,
        PlaneXY = Workplane,
    }
}
