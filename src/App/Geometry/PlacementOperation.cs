using System;
using System.Collections.Generic;
using System.Linq;
using App.Parameters;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using SelectionSet = FragmentSelection.SelectionSet;

namespace App.Geometry
{
    /// <summary>
    /// The binding of a placed fragment to the model: the fragment, its coordinate system and anchor,
    /// the faces it lies between, the operation it is based on and the selected objects. It is an
    /// object of the document; applying it marks the fragment with this operation's id.
    /// </summary>
    public class PlacementOperation : Operation, IDisposable
    {
        public static readonly string AttributeName = nameof(AttributeName);

        public PlacementOperation(Document document) : base(document)
        {
        }

        public ParameterSet Parameters { get; set; }

        public ICollection<FragmentVariableValue> Variables { get; set; }

        public BasePoint3D AnchorPoint { get; set; }

        public LCS Lcs { get; set; }

        public ModelFace StartFace { get; set; }

        public ModelFace EndFace { get; set; }

        public Operation BaseOperation { get; set; }

        public List<ModelFace> AdditionalFaces { get; set; }

        public Fragment3D FragmentOperation { get; set; }

        public ParameterSet.ProfileKind Profile { get; set; }

        public SelectionSet Selection { get; set; }

        public double Thickness { get; set; }

        public bool IsReversed { get; set; }

        public bool IsFixed { get; set; }

        public bool IsFlipped { get; set; }

        public bool IsDetached { get; set; }

        public bool IsApplied { get; private set; }

        /// <summary>
        /// True when there is a fragment to bind and a selection to bind it to.
        /// </summary>
        public bool Build()
        {
            return FragmentOperation != null && Selection != null && !IsDetached;
        }

        /// <summary>
        /// The objects of the binding: the fragment, the base operation and the selected objects.
        /// </summary>
        public ModelObject[] GetObjects()
        {
            var objects = new List<ModelObject>();
            if (FragmentOperation != null)
                objects.Add(FragmentOperation);
            if (BaseOperation != null)
                objects.Add(BaseOperation);
            if (Selection != null)
                objects.AddRange(Selection.GetObjects());
            return objects.Distinct().ToArray();
        }

        public void Apply(Document document)
        {
            FragmentOperation?.GetAttributes().SetRealAttribute(AttributeName, (double)(uint)ObjectId);
            IsApplied = true;
            document.ApplyChanges();
        }

        public void Dispose()
        {
            IsApplied = false;
            FragmentOperation = null;
            Selection = null;
            AdditionalFaces = null;
        }
    }
}
