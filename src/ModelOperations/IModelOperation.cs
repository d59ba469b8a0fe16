/*
 * Declares the contract for operations that take a TFlex model document and an ObjectIndex, plus
 * either a JointQuery or four or five model objects, and return an OperationResult; the aliases
 * map these names onto the Sessions and J types.
 */
using ObjectIndex = Sessions.BuildSpec;
using JointQuery = J.PickResult;
using OperationResult = Sessions.BuildResult;

namespace ModelOperations
{
    public interface IModelOperation
    {
        OperationResult ApplyToJoint(TFlex.Model.Document doc, ObjectIndex dimCollection,
            JointQuery boltObj, TFlex.Model.ModelObject boltDiamater);

        OperationResult ApplyToFourObjects(TFlex.Model.Document doc, ObjectIndex dimCollection,
            TFlex.Model.ModelObject m1, TFlex.Model.ModelObject y1,
           TFlex.Model.ModelObject boltDiamater, TFlex.Model.ModelObject washer);          
        /// <summary>
        /// Differs from ApplyToFourObjects only by the extra z1 object between y1 and boltDiamater.
        /// </summary>
        OperationResult ApplyToFiveObjects(TFlex.Model.Document doc, ObjectIndex dimCollection,
            TFlex.Model.ModelObject m1, TFlex.Model.ModelObject y1,
            TFlex.Model.ModelObject z1, TFlex.Model.ModelObject boltDiamater,               
            TFlex.Model.ModelObject washer);       
    }
}
