/*
 * Geometry helpers over the TFlex model API. They intersect bodies, rays and lines with model
 * faces, pick a point or UV on a surface from view coordinates, build vectors and angles, create
 * local coordinate systems, fragments and workplanes, and group nodes by numbers embedded in their
 * names. All members are static and share no state; only the nested WireIntersectionResult holds
 * data, and only BuildIntersection fills it. The screen-picking methods start from
 * View3D.PointToRay and then intersect the resulting line with faces. IntersectLineWithOperations
 * passes each body's faces and bounding box to IntersectLineWithFaces, and
 * CreateFragmentBetweenNodes relies on the private CreatePointsLcs overloads.
 */
using Localization;
using Localization2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Application = TFlex.Application;

namespace App.Config
{
	public class SurfaceHelpers
	{
		/// <summary>
		/// Holds the points where two bodies intersect, plus the faces and edges of either body
		/// that pass through those points. The private constructor means instances come only from
		/// BuildIntersection.
		/// </summary>
		public class WireIntersectionResult
		{
			private WireIntersectionResult()
			{
			}

			/// <summary>
			/// Находит точки пересечения двух тел.
			/// </summary>
			/// <param name="mb1">Первое тело.</param>
			/// <param name="mb2">Второе тело.</param>
			/// <param name="epsilon">Максимальное значение отклонения от фактического.</param>
			public static WireIntersectionResult BuildIntersection(ModelBody mb1, ModelBody mb2, double epsilon = 0.0000001)
			{
				WireIntersectionResult aa = new WireIntersectionResult();
				List<Point3D> pointsint = new List<Point3D>();
				pointsint.Add(new Point3D(1, 1, 1));
				List<ModelFace> listmf = new List<ModelFace>();
				List<ModelEdge> listme = new List<ModelEdge>();
				// IntersectWire fills pointsint through ref. Faces and edges are matched and the
				// three lists are stored on the result only when IntersectWire returns true.
				if (mb1.IntersectWire(mb2, ref pointsint))
				{
					MessageBox.Show(ResourceStrings.amt());
					// For each intersection point, every face and edge of both bodies is tested.
					// RangePoint gives the nearest point on that face or edge, and one closer than
					// epsilon counts as touching. A face that touches n points is added n times,
					// so the lists can hold duplicates.
					foreach (Point3D point in pointsint)
					{
						//граничных точек тола, с которого получали точки
						foreach (ModelFace mface in mb1.Faces)
						{
							Point3D point3 = mface.RangePoint(point);
							// A null RangePoint means there is no projection onto this face, so
							// the face is skipped rather than compared.
							if (point3 != null)
							{
								if (point3.Distance(point) < epsilon)
								{
									listmf.Add(mface);
								}
							}
						}
						foreach (ModelEdge medge in mb1.Edges)
						{
							Point3D point4 = medge.RangePoint(point);
							if (point4 != null)
							{
								if (point4.Distance(point) < epsilon)
								{
									listme.Add(medge);
								}
							}
						}
						foreach (ModelFace mface in mb2.Faces)
						{
							Point3D point5 = mface.RangePoint(point);
							if (point5 != null)
							{
								if (point5.Distance(point) < epsilon)
								{
									listmf.Add(mface);
								}
							}
						}
						foreach (ModelEdge medge in mb2.Edges)
						{
							Point3D point4 = medge.RangePoint(point);
							if (point4 != null)
							{
								if (point4.Distance(point) < epsilon)
								{
									listme.Add(medge);
								}
							}
						}
					}
					aa.edges = listme;
					aa.faces = listmf;
					aa.points = pointsint;
				}
				else
				{
					// On failure the message shows the list count, and the result keeps its
					// initial empty lists, so callers get empty lists rather than null.
					MessageBox.Show(ResourceStrings.amU() + pointsint.Count);
				}
				return aa;
			}

			/// <summary>
			/// The getters return the stored list objects themselves, so changes made by a caller
			/// show up in the result.
			/// </summary>
			public List<ModelFace> GetFaces()
			{
				return faces;
			}

			public List<ModelEdge> GetEdges()
			{
				return edges;
			}

