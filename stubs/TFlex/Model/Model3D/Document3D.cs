// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model3D
{
    /// <summary>Access to the 3D objects of a document.</summary>
    public static class Document3D
    {
        public static ICollection<Model3DObjectGroup> GetModel3DObjectGroups(Document document) => document.GetObjects().OfType<Model3DObjectGroup>().ToList();

        public static ICollection<LCS> GetLCSs(Document document) => document.GetObjects().OfType<LCS>().ToList();

        public static ICollection<Node3D> GetNodes3D(Document document) => document.GetObjects().OfType<Node3D>().ToList();

        /// <summary>The context of editing a fragment in place; null when the document is not edited so.</summary>
        public static AssemblyContextData3D GetAssemblyContextData3D(Document document) => null;
        public static ICollection<Path3D> GetPaths3D(Document document) => document.GetObjects().OfType<Path3D>().ToList();
    
        public static ICollection<Profile> GetProfiles(Document document) => document.GetObjects().OfType<Profile>().ToList();

        public static ICollection<Workplane> GetWorkplanes(Document document) => document.GetObjects().OfType<Workplane>().ToList();

        public static ICollection<Operation> GetOperations(Document document) => document.GetObjects().OfType<Operation>().ToList();

        public static ICollection<Fragment3D> GetFragments3D(Document document) => document.GetObjects().OfType<Fragment3D>().ToList();

        public static ICollection<Separation> GetSeparations(Document document) => document.GetObjects().OfType<Separation>().ToList();

        public static ICollection<Weld3D> Get3DWelds(Document document) => document.GetObjects().OfType<Weld3D>().ToList();
    }
}
