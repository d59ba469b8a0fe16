using System;
using App.Extrusion;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Fragments.Railings
{
    /// <summary>
    /// 006's sweep of a railing profile along a path (the path builder's rail along a bundle of segments; 056's
    /// App.Fragments.FragmentOperation is another class): 049's bend (made by its registered provider in the document
    /// with the profile's bend data, as 037's beam on a path makes it) under the names the path builder calls: f() the
    /// host operation, A(path) its path, A(parameter) the profile's turn about the path, A(data) its profile, A(bool)
    /// whether its joints are cut, a() brings it up to date with what it was given, A(join) lays one fragment a segment
    /// joined so, B() rebuilds it with them (cutting their joints when asked), I() its fragments. Dispose lets go of it.
    /// </summary>
    public class FragmentOperation : IDisposable
    {
        private BendOperation bend;

        /// <summary>The bend in the document, with the profile's data (the context is the container the railing runs in).</summary>
        public FragmentOperation(Document document, BendData data, c.ApplicationContext context)
        {
            bend = (BendOperation)G.FragmentHelper.FragmentProvider.CreateOperationObject(document, data);
        }

        public ModelObject f() => bend?.GetOperation();

        public void A(Path3D path) => bend.SetPath(path);

        public void A(Parameter rotation) => bend.SetParameter(rotation);

        public void A(BendData data) => bend.SetDataCopy(data);

        public void A(bool cutJoints) => bend.SetReversed(cutJoints);

        public void a() => bend.Refresh();

        public void A(JoinMode join) => bend.Generate(join);

        public void B() => bend.Regenerate2();

        public ModelObject[] I() => bend?.GetFragments() ?? new ModelObject[0];

        public void Dispose() => bend = null;
    }
}
