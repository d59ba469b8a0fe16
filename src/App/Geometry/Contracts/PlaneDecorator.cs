/*
 * Draws a temporary preview of a feature element as two sketch planes, one at the element's start
 * point and one at its end point. Each plane's axes come from the builder's start interval
 * direction and the surface direction, tilted by the angles in the element's dimension set. The
 * builder context's rectangular outline and its profile contours are then projected onto both
 * planes along the start interval direction, red on the start plane and blue on the end plane.
 * Everything goes into one named container that replaces the previous one in the document's
 * decoration manager, so a repeated call redraws rather than piles up; ClearDecorations takes it
 * away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using App.Config;
using Dialogs;
using Fragments;
using Localization2;

namespace App.Geometry.Contracts
{
   [Obfuscation(Exclude = false)]
   internal class PlaneDecorator : IReferenceWriter<IFeatureElement>
   {
      private String containerName = ResourceStrings.CachedText004();

      public PlaneDecorator()
      {
         // Appending a new GUID gives each instance its own container name, so two decorators in
         // one document do not remove each other's container.
         containerName = ResourceStrings.DecorationContainerPrefix() + Guid.NewGuid().ToString();
      }

      public void ApplyPlaneDecorations(IFeatureElement element, Document document, GeometryTools.CurveSampler options)
      {
         DecorationManager manager = this.GetManager(document);
         // Output parameters take precedence over input parameters whenever the element has them.
         IDimensionSet dimensions = element.InputParameters();

         if (element.OutputParameters() != null)
            dimensions = element.OutputParameters();

         // The builder is committed before the start interval, points and surface are read below.
         element.Builder().Commit();
         
         if (element.Interval() != null)
            element.Interval();

         BasePoint3D siColstart = element.StartPoint();
         BaseDirection siColnormal = element.Builder().GetStartInterval().Direction;
         BaseDirection siColdir = element.GetSurface().Direction();
         if (Math.Abs(dimensions.StartValue()) > Precision.Epsilon || Math.Abs(dimensions.EndValue()) > Precision.Epsilon)
         {
            // The start angle turns the surface direction about the normal, using the negated
            // value.
            if (Math.Abs(dimensions.StartValue()) > Precision.Epsilon)
            {
               global::Core.AxisRotationMatrix rot = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)siColnormal.NormalizedVector(), -dimensions.StartValue());
               
               siColdir = (Direction)((Geometry2.Vector)siColdir * (Geometry2.Matrix)rot);
            }
            // The end angle turns the normal about the direction that was possibly already rotated
            // above, so swapping the two steps would give a different plane.
            if (Math.Abs(dimensions.EndValue()) > Precision.Epsilon)
            {
               global::Core.AxisRotationMatrix rot = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)siColdir.NormalizedVector(), -dimensions.EndValue());

               siColnormal = (Direction)((Geometry2.Vector)siColnormal * (Geometry2.Matrix)rot);
            }

         }
         // The end plane starts from the same base directions as the start plane but uses the end
         // point as its origin.
         BasePoint3D siOldColstart = element.EndPoint();
         BaseDirection siOldColnormal = element.Builder().GetStartInterval().Direction;
         BaseDirection siOldColdir = element.GetSurface().Direction();

         // Unlike the other three angles, MinValue is applied without negation.
         if (Math.Abs(dimensions.MinValue()) > Precision.Epsilon)
         {
            global::Core.AxisRotationMatrix rot = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)siOldColnormal.NormalizedVector(), dimensions.MinValue());

            siOldColdir = (Direction)((Geometry2.Vector)siOldColdir * (Geometry2.Matrix)rot);
         }
         if (Math.Abs(dimensions.MaxValue()) > Precision.Epsilon)
         {
            global::Core.AxisRotationMatrix rot = new global::Core.AxisRotationMatrix((Geometry2.Vector)(BaseDirection)siOldColdir.NormalizedVector(), -dimensions.MaxValue());

            siOldColnormal = (Direction)((Geometry2.Vector)siOldColnormal * (Geometry2.Matrix)rot);
         }


         // Both directions are normalized before the plane is built; a zero angle within
         // Precision.Epsilon leaves the untilted axes in place.
         Geometry2.SketchPlane siColplane = new Geometry2.SketchPlane(new Plane(siColstart, (BaseDirection)(siColnormal).NormalizedVector(), (BaseDirection)(siColdir).NormalizedVector()));
         Geometry2.SketchPlane siOldColplane = new Geometry2.SketchPlane(new Plane(siOldColstart, (BaseDirection)(siOldColnormal).NormalizedVector(), (BaseDirection)(siOldColdir).NormalizedVector()));

         // The outline uses a 0.025 margin around the context rectangle instead of the default
         // 0.1.
         var siOldArrows = CreateOutlineDecorations(element, manager, siColplane, siOldColplane, 0.025);
         var siArrows = CreateContourDecorations(element, manager, siColplane, siOldColplane, options);

         
         // Each returned array holds one plane's decorations, and the loops flatten them into the
         // single container.
         var siContainer = new DecorationContainer(containerName);

         foreach (var siOldarrow in siOldArrows)
         {
            foreach (var siEl in siOldarrow)
            {
               siContainer.AddDecoration(siEl);
            }
         }

         foreach (var siarrow in siArrows)
         {
            foreach (var siEl in siarrow)
            {
            siContainer.AddDecoration(siEl);
            }
         }

         
         // Removing by name before adding keeps at most one container for this instance in the
         // manager.
         manager.RemoveDecoration(containerName);
         manager.AddDecoration(siContainer);
      }

      public void ApplyPlaneDecorations(IFeatureElement[] elements, Document document, GeometryTools.CurveSampler options)
      {
 
      }

      public void ClearDecorations(Document document)
      {
         // Only this instance's container is removed; other decorations in the manager stay.
         if (!string.IsNullOrEmpty(containerName))
         {
            DecorationManager manager = this.GetManager(document);


            manager.RemoveDecoration(containerName);
         }
      }

      private DecorationManager GetManager(Document document)
      {
         return DecorationManager.GetManager(document);
      }

      /// <summary>
      /// Returns two arrays, red start-plane decorations first and blue end-plane ones second. Half
      /// the context width and height plus the margin give the corners; for example, width 2,
      /// height 1 and extra 0.1 give v1 = 1.1 and h1 = 0.6.
      /// </summary>
      private Decoration[][] CreateOutlineDecorations(IFeatureElement element, DecorationManager manager, Geometry2.SketchPlane siColplane, Geometry2.SketchPlane siOldColplane, double extra = 0.1)
      {
         List<Decoration[]> siDecorations = new List<Decoration[]>();

         List<Decoration> siNewDecoration = new List<Decoration>();
         List<Decoration> siOldDecoration = new List<Decoration>();

         List < BasePoint3D > pair = new List < BasePoint3D >();

         double v1 = element.Builder().Context().Width / 2 + extra;
         double h1 = element.Builder().Context().Height / 2 + extra;

         // The corners run in order (-v1, h1), (v1, h1), (v1, -h1), (-v1, -h1), so consecutive
         // points form the rectangle's edges.
         Point3D A1 = element.Builder().Context().Plane.ToWorldPoint(-v1, h1);
         Point3D B1 = element.Builder().Context().Plane.ToWorldPoint(v1, h1);
         Point3D C1 = element.Builder().Context().Plane.ToWorldPoint(v1, -h1);
         Point3D D1 = element.Builder().Context().Plane.ToWorldPoint(-v1, -h1);

         pair.Add(A1);
         pair.Add(B1);
         pair.Add(C1);
         pair.Add(D1);

         //координаты
         List<Point3D> siNewCoordList = siColplane.ProjectPointListAlong(pair, element.Builder().GetStartInterval().Direction);
         List<Point3D> siOldCoordList = siOldColplane.ProjectPointListAlong(pair, element.Builder().GetStartInterval().Direction);

         // Unit vector from each plane's origin toward the start interval origin, used as the axis
         // direction of the corner markers.
         var brepPointP = ((BaseDirection)(element.Builder().GetStartInterval().Origin - ((Plane)siColplane).Origin)).NormalizedVector();
         var brepPointO = ((BaseDirection)(element.Builder().GetStartInterval().Origin - ((Plane)siOldColplane).Origin)).NormalizedVector();

         // Half the distance from the start interval origin to the plane origin, capped at 0.5,
         // becomes the line scale; a distance of 3 gives 1.5, clamped to 0.5, while 0.4 gives 0.2.
         var siLengthNew = element.Builder().GetStartInterval().Origin.Distance(((Plane)siColplane).Origin) / 2;
         var siLengthOld = element.Builder().GetStartInterval().Origin.Distance(((Plane)siOldColplane).Origin) / 2;

         if (siLengthNew > 0.5)
            siLengthNew = 0.5;
         if (siLengthOld > 0.5)
            siLengthOld = 0.5;

         DecorationStyles newStyles = new DecorationStyles();
         DecorationStyles oldStyles = new DecorationStyles();
         newStyles.SetColor(1, Color.Red);
         oldStyles.SetColor(1, Color.Blue);
         newStyles.SetLineScale(siLengthNew);
         oldStyles.SetLineScale(siLengthOld);


         //провести линии
         for (int i = 0; i < siNewCoordList.Count; i++)
         {
            // Wrapping next back to 0 joins the last corner to the first, so four corners yield
            // four closed edges.
            int next = i + 1;
            if (next >= siNewCoordList.Count)
               next = 0;

            var siFirst = siNewCoordList[i];
            var siSecond = siNewCoordList[next];

            var siLine = new DecorationLine(ResourceStrings.CachedText004(), new FloatVector(siFirst), new FloatVector(siSecond));
            siLine.Color = Color.Red;
            siNewDecoration.Add(siLine);

            // Each corner also gets a styled line along the axis that points toward the start
            // interval origin.
            siNewDecoration.Add(newStyles.CreateLineDecoration(new C.Axis2(new Axis(siFirst, brepPointP)), 1, 1));
         }

         //провести линии
         for (int i = 0; i < siOldCoordList.Count; i++)
         {
            int next = i + 1;
            if (next >= siOldCoordList.Count)
               next = 0;

            var siFirst = siOldCoordList[i];
            var siSecond = siOldCoordList[next];

            var siLine = new DecorationLine(ResourceStrings.CachedText004(), new FloatVector(siFirst), new FloatVector(siSecond));
            siLine.Color = Color.Blue;
            siOldDecoration.Add(siLine);

            siOldDecoration.Add(oldStyles.CreateLineDecoration(new C.Axis2(new Axis(siFirst, brepPointO)), 1, 1));
         }

         siDecorations.Add(siNewDecoration.ToArray());
         siDecorations.Add(siOldDecoration.ToArray());

         return siDecorations.ToArray();
      }

      /// <summary>
      /// Outer profiles come first, then inner ones. Each segment is sampled with the given options
      /// and projected onto both planes along the normalized start interval direction. Each plane
      /// gets one closed polyline per segment.
      /// </summary>
      private Decoration[][] CreateContourDecorations(IFeatureElement element, DecorationManager manager, Geometry2.SketchPlane siColplane, Geometry2.SketchPlane siOldColplane, GeometryTools.CurveSampler options)
      {
         List<Decoration[]> siDecorations = new List<Decoration[]>();

         List<Decoration> siNewDecoration = new List<Decoration>();
         List<Decoration> siOldDecoration = new List<Decoration>();

         List<D.ContourSegment> siList = new List<D.ContourSegment>();

         foreach (var i in element.Builder().Context().OuterProfiles)
         {
            siList.Add(i);
         }

         foreach (var i in element.Builder().Context().InnerProfiles)
         {
            siList.Add(i);
         }

         foreach (var segment in siList)
         {
            BasePoint3D[] pair = segment.GetPoints(options);
            var coordsList = pair.ToList();

            List<Point3D> siNewCoordList = siColplane.ProjectPointListAlong(coordsList, element.Builder().GetStartInterval().Direction.NormalizedVector());

            // Appending the first point closes the polyline, so the projected list must hold at
            // least one point.
            siNewCoordList.Add(siNewCoordList[0]);
            pair = siNewCoordList.ToArray();

            DecorationPolyline newPolyline = new DecorationPolyline(ResourceStrings.CachedText004(), pair);
            newPolyline.Color = Color.Red;
            siNewDecoration.Add(newPolyline);

            // The same sampled points are reused for the end plane, which keeps the two contours
            // point-for-point aligned.
            List<Point3D> siOldCoordList = siOldColplane.ProjectPointListAlong(coordsList, element.Builder().GetStartInterval().Direction.NormalizedVector());

            siOldCoordList.Add(siOldCoordList[0]);
            pair = siOldCoordList.ToArray();

            DecorationPolyline oldPolyline = new DecorationPolyline(ResourceStrings.CachedText004(), pair);
            oldPolyline.Color = Color.Blue;
            siOldDecoration.Add(oldPolyline);
         }
         siDecorations.Add(siNewDecoration.ToArray());
         siDecorations.Add(siOldDecoration.ToArray());

         return siDecorations.ToArray();
      }

   }
}