			public List<Point3D> GetPoints()
			{
				return points;
			}
		
			//ищутся точки пересечения линий/граней тел + находит грани и линии имеющие общие точки
			private List<ModelFace> faces = new List<ModelFace>();
			/// <summary>
			/// These lists start empty and are replaced as a group only when BuildIntersection
			/// succeeds.
			/// </summary>
			private List<ModelEdge> edges = new List<ModelEdge>();
			private List<Point3D> points = new List<Point3D>();

		}

		/// <summary>
		/// Measures the angle from direction1 to direction2 with VectorMath.AngleBetween, then adds
		/// a quadrant offset chosen from the signs of two dot products. When minusangle is false,
		/// the result is mirrored by taking it from 360.
		/// </summary>
		public static double AngleBetweenDirections(Direction direction1, Direction direction2, bool minusangle = true)
		{
			double result = 0;
			// (d1 × d2) × d1 lies in the plane of both directions, perpendicular to direction1 and
			// on direction2's side. It serves as the second axis of a 2D frame whose first axis is
			// direction1.
			Direction dirdefinAngle = (Direction)((BaseDirection)direction1.CrossProduct(direction2)).CrossProduct(direction1);
			//Сначала определяем угол между векторами одинаково в обоих случаях
			result = VectorMath.AngleBetween(direction1, direction2);
			//Далее определяем направление
			double angleForVectorY = VectorMath.Dot(direction2, dirdefinAngle);
			double angleForVectorX = VectorMath.Dot(direction1, direction2);
			// If X > 0 and Y > 0 the code adds 90, if X > 0 and Y < 0 it adds 180, and if X < 0
			// and Y < 0 it adds 270. Any other sign mix, including a zero, adds nothing. Example:
			// a base angle of 30 with both dot products positive returns 120.
			if (angleForVectorX > 0 && angleForVectorY > 0)
			{
				result += 90;
			}
			else if (angleForVectorX > 0 && angleForVectorY < 0)
			{
				result += 180;
			}
			else if (angleForVectorX < 0 && angleForVectorY < 0)
			{
				result += 270;
			}
			// For example, 120 becomes 240 when minusangle is false.
			if (!minusangle)
			{
				result = 360 - result;
			}

			return result;
		}


		#region 2D
		/// <summary>
		/// Определяет пересечение через 3х мерную диаграмму.
		/// </summary>
		/// <param name="temp_mV">Вид, в котором рассматривается пересечение.</param>
		/// <param name="op">Операция - чье тело нужно проверить на пересечение.</param>
		/// <param name="mouse_X">Координата x.</param>
		/// <param name="mouse_Y">Координата y.</param>
		public static OnSurfacePoint PickSurfacePoint(View3D temp_mV, Operation op, int mouse_X, int mouse_Y)
		{
			// Stays null when PointToRay fails or when no face of the operation's solid bodies is
			// hit.
			OnSurfacePoint osp = null;
			UV uv = new UV();
			FloatVector start = new FloatVector();
			FloatVector end = new FloatVector();
			// PointToRay turns the view coordinates into two vectors. start becomes the axis
			// origin and end is used as its direction.
			if (temp_mV.PointToRay(mouse_X, mouse_Y, ref start, ref end))
			{
				Axis axis = new Axis(new Point3D(start.x, start.y, start.z), new Direction(end.x, end.y, end.z));
				axis.Direction = axis.Direction.NormalizedVector();
				List<Triple<double, UV, ModelFace>> pointList = new List<Triple<double, UV, ModelFace>>();
				foreach (ModelBody mb in op.Geometry.Solid)   //по всем телам
				{
					foreach (ModelFace mface in mb.Faces)
					{
						// Only faces that yield a reference are tested, and the intersection runs
						// on the referenced topology rather than on mface itself.
						if (mface.CreateReference() != null)
						{
							ModelTopol mt;
							mt = mface.CreateReference().Topol;

							// The interval from double.MinValue to double.MaxValue covers the
							// whole line, so hits behind the ray start also count. Hits are ranked
							// by their unsigned distance from the origin.
							FaceCurveIntersectionData facecurve = (mt as ModelFace).IntersectCurve(new LineCurve(axis), double.MinValue, double.MaxValue);
							if (facecurve != null)
							{
								for (int i = 0; i < facecurve.Intersections.Count(); i++)
								{
									pointList.Add(new Triple<double, UV, ModelFace>(axis.Origin.Distance(facecurve.Intersections.ElementAt(i).IntersectionPoint), facecurve.Intersections.ElementAt(i).SurfaceUV, mface));
								}
							}
						}
					}
				}
				// Sorting is ascending by distance, so entry 0 is the hit nearest to the origin.
				// For example, with hits at 12.5 and 4.0, the face hit at 4.0 is chosen.
				pointList.Sort((first, second) => first.First.CompareTo(second.First));
				if (pointList.Count > 0)
				{
					uv = pointList[0].Second;
					// The result is a new point in the operation's document on the surface of the
					// nearest face, at that hit's UV. It is marked auxiliary and regenerated.
					osp = new OnSurfacePoint(op.Document);
					osp.Surface = pointList[0].Third.Geometry.Surface;
					osp.U = new Parameter(uv.U);
					osp.V = new Parameter(uv.V);
					osp.Auxiliary = true;
					osp.Regenerate(false);
				}
			}
			return osp;
		}


