/*
 * Declares only contracts for building T-FLEX 3D fragments in a document, with no behavior of
 * their own. A builder makes or adds Fragment3D objects from a node pair or from a coordinate
 * system, and reports its position and an ItemKind. A session turns a parameter set into an
 * IModelItem, and the parameters refer back to their builder and item. Model items form a tree
 * through Children, Components and Parent.
 */
namespace Fragments {
    using System;
    using a;
    using Geometry;
    using c;
    using TFlex.Drawing;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    
    public interface IFragmentBuilder {
        
        Fragment3D CreateFragment(Document document, Node3D startNode, Node3D endNode, bool reverse = false);
        
        Fragment3D CreateFragment(Document document, Node3D startNode, Node3D endNode, ModelDirection direction, bool reverse = false);
        
        Fragment3D CreateFragment(Document document, LCS coordinateSystem, string name = "");
        
        Fragment3D CreateFragment(Document document);
        
        /// <summary>
        /// Because name has no default here, a call with a document, a coordinate system and a name
        /// binds to the overload above, since C# prefers the candidate that needs no default filled
        /// in; this overload is reached only when a variant is passed explicitly.
        /// </summary>
        Fragment3D CreateFragment(Document document, LCS coordinateSystem, string name, string variant = "");
        
        Fragment3D BuildFragment(Document document, LCS coordinateSystem, string name = "");
        
        Fragment3D CreateEndFragment(Document document, LCS coordinateSystem, string name = "LKS_ENDE");
        
        void AddFragment(Fragment3D fragment, Document document);
        
        Point GetPosition();
        
        string GetKindName(ItemKind kind);
        
        ItemKind GetKind();
    }
    
    /// <summary>
    /// Values run contiguously from 0 to 12, and the builder's GetKindName returns a string for
    /// each one.
    /// </summary>
    public enum ItemKind {
        Code0 = 0,
        Code1 = 1,
        Code2 = 2,
        Code3 = 3,
        Code4 = 4,
        Code5 = 5,
        Code6 = 6,
        Code7 = 7,
        Code8 = 8,
        Code9 = 9,
        Code10 = 10,
        Code11 = 11,
        Code12 = 12,
    }
    
    /// <summary>
    /// Being IDisposable, a session can be released by its caller, for example with a using block.
    /// </summary>
    public interface IFragmentSession : IDisposable {
        
        IModelItem CreateItem(IFragmentParameters parameters);
    }
    
    /// <summary>
    /// ICloneable.Clone returns object, so callers must cast the copy back to IFragmentParameters.
    /// Length, Height, Depth and Radius each pair with a tolerance, while Angle has none.
    /// </summary>
    public interface IFragmentParameters : ICloneable {
        
        SectionRecord Units { get; }
        
        string Name { get; }
        
        string Label { get; }
        
        string Description { get; }
        
        IFragmentBuilder Builder { get; }
        
        IModelItem Item { get; }
        
        void SetKind(ItemKind kind);
        
        void SetName(string name);
        
        double Length { get; }
        
        double LengthTolerance { get; }
        
        double Height { get; }
        
        double HeightTolerance { get; }
        
        double Depth { get; }

        double DepthTolerance { get; }

        double Radius { get; }
        
        double RadiusTolerance { get; }
        
        double Angle { get; }
        
        void SetUnits(SectionRecord units);
        
        void SetLabel(string label);
        
        void SetDescription(string description);
        
        void SetItem(IModelItem item);
    }
    
    public interface IModelItem {
        
        Guid Id { get; }
        
        Placement3D Placement { get; }

        double Weight { get; }
        
        double Volume { get; }
        
        uint Count { get; }
        
        IModelItem[] Children { get; }
        
        IModelItem[] Components { get; }
        
        C.Face[] Faces { get; }
        
        C.Edge[] Edges { get; }

        string Tag { get; }

        Contour[] GetContours(ModelContext context);

        Point3D[] GetPoints(ModelContext context);
        
        void Rebuild(ModelContext context);

        Bounds3D Bounds();
        
        Rectangle GetBounds2D(double scale, ModelContext context);

        /// <summary>
        /// Parent is a method while Children and Components are properties, and together they let
        /// code walk the item tree both upward and downward.
        /// </summary>
        IModelItem Parent();
    }
}
