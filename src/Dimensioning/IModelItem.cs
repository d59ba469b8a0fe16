/*
 * Declares the contract for an item tied to a T-FLEX 3D model: its document, an owning
 * LayoutSettings, a FragmentSettings reference, and a geometric frame of origin, normal, start and
 * end points, faces, workplanes and operations. Most getters have a matching setter, so an
 * implementation stores this state and callers read it back. Some getters, such as GetPivot,
 * GetTarget, GetOppositeFace and GetInner, have no setter declared here. Boolean flags and
 * Refresh, Reset and Build round out the members.
 */
using App.Model.Processing;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Dimensioning;
using System.Collections.Generic;
using TFlex.Model;
using App.Ranges;

namespace Dimensioning
{
    /// <summary>
    /// Extends IModelObjectList, so an implementation must also provide every member of that
    /// interface.
    /// </summary>
    public interface IModelItem : IModelObjectList
    {
        TFlex.Model.Document GetDocument();
        LayoutSettings GetOwner();
        FragmentSettings GetSourceRef();
        ModelPoint3D GetOrigin();
        ModelDirection GetNormal();
        ModelPoint3D GetStartPoint();
        ModelPoint3D GetEndPoint();
        ModelFace GetStartFace();
        ModelFace GetEndFace();
        Workplane GetStartWorkplane();
        Workplane GetEndWorkplane();
        TFlex.Model.Model3D.Operation GetStartOperation();
        TFlex.Model.Model3D.Operation GetEndOperation();
        List<TFlex.Model.Model3D.Operation> GetStartOperations();
        string GetName();
        bool IsEnabled();
        void SetLocked(bool value);
        bool IsVisible();
        bool IsLocked();
        void SetHidden(bool value);
        ModelObject GetModelObject();
        /// <summary>
        /// Returns another IModelItem, which lets one item refer to a nested item of the same
        /// contract.
        /// </summary>
        IModelItem GetInner();
        LayoutSettings GetOwnerItem();
        FragmentSettings GetParentRef();
        ModelPoint3D GetPivot();
        ModelDirection GetDirection();
        ModelPoint3D GetTarget();
        ModelPoint3D GetReference();
        ModelFace GetFace();
        ModelFace GetOppositeFace();
        Workplane GetWorkplane();
        Workplane GetOppositeWorkplane();
        Operation GetOperation();
        Operation GetOppositeOperation();
        List<Operation> GetOperations();
        bool IsComplete();
        Operation GetParentOperation();
        List<Operation> GetChildOperations();
        void SetOwner(LayoutSettings owner);
        void SetSourceRef(FragmentSettings modelCreationType);
        void SetValue(double value);
        void SetSuppressed(bool value);
        void SetScale(double value);
        void SetOrigin(ModelPoint3D lastPoint);
        /// <summary>
        /// Takes an LCS, but the interface declares no getter for it.
        /// </summary>
        void SetCoordinateSystem(LCS lcs);
        void SetNormal(ModelDirection direction);
        void SetStartPoint(ModelPoint3D point);
        void SetEndPoint(ModelPoint3D point);
        void SetStartFace(ModelFace endFace);
        void SetEndFace(ModelFace face);
        void SetStartWorkplane(Workplane additionalWorkplane);
        void SetEndWorkplane(Workplane workplane);
        void SetStartOperation(Operation lastOperation);
        void SetEndOperation(Operation operation);
        void SetStartOperations(List<Operation> additionalOperations);
        void SetParentOperation(Operation operation);
        void SetEndOperations(List<Operation> operations);
        void SetDocument(TFlex.Model.Document document);
        Model3DObjectGroup GetObjectGroup();
        void SetReadOnly(bool scaleFragmentByDensity);
        void SetDirty(bool move);
        void Refresh();
        void SetExpanded(bool thicknessInnerControlVisible);        
        void Reset();
        void SetMarked(bool parameterByDensityVisible);
        bool IsValid();
        void Attach(ObjectId objectId, AttributeKey objectEvent);
        /// <summary>
        /// Receives in one call values that also have individual setters above: two fragment and
        /// operation-list pairs, a last operation, additional operations, two faces and a
        /// coordinate system.
        /// </summary>
        void Build(Fragment3D fragment3d, List<Operation> fragment3dOperationList, Fragment3D root, List<Operation> rootOperations, Operation lastOperation, List<Operation> additionalOperations, ModelFace endFace, ModelFace face, LCS lcs);
    }
}