		/// <summary>
		/// Определяет пересечение через 3х мерную диаграмму.
		/// </summary>
		/// <param name="temp_mV">Вид, в котором рассматривается пересечение.</param>
		/// <param name="mface">Грань - чье тело нужно проверить на пересечение.</param>
		/// <param name="mouse_X">Координата x.</param>
		/// <param name="mouse_Y">Координата y.</param>
		public static UV PickFaceUV(View3D temp_mV, ModelFace mface, int mouse_X, int mouse_Y)
		{
			UV uv = new UV();
			FloatVector start = new FloatVector();
			FloatVector end = new FloatVector();

			if (temp_mV.PointToRay(mouse_X, mouse_Y, ref start, ref end))
			{
				Axis axis = new Axis(new Point3D(start.x, start.y, start.z), new Direction(end.x, end.y, end.z));
				axis.Direction = axis.Direction.NormalizedVector();
				//сначала по грани
				FaceCurveIntersectionData facecurve = mface.IntersectCurve(new LineCurve(axis), double.MinValue, double.MaxValue);
				bool theend = false;
				if (facecurve != null)
				{
					// The lone block with i = 0 takes only the first intersection, and only when
					// the list is non-empty.
					int i = 0;
					{
						if (i < facecurve.Intersections.Count())
						{
							uv = facecurve.Intersections.ElementAt(i).SurfaceUV;
							theend = true;
						}
					}
				}
				//если не удалось по грани, определяется пересечение по полной модели
				if (!theend)
				{
					// Stage two scans every face of every body in mface.Body.Bodies and does not
					// stop at a hit. uv therefore ends as the first hit of the last face, in
					// iteration order, that was hit.
					foreach (ModelBody mb in mface.Body.Bodies)   //по всем телам
					{
						foreach (ModelFace mfacenew in mb.Faces)
						{
							if ((mfacenew as ModelFace) != null)  //проверка на нулл для функции intersectCurve
							{
								facecurve = mfacenew.IntersectCurve(new LineCurve(axis), double.MinValue, double.MaxValue);
								if (facecurve != null)
								{
									int i = 0;
									{
										if (i < facecurve.Intersections.Count())
										{
											uv = facecurve.Intersections.ElementAt(i).SurfaceUV;
											theend = true;
										}
									}
								}
							}
						}
					}
				}
				//если 2 выше варианта не сработали - то по точке она с фейсом не пересекается, проверяем модификатор 3д точки т.е. промежуточное состояние 
				if (!theend)
				{
					// Stage three runs only when the face is owned by an Operation, and then
					// searches that operation's solid bodies.
					if (mface.Owner != null)
					{
						if (mface.Owner is Operation)
						{
							Operation op = (Operation)mface.Owner;
							List<Pair<double, UV>> pointList = new List<Pair<double, UV>>();
							foreach (ModelBody mb in op.Geometry.Solid)   //по всем телам
							{
								foreach (ModelFace mfacet in mb.Faces)
								{
									if (mfacet.CreateReference() != null)
									{
										// The interval starts at 0, so unlike the first two stages
										// only hits forward along the ray count, and the nearest
										// hit by distance wins.
										FaceCurveIntersectionData facecurvet = mfacet.IntersectCurve(new LineCurve(axis), 0, double.MaxValue);

										if (facecurvet != null)
										{
											for (int i = 0; i < facecurvet.Intersections.Count(); i++)
											{
												pointList.Add(new Pair<double, UV>(axis.Origin.Distance(facecurvet.Intersections.ElementAt(i).IntersectionPoint), facecurvet.Intersections.ElementAt(i).SurfaceUV));
												theend = true;
											}
										}
									}
								}
							}
							pointList.Sort((first, second) => first.Key.CompareTo(second.Key));
							if (pointList.Count > 0)
							{
								uv = pointList[0].Value;
							}
						}
					}
				}
			}
			return uv;
		}
		#endregion

