/*
 * Declares fragment creation from a document and a parameter set onto three kinds of target, each
 * overload returning a FragmentHandle.
 */
namespace App.Parameters
{
    using TFlex.Model;
    using TFlex.Model.Model3D;

    public interface IParameterFactory
    {
        FragmentHandle Create(Document document, ParameterSet parameters, LCS target);

        FragmentHandle Create(Document document, ParameterSet parameters, Node3D target);

        FragmentHandle Create(Document document, ParameterSet parameters, TopolReference target);
    }
}
