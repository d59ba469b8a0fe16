/*
 * Declares one contract for building a BuildResult in a document from a BuildSpec, given either
 * pick options with one target or four or five model objects.
 */
using f;
using Sessions;
using Attachments;
using TFlex.Model;
using BuildOptions = J.PickResult;

namespace App.Fragments.Bolted
{
    public interface IModelBuilder
    {
        BuildResult Create(Document document, BuildSpec spec, BuildOptions options, ModelObject target);
        BuildResult Create(Document document, BuildSpec spec, ModelObject first, ModelObject second, ModelObject third, ModelObject fourth);
        BuildResult Create(Document document, BuildSpec spec, ModelObject first, ModelObject second, ModelObject third, ModelObject fourth, ModelObject fifth);
    }
}
