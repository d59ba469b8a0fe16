/*
 * Draws a wireframe for a notch profile. Two section planes are placed at the ends of the
 * profile's range, the origins of its end, start, top and bottom faces are projected onto each
 * plane, and twelve lines join the projected points. Each profile gets its own container, named by
 * a fresh GUID, which is added to the document's DecorationManager and recorded in
 * decorationNames. ClearDecorations later removes every recorded container through the manager of
 * the document it is given.
 */
namespace Dialogs
{
    using a;
    using App.Geometry.Contracts;
    using c;
    using System;
    using System.Collections.Generic;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D.Visual;

    internal class PlaneProjectionDecorator : IReferenceWriter<INotchProfile>
    {
        /// <summary>
        /// Names of all containers this instance has added, in creation order; one entry is added
        /// per decorated profile.
        /// </summary>
        private List<string> decorationNames = new List<string>();

        public void ApplyPlaneDecorations(INotchProfile profile, Document document, GeometryTools.CurveSampler options)
        {
            // Both planes are built from points of the start interval, at the range's Start and
            // End parameters, with the same interval direction and context-plane X axis. They
            // therefore share an orientation and differ only in where they sit along the interval.
            BasePlane startPlane = (BasePlane) new MateSectionPlane(new Plane(profile.GetStartInterval().PointAt(profile.GetRange().Start), profile.GetStartInterval().Direction, ((Plane) profile.Context().Plane).XAxis));
            BasePlane endPlane = (BasePlane) new MateSectionPlane(new Plane(profile.GetStartInterval().PointAt(profile.GetRange().End), profile.GetStartInterval().Direction, ((Plane) profile.Context().Plane).XAxis));
            // Each face origin is projected onto both planes, which gives a near set of four
            // points on the start plane and a matching far set on the end plane.
            Point3D nearEnd = startPlane.PointProjection(profile.GetEndFace().Origin);
            Point3D nearStart = startPlane.PointProjection(profile.GetStartFace().Origin);
            Point3D nearTop = startPlane.PointProjection(profile.GetTopFace().Origin);
            Point3D nearBottom = startPlane.PointProjection(profile.GetBottomFace().Origin);
            Point3D farEnd = endPlane.PointProjection(profile.GetEndFace().Origin);
            Point3D farStart = endPlane.PointProjection(profile.GetStartFace().Origin);
            Point3D farTop = endPlane.PointProjection(profile.GetTopFace().Origin);
            Point3D farBottom = endPlane.PointProjection(profile.GetBottomFace().Origin);
            // Only the container name is recorded for removal; each child line gets its own GUID
            // name.
            string item = Guid.NewGuid().ToString();
            DecorationContainer decoration = new DecorationContainer(item);
            // line through line4 close the near loop end, start, bottom, top and back to end, and
            // line5 through line8 repeat that loop on the far plane. line9 through line12 join
            // each near point to its far counterpart.
            DecorationLine line = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(nearEnd), new FloatVector(nearStart));
            DecorationLine line2 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(nearStart), new FloatVector(nearBottom));
            DecorationLine line3 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(nearBottom), new FloatVector(nearTop));
            DecorationLine line4 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(nearTop), new FloatVector(nearEnd));
            DecorationLine line5 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(farEnd), new FloatVector(farStart));
            DecorationLine line6 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(farStart), new FloatVector(farBottom));
            DecorationLine line7 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(farBottom), new FloatVector(farTop));
            DecorationLine line8 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(farTop), new FloatVector(farEnd));
            DecorationLine line9 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(nearEnd), new FloatVector(farEnd));
            DecorationLine line10 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(nearStart), new FloatVector(farStart));
            DecorationLine line11 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(nearTop), new FloatVector(farTop));
            DecorationLine line12 = new DecorationLine(Guid.NewGuid().ToString(), new FloatVector(nearBottom), new FloatVector(farBottom));
            decoration.AddDecoration(line);
            decoration.AddDecoration(line2);
            decoration.AddDecoration(line3);
            decoration.AddDecoration(line4);
            decoration.AddDecoration(line5);
            decoration.AddDecoration(line6);
            decoration.AddDecoration(line7);
            decoration.AddDecoration(line8);
            decoration.AddDecoration(line9);
            decoration.AddDecoration(line10);
            decoration.AddDecoration(line11);
            decoration.AddDecoration(line12);
            DecorationManager.GetManager(document).AddDecoration(decoration);
            this.decorationNames.Add(item);
        }

        public void ApplyPlaneDecorations(INotchProfile[] profiles, Document document, GeometryTools.CurveSampler options)
        {
            // Each profile gets a separate container. An empty array adds nothing, and a null
            // array throws when the loop starts.
            foreach (INotchProfile profile in profiles)
            {
                this.ApplyPlaneDecorations(profile, document, options);
            }
        }

        public void ClearDecorations(Document document)
        {
            DecorationManager decorationManager = DecorationManager.GetManager(document);
            // The manager is fetched once and captured by the delegate for every removal; the list
            // itself is left unchanged.
            this.decorationNames.ForEach(delegate (string decorationName) {
                decorationManager.RemoveDecoration(decorationName);
            });
        }
    }
}
