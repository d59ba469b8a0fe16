/*
 * Holds two fragment bindings and a sketch face, and at construction computes three vertices: the
 * face's primary frame origin plus one point toward each binding's base point. Refresh rebuilds
 * both anchors and replaces the face, carrying handlers over, but leaves the vertices as first
 * computed.
 */
using System.Collections.Generic;

namespace App.Config {
	public class ArrowBuilder {
		private FragmentBinding firstElement;

		private FragmentBinding secondElement;

		private App.Dialogs.SketchFace feature;

		private List<TFlex.Model.Model3D.FloatVector> vertices;

		/// <summary>
		/// ToArray returns a new array, so callers cannot change the stored list.
		/// </summary>
		public TFlex.Model.Model3D.FloatVector[] GetVertices() {
			return vertices.ToArray();
		}

		public FragmentBinding GetFirstElement() {
			return firstElement;
		}

		public FragmentBinding GetSecondElement() {
			return secondElement;
		}

		public App.Dialogs.SketchFace GetFeature() {
			return feature;
		}

		public void Refresh() {
			firstElement.GetAnchor().Rebuild(true);
			secondElement.GetAnchor().Rebuild(true);
			// Keeps the old face so its handlers move to the new one; a null old face copies
			// nothing.
			App.Dialogs.SketchFace previous = feature;
			feature = ProfileFrame.BuildContact(firstElement.GetAnchor(), secondElement.GetAnchor());
			previous?.CopyHandlersTo(feature);
		}

		public ArrowBuilder(FragmentBinding first, FragmentBinding second, App.Dialogs.SketchFace feature) {
			firstElement = first;
			secondElement = second;
			this.feature = feature;
			vertices = new List<TFlex.Model.Model3D.FloatVector>();
			// Must run after feature is assigned, because it reads feature.PrimaryFrame.
			BuildVertices();
		}

		private void BuildVertices() {
			TFlex.Model.Model3D.Geometry.Point3D point3D = feature.PrimaryFrame.Origin;
			TFlex.Model.Model3D.Geometry.BasePoint3D basePoint = firstElement.GetBasePoint();
			TFlex.Model.Model3D.Geometry.BasePoint3D basePoint2 = secondElement.GetBasePoint();
			// Without a base point, the anchor's origin is used instead.
			if (basePoint == null) {
				basePoint = new TFlex.Model.Model3D.Geometry.Point3D(firstElement.GetAnchor().OriginAxis.Origin);
			}
			if (basePoint2 == null) {
				basePoint2 = new TFlex.Model.Model3D.Geometry.Point3D(secondElement.GetAnchor().OriginAxis.Origin);
			}
			if (basePoint != null && basePoint2 != null) {
				TFlex.Model.Model3D.Geometry.Direction direction = SurfaceHelpers.DirectionBetweenPoints(point3D, basePoint).NormalizedVector();
				TFlex.Model.Model3D.Geometry.Direction direction2 = SurfaceHelpers.DirectionBetweenPoints(point3D, basePoint2).NormalizedVector();
				// Normalizing fixes the offset at 0.25 whatever the distance: origin (0,0,0) and
				// base point (4,0,0) give (0.25,0,0).
				TFlex.Model.Model3D.Geometry.Point3D point3D2 = point3D + VectorMath.Scale(direction, 0.25);
				TFlex.Model.Model3D.Geometry.Point3D point3D3 = point3D + VectorMath.Scale(direction2, 0.25);
				// Order is origin, then toward first, then toward second.
				vertices.Add(new TFlex.Model.Model3D.FloatVector(point3D));
				vertices.Add(new TFlex.Model.Model3D.FloatVector(point3D2));
				vertices.Add(new TFlex.Model.Model3D.FloatVector(point3D3));
			}
		}
	}
}
