/*
 * Delegate type for a test that takes a document and a 3D operation and returns a bool.
 */
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Dimensioning
{
    public delegate bool OperationFilter(Document document, Operation operation);
}
