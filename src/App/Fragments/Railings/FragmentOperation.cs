using System;
using App.Extrusion;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Fragments.Railings
{
    /// <summary>
    /// 006's sweep of a railing profile along a path (the path builder's rail along a bundle of segments; 056's
    /// App.Fragments.FragmentOperation is another class): 049's bend (made by its registered provider in the document
    /// with the profile's bend data, as 037's beam on a path makes it) under the names the path builder calls: GetOperation() the
    /// host operation, SetPath its path, SetRotation the profile's turn about the path, SetData its profile, SetCutJoints
    /// whether its joints are cut, Refresh() brings it up to date with what it was given, Generate(join) lays one fragment a segment
    /// joined so, Regenerate() rebuilds it with them (cutting their joints when asked), GetFragments() its fragments. Dispose lets go of it.
    /// </summary>
    public class FragmentOperation : IDisposable
    {
        private BendOperation bend;

        /// <summary>The bend in the document, with the profile's data (the context is the container the railing runs in).</summary>
        public FragmentOperation(Document document, BendData data, c.ApplicationContext context)
        {
            bend = (BendOperation)G.FragmentHelper.FragmentProvider.CreateOperationObject(document, data);
        }

        public ModelObject GetOperation() => bend?.GetOperation();

        public void SetPath(Path3D path) => bend.SetPath(path);

        public void SetRotation(Parameter rotation) => bend.SetParameter(rotation);

        public void SetData(BendData data) => bend.SetDataCopy(data);

        public void SetCutJoints(bool cutJoints) => bend.SetReversed(cutJoints);

        public void Refresh() => bend.Refresh();

        public void Generate(JoinMode join) => bend.Generate(join);

        public void Regenerate() => bend.Regenerate2();

        public ModelObject[] GetFragments() => bend?.GetFragments() ?? new ModelObject[0];

        public void Dispose() => bend = null;
    }
}
