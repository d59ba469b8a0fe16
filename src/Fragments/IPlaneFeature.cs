/*
 * Describes a plane-type feature in a document, defined by a point and two angles, by two points
 * and an angle, or by three points, together with an offset, distance, limit, normal, surfaces and
 * a source object. It also carries its owning fragment, surface role and edge kind, and can
 * rebuild, clear, reset or create its model object, sampler and feature element. A second group of
 * getters and setters over the LCS, points, direction, parameters, angles, spline settings and
 * selection sits beside the first, and several pairs name the same kind of data twice, such as Lcs
 * and GetLcs, or Document and GetDocument.
 */
using System.Runtime.CompilerServices;
using App.Fragments;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Ranges;
using c;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Fragments
{
	public interface IPlaneFeature : IOperationBody, IModelObjectList
	{
		[SpecialName]
		FragmentBase Fragment();
		[SpecialName]
		SurfaceRole Role();
		[SpecialName]
		EdgeKind Edge();
		[SpecialName]
		bool IsReversed();
		[SpecialName]
		void SetReversed(bool value);
		[SpecialName]
		BasePoint3D FirstPoint();
		[SpecialName]
		BasePoint3D SecondPoint();
		[SpecialName]
		BasePoint3D ThirdPoint();
		[SpecialName]
		Document Document();
		[SpecialName]
		Parameter Offset();
		[SpecialName]
		double OffsetValue();
		[SpecialName]
		Parameter FirstAngle();
		[SpecialName]
		Parameter SecondAngle();
		[SpecialName]
		BasePoint3D PlanePoint();
		[SpecialName]
		BaseDirection Normal();
		[SpecialName]
		TFlex.Model.Model3D.Geometry.Plane Plane();
		[SpecialName]
		Parameter Distance();
		[SpecialName]
		LCS Lcs();
		[SpecialName]
		string Name();
		void SetFragment(FragmentBase fragment);
		void SetRole(SurfaceRole role);
		void SetOffset(Parameter parameter);
		void SetEdge(EdgeKind edge);
		/// <summary>
		/// The three Define methods set the points and angle parameters together, whereas
		/// SetFirstPoint, SetSecondPoint, SetThirdPoint and the angle setters change one input at a
		/// time.
		/// </summary>
		void DefineByPointAndAngles(ModelPoint3D point, Parameter firstAngle, Parameter secondAngle);
		void DefineByTwoPointsAndAngle(ModelPoint3D firstPoint, ModelPoint3D secondPoint, Parameter angle);
		void DefineByThreePoints(ModelPoint3D firstPoint, ModelPoint3D secondPoint, ModelPoint3D thirdPoint);
		void SetFirstPoint(ModelPoint3D point);
		void SetSecondPoint(ModelPoint3D point);
		void SetThirdPoint(ModelPoint3D point);
		void SetFirstAngle(Parameter parameter);
		void SetSource(ModelObject source);
		void SetSecondAngle(Parameter parameter);
		void SetNormal(BaseDirection direction);
		void SetPointsLcs(PointsLCS lcs);
		void SetDistance(Parameter parameter);
		void SetLimit(Parameter parameter);
		void Rebuild();
		void Clear();
		ModelObject CreateObject();
		/// <summary>
		/// Unlike the IOperationBody declaration with the same signature, force has no default
		/// here, so a call made through this interface must pass the flag.
		/// </summary>
		void UpdateFeature(bool force);
		object GetSourceObject();
		Parameter GetActiveParameter();
		ModelPoint3D CreateFirstModelPoint();
		ModelPoint3D CreateSecondModelPoint();
		ModelPoint3D CreateThirdModelPoint();
		Parameter GetLimitParameter();
		ModelDirection CreateModelDirection();
		void SetSurface(ModelSurface surface);
		void SetSecondSurface(ModelSurface surface);
		void SetPlanePoint(BasePoint3D point);
		CircleSampler CreateSampler(BasePoint3D point = null);
		IFeatureElement CreateFeatureElement();
		void Reset();
		// The members below are the ones its callers name (ObjectTransformPresenter).
		LCS GetLcs();
		Document GetDocument();
		ModelObject GetModelObject();
		void SetModelObject(ModelObject modelObject);
		EdgeKind GetDimensionType();
		void SetDimensionType(EdgeKind kind);
		SurfaceRole GetAxisOrientation();
		void SetAxisOrientation(SurfaceRole role);
		Parameter GetPrimaryParameter();
		Parameter GetSecondaryParameter();
		Parameter GetTertiaryParameter();
		Parameter GetSizeParameter();
		Parameter GetParameterValue();
		void ApplyParameter(Parameter parameter);
		void SetAngle(Parameter parameter);
		Parameter GetAngleSide();
		TFlex.Model.Model3D.Geometry.Plane GetAnglePlane();
		double GetAngleRadius();
		/// <summary>
		/// The spline flag and the spline size are both passed as parameters rather than as plain
		/// values.
		/// </summary>
		void SetSplineFlag(Parameter parameter);
		void SetSplineSize(Parameter parameter);
		ModelPoint3D GetStartPoint();
		void SetStartPoint(ModelPoint3D point);
		ModelPoint3D GetEndPoint();
		void SetEndPoint(ModelPoint3D point);
		ModelPoint3D GetCenterPoint();
		void SetCenterPoint(ModelPoint3D point);
		ModelDirection GetDirection();
		void SetDirection(BaseDirection direction);
		void SetPoint3D(BasePoint3D point);
		FragmentBase GetSelectedItem();
		void SetSelectedItem(FragmentBase item);
		void ClearSelection();
		object GetSessionObject();
		bool IsTransformActive();
		void SetEnabled(bool enabled);
		void AttachSurface(ModelSurface surface);
		void Restart();
	}
}