		/// <summary>
		/// Regex.IsMatch succeeds when the pattern from ResourceStrings.ZT() matches anywhere in
		/// name, ignoring case, unless the pattern itself is anchored.
		/// </summary>
		public static bool IsMatchingPattern(string name)
		{
			return Regex.IsMatch(name, ResourceStrings.ZT(), RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Проверяет, находится ли точка в области пространства, ограниченной гранью.
		/// </summary>
		public static bool IsPointInsideFace(ModelFace mface, Point3D point)
		{
			bool a = false;
			List<Pair<Axis, double>> list1 = new List<Pair<Axis, double>>();
			List<Pair<Axis, double>> list2 = new List<Pair<Axis, double>>();
			for (int i = 0; i < mface.Vertices.Length; i++)
			{
				// The last vertex wraps to the first, so with four vertices i = 3 pairs with k = 0
				// and the outline closes.
				int k = i + 1;
				if (i + 1 == mface.Vertices.Length)
					k = 0;
				Point3D p1 = new Point3D(mface.Vertices[i].Point);
				Point3D p2 = new Point3D(mface.Vertices[k].Point);
				Direction direct1 = DirectionBetweenPoints(p1, p2);
				double d1 = p1.Distance(p2);
				Axis a1 = new Axis(p1, direct1);
				Pair<Axis, double> t_a1 = new Pair<Axis, double>();
				t_a1.Key = a1; t_a1.Value = d1;
				list1.Add(t_a1);
				// Each entry in list2 stores the direction from the vertex toward the point and
				// the point's distance from that vertex.
				Direction direct2 = DirectionBetweenPoints(p1, point);
				double d2 = p1.Distance(point);
				Axis a2 = new Axis(p1, direct2);
				Pair<Axis, double> t_a2 = new Pair<Axis, double>();
				t_a2.Key = a2; t_a2.Value = d2;
				list2.Add(t_a2);
			}
			foreach (var node1 in list1)
			{
				foreach (var node2 in list2)
				{
					// Every edge line is tested against every ray line, not only the ray that
					// starts from the same vertex.
					Point3D p = node1.Key.LineIntersection(node2.Key);
					// The crossing must lie closer to the edge start than the edge length. The
					// distance is unsigned, so this check alone does not reject a crossing before
					// the edge start.
					if (p != null && (node1.Key.Origin.Distance(p) < node1.Value && p != null))
					{
						double test = node2.Key.Origin.Distance(p);
						// The crossing must lie farther from the vertex than the point does, which
						// places the point between the vertex and that edge.
						if (node2.Value < test)
						{
							Direction direct1 = DirectionBetweenPoints(new Point3D(node2.Key.Origin), p);
							Direction direct2 = new Direction(node2.Key.Direction);
							// An angle below 1 between the ray and the vector to the crossing
							// means the crossing lies ahead along the ray, not behind it.
							double dott = VectorMath.AngleBetween(direct1, direct2);
							// Whether or not the angle test passes, the inner loop ends at the
							// first pair that reaches this point. The outer loop continues until a
							// becomes true.
							if (dott < 1)
							{
								a = true;
								break; // так мы укажем, что точка в 3D-плоскости грани
							}
							else
								break;

						}

					}
				}
				if (a)
					break;
			}
			return a;
		}

		/// <summary>
		/// Перевод фрагмента в локальную СК.
		/// </summary>
		private static bool CreatePointsLcs(out PointsLCS pointsLCS, PointsLCS pointsLCS0, Document document, bool beginEndChanges = true)
		{
			var isScale = true;

			pointsLCS = null;
			PointsLCS pointsLCS2 = null;
			if (pointsLCS0 != null)
			{
				// With beginEndChanges true, the creation gets its own change block. Passing false
				// opens no block here.
				if (beginEndChanges)
					document.BeginChanges(ResourceStrings2.ResourceText209());
				pointsLCS2 = new PointsLCS(document)
				{
					PointToOrigin = pointsLCS0.PointToOrigin,
				};
				if (beginEndChanges)
					document.EndChanges();
			}
			else
				isScale = false;

			if (!isScale)
				pointsLCS2 = null;
			pointsLCS = pointsLCS2;

			return isScale;
		}

		/// <summary>
		/// Перевод фрагмента в локальную СК.
		/// </summary>
		private static bool CreatePointsLcs(out PointsLCS pointsLCS, Node3D point1, Document document, bool beginEndChanges = true)
		{
			var isScale = true;

			pointsLCS = null;
			PointsLCS pointsLCS2 = null;

			if (point1 != null)
			{
				if (beginEndChanges)
					document.BeginChanges(ResourceStrings2.ResourceText209());
				pointsLCS2 = new PointsLCS(document)
				{
					PointToOrigin = point1.Geometry.Point,
				};
				if (beginEndChanges)
					document.EndChanges();
			}
			else
				isScale = false;

			if (!isScale)
				pointsLCS2 = null;
			pointsLCS = pointsLCS2;

			return isScale;
		}

		/// <summary>
		/// Returns null unless both nodes are non-null. The fragment is named fragmentName and
		/// created in the active document.
		/// </summary>
		public static Fragment3D CreateFragmentBetweenNodes(string fragmentName, Node3D p1, Node3D p2, Workplane wplane)
		{
			Fragment3D frag1 = null;
			var document1 = Application.ActiveDocument; // Получение активного документа.
			var selection1 = document1.Selection;
			PointsLCS pointLCS1 = null;
			PointsLCS pointLCS2 = null;
			// Both coordinate systems are created without their own change block.
			if (CreatePointsLcs(out pointLCS1, p1, document1, false))
				if (CreatePointsLcs(out pointLCS2, p2, document1, false))
				{
					// Each system's X axis aims at the other's origin, and both take their Y
					// direction from the workplane's direction.
					pointLCS1.PointToAxisX = pointLCS2.PointToOrigin;
					pointLCS2.PointToAxisX = pointLCS1.PointToOrigin;
					pointLCS1.SwitchAroundY();
					pointLCS1.SwitchAroundY();
					pointLCS1.DirectionToAxisY = wplane.Geometry.Direction;
					pointLCS2.DirectionToAxisY = wplane.Geometry.Direction;
					Fragment3D frag = new Fragment3D(fragmentName, document1, false, false);
					global::a.AttributeChecker.Check(frag);
					if (frag != null)
					{
						// The fragment's default coordinate system is fixed to pointLCS1.
						// pointLCS2 is not used for the fixing.
						frag.FixByFragmentLCS(frag.GetDefaultLCS(), pointLCS1);
						frag1 = frag;
					}
				}
			return frag1;
		}

		/// <summary>
		/// Строит рабочую плоскость по 3м точкам
		/// </summary>
		/// <param name="isFromAddition"> векытаскиватся из дополнения, есть проверка на document BeginChanges</param>
		public static OnPointsWorkplane CreateWorkplaneOnPoints(Node3D point1, Node3D point2, Node3D point3, Document document, bool isFromAddition = false)
		{
			if (isFromAddition) document.BeginChanges(ResourceStrings.Zt());
			OnPointsWorkplane worplane3d = new OnPointsWorkplane(document)
			{
				FirstPointOnWorkplane = point1.Geometry.Point,
				SecondPointOnWorkplane = point2.Geometry.Point,
				ThirdPointOnWorkplane = point3.Geometry.Point,
			};
			if (isFromAddition) document.EndChanges();
			return worplane3d;
		}
		/// <summary>
		/// Returns null unless the referenced topology is a vertex.
		/// </summary>
		public static ModelPoint3D VertexGeometryPoint(TopolReference topolpoint2)
		{
			if (topolpoint2.Topol is ModelVertex)
				return ((ModelVertex)topolpoint2.Topol).Geometry.Point;
			return null;
		}
		/// <summary>
		/// Like VertexGeometryPoint, but returns the vertex's Point as a BasePoint3D, and null for
		/// a non-vertex.
		/// </summary>
		public static BasePoint3D GetVertexPoint(TopolReference topol)
		{
			BasePoint3D basepoint3d = null;
			if (topol.Topol is ModelVertex)
				basepoint3d = ((ModelVertex)topol.Topol).Point;
			return basepoint3d;
		}
		/// <summary>
		/// Направляющий вектор
		/// </summary>
		public static Direction DirectionBetweenPoints(BasePoint3D basepoint, BasePoint3D basepoint2)
		{
			// The vector runs from the first point to the second and is not normalised. For
			// example, (1,0,0) to (4,4,0) gives (3,4,0). It is null if either point is null.
			Direction direction = null;
			if (basepoint != null && basepoint2 != null)
				direction = new Direction(basepoint2.X - basepoint.X, basepoint2.Y - basepoint.Y, basepoint2.Z - basepoint.Z);
			return direction;
		}
		/// <summary>
		/// Returns one point per planar face whose plane meets the axis. A null intersection is
		/// skipped, as are null and non-planar faces.
		/// </summary>
		public static List<Point3D> IntersectAxisWithFaces(Axis axis, List<ModelFace> lstmFaces)
		{
			List<Point3D> lst_points = new List<Point3D>();
			for (int i = 0; i < lstmFaces.Count; i++)
			{
				ModelFace modelFace = lstmFaces[i];
				if (modelFace != null)
				{
					// The face is resolved through its existing reference, or a newly created one,
					// and the referenced topology is used when it is a face.
					TopolReference topolReference = modelFace.ExistentReference;
					if (topolReference == null)
						topolReference = modelFace.CreateReference();

					if (topolReference != null && topolReference.Topol is ModelFace)
					{
						modelFace = (ModelFace)topolReference.Topol;
					}

					if (modelFace.Geometry != null && modelFace.Geometry.Plane != null)
					{
						// This intersects the unbounded plane, so the point can lie outside the
						// face's boundary.
						Point3D point = modelFace.Geometry.Plane.LineIntersection(axis);
						LineCurve lineCurve = new LineCurve(axis);
						modelFace.IntersectCurve(lineCurve, 0, double.MaxValue);
						if (point != null)
						{
							lst_points.Add(point);
						}
					}
				}
			}
			return lst_points;
		}

		/// <summary>
		/// For each solid body of each operation, collects the referenced faces and intersects the
		/// line with them, limited to that body's bounding box. The results are concatenated in
		/// operation and body order.
		/// </summary>
		public static List<OnSurfacePoint> IntersectLineWithOperations(LineCurve lineCurve, List<Operation> lst_operations, Document document)
		{
			List<OnSurfacePoint> lst_pointOnSurface = new List<OnSurfacePoint>();
			foreach (Operation o in lst_operations)   //по всем операциям
			{
				foreach (ModelBody mb in o.Geometry.Solid)   //по всем телам
				{
					BaseBody baseBody = mb as BaseBody;
					List<ModelFace> localLstMF = new List<ModelFace>();
					BaseBox boundBox = baseBody.FindBoundBox();
					foreach (ModelFace mface in baseBody.Faces)
					{
						if (mface.CreateReference() != null)
						{
							ModelTopol mt;
							mt = mface.CreateReference().Topol;
							ModelFace mface_tmp = mt as ModelFace;
							localLstMF.Add(mface_tmp);
						}
					}
					List<OnSurfacePoint> lst_tmp = IntersectLineWithFaces(lineCurve, localLstMF, document, boundBox);
					if (lst_tmp != null)
					{
						lst_pointOnSurface.AddRange(lst_tmp.ToArray());
					}
				}
			}
			return lst_pointOnSurface;
		}
		/// <summary>
		/// Builds an OnSurfacePoint for each intersection of the line with each planar face's
		/// surface. When boundBox is given, only hits inside the box are kept.
		/// </summary>
		public static List<OnSurfacePoint> IntersectLineWithFaces(LineCurve lineCurve, List<ModelFace> lstModelFaces, Document document, BaseBox boundBox = null)
		{
			List<OnSurfacePoint> lst_pointOnSurface = new List<OnSurfacePoint>();
			for (int i = 0; i < lstModelFaces.Count; i++)
			{
				ModelFace modelFace = lstModelFaces[i];
				if (modelFace != null)
				{
					TopolReference topolReference = modelFace.ExistentReference;
					if (topolReference == null)
						topolReference = modelFace.CreateReference();

					if (topolReference != null && topolReference.Topol is ModelFace)
					{
						modelFace = (ModelFace)topolReference.Topol;
					}


					// Only faces with a plane are intersected, and null entries in the list are
					// skipped.
					if (modelFace.Geometry != null && modelFace.Geometry.Plane != null)
					{
						modelFace.IntersectCurve(lineCurve, 0, double.MaxValue);
						IntersectCurveSurfaceData intersectCurveSurfaceData = null;
						if (boundBox != null)
						{
							// The line parameter runs from 0 upward. When a bounding box is
							// supplied, it is passed to the surface intersection with the flag set
							// to true.
							intersectCurveSurfaceData = modelFace.Geometry.Surface.IntersectCurve(lineCurve, new Interval(0, double.MaxValue), true, boundBox);
						}
						else
						{
							intersectCurveSurfaceData = modelFace.Geometry.Surface.IntersectCurve(lineCurve, new Interval(0, double.MaxValue), false, null);
						}
						if (intersectCurveSurfaceData != null)
						{
							if (intersectCurveSurfaceData.Length != 0)
							{

								for (uint j = 0; j < intersectCurveSurfaceData.Length; j++)
								{
									bool isPointInRange = true;
									// The box test is inclusive on each axis. For example, with X
									// in 0..10, a hit at X = 10 is kept and one at 10.01 is
									// dropped.
									if (boundBox != null)
									{
										isPointInRange = intersectCurveSurfaceData[j].Coord.X >= boundBox.Minimum.X && intersectCurveSurfaceData[j].Coord.X <= boundBox.Maximum.X &&
													intersectCurveSurfaceData[j].Coord.Y >= boundBox.Minimum.Y && intersectCurveSurfaceData[j].Coord.Y <= boundBox.Maximum.Y &&
													intersectCurveSurfaceData[j].Coord.Z >= boundBox.Minimum.Z && intersectCurveSurfaceData[j].Coord.Z <= boundBox.Maximum.Z;
									}
									if (isPointInRange)
									{
										// Unlike PickSurfacePoint, these points are neither marked
										// auxiliary nor regenerated here.
										OnSurfacePoint osp = new OnSurfacePoint(document); // создание опорной точки
										osp.U = new Parameter(intersectCurveSurfaceData[j].UV.U);
										osp.V = new Parameter(intersectCurveSurfaceData[j].UV.V);
										osp.Surface = modelFace.Geometry.Surface;

										lst_pointOnSurface.Add(osp);
									}
								}
							}
						}
					}
				}
			}
			return lst_pointOnSurface;
		}

		/// <summary>
		/// Возвращает группы точек по которым расчитывается модель
		/// </summary>
		/// <returns> [groupId, [order_number,node]]</returns>
		public static Dictionary<int, Dictionary<int, Node3D>> IndexNodesByName(List<Node3D> lstPoints)
		{
			Dictionary<int, Dictionary<int, Node3D>> result = new Dictionary<int, Dictionary<int, Node3D>>();
			// All returns true for an empty list, so an empty input returns an empty dictionary
			// from this branch.
			if (lstPoints.All(t => t is ReferenceNode3D))
			{
				Action<ReferenceNode3D> indexReferenceNode = val =>
				{
					if (val.OriginalName.Contains('(') && val.OriginalName.Contains(')'))
					{
						bool isOpened = false;
						string inner = string.Empty;
						// Collects every character after the first '(' except ')'. For example,
						// "A(1)B" gives "1B".
						for (int i = 0; i < val.OriginalName.Length; i++)
						{
							if (!isOpened)
							{
								if (val.OriginalName[i] == '(')
									isOpened = true;
							}
							else
							{
								if (val.OriginalName[i] != ')')
									inner = inner + val.OriginalName[i].ToString();
							}
						}
						if (isOpened && !string.IsNullOrEmpty(inner))
						{
							// The inner text must split into exactly three parts. Only the first
							// two are read.
							string[] parts = Regex.Split(inner, ResourceStrings.adm());
							if (parts.Length == 3)
							{
								int key = -1;
								// When the first part starts with the ResourceStrings.amu() text,
								// exactly one leading character is removed.
								if (parts[0].StartsWith(ResourceStrings.amu()))
								{
									parts[0] = parts[0].Remove(0, 1);
								}
								// A failed int.TryParse sets key to 0, not −1, so non-numeric text
								// is filed under group 0. The >= 0 check only drops negative
								// numbers.
								int.TryParse(parts[0], out key);
								if (key >= 0)
								{
									if (!result.ContainsKey(key))
									{
										result.Add(key, new Dictionary<int, Node3D>());
									}
									int order = -1;
									// A '+' in the second part files the node at the fixed order
									// 10000000 and skips order parsing.
									if (parts[1].Contains('+'))
									{
										// Dictionary.Add throws ArgumentException on a duplicate
										// key. Two nodes in one group with the same order, or two
										// '+' nodes in one group, raise it.
										result[key].Add(10000000, val);
										return;
									}
									int.TryParse(parts[1], out order);
									if (order >= 0)
									{
										result[key].Add(order, val);
									}
								}
							}
						}
					}
				};
				// Every element is a ReferenceNode3D here, because of the All check above.
				List<ReferenceNode3D> lstRootPoints = new List<ReferenceNode3D>();
				lstPoints.ForEach(p => lstRootPoints.Add(p as ReferenceNode3D));
				lstRootPoints.ForEach(indexReferenceNode);
				return result;
			}
			// Applies the same parsing rules as above, but to Name, for lists that are not
			// entirely reference nodes.
			Action<Node3D> indexNode = t =>
			{
				if (t.Name.Contains('(') && t.Name.Contains(')'))
				{
					bool isOpened = false;
					string inner = string.Empty;
					for (int i = 0; i < t.Name.Length; i++)
					{
						if (!isOpened)
						{
							if (t.Name[i] == '(')
								isOpened = true;
						}
						else
						{
							if (t.Name[i] != ')')
								inner = inner + t.Name[i].ToString();
						}
					}
					if (isOpened && !string.IsNullOrEmpty(inner))
					{
						string[] parts = Regex.Split(inner, ResourceStrings.adm());
						if (parts.Length == 3)
						{
							int key = -1;
							if (parts[0].StartsWith(ResourceStrings.amu()))
							{
								parts[0] = parts[0].Remove(0, 1);
							}
							int.TryParse(parts[0], out key);
							if (key >= 0)
							{
								if (!result.ContainsKey(key))
								{
									result.Add(key, new Dictionary<int, Node3D>());
								}
								int order = -1;
								if (parts[1].Contains('+'))
								{
									result[key].Add(10000000, t);
									return;
								}
								int.TryParse(parts[1], out order);
								if (order >= 0)
								{
									result[key].Add(order, t);
								}
							}
						}
					}
				}
			};
			lstPoints.ForEach(indexNode);
			return result;
		}

		/// <summary>
		/// Orders ints ascending, the same as int.CompareTo.
		/// </summary>
		public class IntComparer : IComparer<int>
		{
			public int Compare(int x, int y)
			{
				return x.CompareTo(y);
			}
		}
	}
}
