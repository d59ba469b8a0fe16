using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>
    /// The plug-in's hole pattern as its provider hands it out (implemented by 049's
    /// HolePatternOperation, and its provider, which restores its records and references from its attributes).
    /// </summary>
    public interface AssemblyObject
    {
        TFlex.Model.ModelObject GetOperationObject();

        TFlex.Model.Document GetDocument();

        void SetHoleSpec(AssemblyObjectBuilder spec);

        bool EnsureFragmentRecords();

        void AddFragmentRecord(TFlex.Model.ObjectId id, AttributeKind kind);

        void InitializeFromOperation(Fragment3D patternFragment, List<Operation> patternOperations, Fragment3D cutFragment, List<Operation> cutFragments, Operation booleanOperation, List<Operation> booleanOperations, ModelFace firstFace, ModelFace secondFace, LCS lcs);

        void ApplyHoleSettings(IHolePatternData settings);

        void UpdatePattern(bool reverse);
    }
}
