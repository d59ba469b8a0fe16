using System.Linq;
using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;

namespace H
{
    /// <summary>
    /// The rod-connection windows' conversions: a picked object as the list a selection list takes (itself, or the
    /// object that owns it at the top), and a numeric input's value to and from a parameter (024's binding of an input
    /// to a parameter and its reading back).
    /// </summary>
    public static class ModelObjectConverter
    {
        /// <summary>The object as a list of one (none for no object).</summary>
        public static ModelObject[] A(ModelObject modelObject) => modelObject == null ? new ModelObject[0] : new[] { modelObject };

        public static ModelObject[] Convert(ModelObject modelObject) => A(modelObject);

        public static ModelObject[] ToArray(ModelObject modelObject) => A(modelObject);

        /// <summary>
        /// The object that owns the picked one at the top: a picked face's or edge's owner, an operation's top operation
        /// (the object itself when nothing owns it).
        /// </summary>
        public static ModelObject[] GetMainOwner(ModelObject modelObject)
        {
            ModelObject owner = modelObject;
            if (owner is TFlex.Model.Model3D.TopolReference reference && reference.Topol?.Owner != null)
                owner = reference.Topol.Owner;
            while (owner is TFlex.Model.Model3D.Operation operation && operation.TopOperation != null && operation.TopOperation != owner)
                owner = operation.TopOperation;
            return A(owner);
        }

        /// <summary>Shows the parameter in the input (its variable when it has one, else its value).</summary>
        public static void A(NumericInputControl input, Parameter parameter) => input.BindParameter(parameter);

        /// <summary>The parameter the input holds: its variable when one was entered, else its value.</summary>
        public static Parameter A(NumericInputControl input)
        {
            var parameter = new Parameter(input.Value);
            parameter.ReadFromControl(input);
            return parameter;
        }
    }
}
