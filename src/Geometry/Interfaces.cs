/*
 * Declares the contracts and enums for 2D curve geometry, chain solving and diagnostics, with no
 * implementation. A ChainSolverBase collects entities, connections and segments, and its Build
 * returns a BuildResult, which enumerates RouteStep values. Each RouteStep enumerates model items
 * and can nest further steps through Groups. LinkChain values from a step's Start, End or
 * Descriptors match the input of IEntityFactory.Create. Curve2D points back to a CurveGeometry
 * through Owner, and both can build TFlex constructions and outlines for a document and page.
 */
using System;

namespace Geometry
{
    /// <summary>
    /// page is optional in both Build methods and defaults to null.
    /// </summary>
    public interface CurveGeometry
    {
        /// <summary>
        /// SpecialName only sets a metadata flag. Kind stays an ordinary method and is called with
        /// parentheses.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        Core.CurveKind Kind();

        Point2D PointAt(double parameter);

        TFlex.Model.Model2D.Construction BuildConstruction(TFlex.Model.Document document, TFlex.Model.Page page = null);

        /// <summary>
        /// Takes an explicit interval, unlike Curve2D.BuildOutline, which has no interval argument
        /// and exposes its own Domain of the same BaseInterval type.
        /// </summary>
        TFlex.Model.Model2D.Outline BuildOutline(TFlex.Model.Model3D.Geometry.BaseInterval interval, TFlex.Model.Document document, TFlex.Model.Page page = null);

        double DistanceTo(Point2D point);

        double Measure(TFlex.Model.Model3D.Geometry.BaseInterval interval);

        void SetRange(double start, double end);

        bool Contains(Point2D point);

        Point2D Project(Point2D point);

        /// <summary>
        /// Returns the interface type, so a caller that needs the concrete class must cast the
        /// copy.
        /// </summary>
        CurveGeometry Copy();
    }

    /// <summary>
    /// The input methods all return void, so the solver's only result comes from Build. Entities
    /// exposes the collected model items separately.
    /// </summary>
    public interface ChainSolverBase
    {
        void Add(object item);

        void AddEntity(Geometry2.IModelItem entity);

        void Connect(Vector start, Vector end);

        void AddSegment(double length, Vector direction, AngleRange range);

        /// <summary>
        /// context is optional and defaults to null.
        /// </summary>
        BuildResult Build(MessageContext context = null);

        System.Collections.Generic.IEnumerable<Geometry2.IModelItem> Entities();

        void Reset();
    }

    /// <summary>
    /// Its input is the LinkChain type that RouteStep returns from Start, End and Descriptors.
    /// </summary>
    public interface IEntityFactory
    {
        Geometry2.SegmentGroups Create(Geometry2.LinkChain chain);
    }

    /// <summary>
    /// Every member here is a SpecialName method, so each is called with parentheses, as with
    /// CurveGeometry.Kind.
    /// </summary>
    public interface DiagnosticBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        Guid Id();

        [System.Runtime.CompilerServices.SpecialName]
        DiagnosticKind Kind();

        [System.Runtime.CompilerServices.SpecialName]
        string Name();

        [System.Runtime.CompilerServices.SpecialName]
        string Description();

        [System.Runtime.CompilerServices.SpecialName]
        Exception Error();

        [System.Runtime.CompilerServices.SpecialName]
        object Tag();
    }

    /// <summary>
    /// A BuildResult is itself enumerable over RouteStep and also exposes RouteStep values through
    /// Members().
    /// </summary>
    public interface BuildResult : System.Collections.Generic.IEnumerable<RouteStep>, System.Collections.IEnumerable
    {
        /// <summary>
        /// BuildResult has no setter for its Id, while RouteStep has SetId.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        Guid Id();

        [System.Runtime.CompilerServices.SpecialName]
        System.Collections.Generic.IEnumerable<Geometry2.IModelItem> Items();

        [System.Runtime.CompilerServices.SpecialName]
        System.Collections.Generic.IEnumerable<RouteStep> Members();
    }

    /// <summary>
    /// Enumerating a step yields model items. Groups returns further RouteStep values, so steps can
    /// nest into a tree. Members here returns model items and lacks SpecialName, unlike
    /// BuildResult.Members, which returns RouteStep.
    /// </summary>
    public interface RouteStep : System.Collections.Generic.IEnumerable<Geometry2.IModelItem>, System.Collections.IEnumerable
    {
        [System.Runtime.CompilerServices.SpecialName]
        Guid Id();

        [System.Runtime.CompilerServices.SpecialName]
        System.Collections.Generic.IEnumerable<Geometry2.IModelItem> Entities();

        [System.Runtime.CompilerServices.SpecialName]
        System.Collections.Generic.IEnumerable<Geometry2.IModelItem> Children();

        [System.Runtime.CompilerServices.SpecialName]
        Geometry2.LinkChain Start();

        [System.Runtime.CompilerServices.SpecialName]
        Geometry2.LinkChain End();

        [System.Runtime.CompilerServices.SpecialName]
        System.Collections.Generic.IEnumerable<object> Values();

        [System.Runtime.CompilerServices.SpecialName]
        System.Collections.Generic.IEnumerable<RouteStep> Groups();

        ReachStatus Classify(Geometry2.IModelItem entity);

        Core.RouteFinder Anchor();

        System.Collections.Generic.IEnumerable<Geometry2.IModelItem> Members();

        System.Collections.Generic.IEnumerable<Geometry2.LinkChain> Descriptors();

        void SetId(Guid id);
    }

    /// <summary>
    /// Works in Point2D and BaseInterval, the same types CurveGeometry uses. Clone returns Curve2D,
    /// while CurveGeometry.Copy returns CurveGeometry.
    /// </summary>
    public interface Curve2D
    {
        CurveGeometry Owner { get; }

        Point2D Start { get; }

        Point2D End { get; }

        double Length { get; }

        TFlex.Model.Model3D.Geometry.BaseInterval Domain { get; }

        TFlex.Drawing.Rectangle Bounds { get; }

        TFlex.Model.Model2D.Construction BuildConstruction(TFlex.Model.Document document, TFlex.Model.Page page = null);

        TFlex.Model.Model2D.Outline BuildOutline(TFlex.Model.Document document, TFlex.Model.Page page = null);

        Point2D[] Sample(GeometryTools.CurveSampler sampler);

        void SetRange(double start, double end);

        Curve2D Clone();
    }

    public interface FormatterBase
    {
        string Format(object value);
    }

    /// <summary>
    /// Convert is generic over its input but always yields a Vector. CanConvert takes a runtime
    /// Type, so a caller can check a type before converting.
    /// </summary>
    public interface TypeLookup
    {
        Vector Convert<T>(T value);

        bool CanConvert(Type type);
    }

    /// <summary>
    /// Cast takes and returns object, so the caller still casts the result to ValueType.
    /// </summary>
    public interface ITypedValue
    {
        [System.Runtime.CompilerServices.SpecialName]
        Type ValueType();

        bool IsCompatible(Type type);

        object Cast(object value);
    }

    public interface IProgressLogger
    {
        void LogMessage(string message);

        void LogError(Exception exception);
    }

    /// <summary>
    /// Unlike CurveGeometry, this contract works in Vector and AngleRange, and Kind returns
    /// ShapeKind, not Core.CurveKind.
    /// </summary>
    public interface Curve2
    {
        [System.Runtime.CompilerServices.SpecialName]
        ShapeKind Kind();

        double ParameterAt(Vector point);

        Vector PointOf(double parameter);

        Vector Reverse(Vector point);

        /// <summary>
        /// Follows the Try pattern: length is an out value, and the bool result tells whether it
        /// was set.
        /// </summary>
        bool TryGetLength(Vector point, out double length);

        bool Includes(Vector point);

        bool IsAdjacentTo(Curve2 other);

        double Measure(AngleRange range);

        bool IsConnectedTo(Curve2 other);
    }

    #region Enumerators
    /// <summary>
    /// Visible is 0, so a default Visibility value is Visible.
    /// </summary>
    public enum Visibility
    {
        Visible, 
        Hidden
    }

    /// <summary>
    /// None is 0, so a default HitKind is None. The unnamed values continue from Interior = 3,
    /// giving ET = 4 through Es = 8.
    /// </summary>
    public enum HitKind
    {
        None,
        Start,     
        End,
        Interior,
        ET,
        EU,
        Eq,
        Er,
        Es
    }

    /// <summary>
    /// BindOptions and HitKind each have an End member, with values 3 and 2, so the two must not be
    /// cast into each other.
    /// </summary>
    public enum BindOptions
    {
        None,
        Forward,
        Backward,
        End
    }

    /// <summary>
    /// Numbered 0 to 4, with Circle at 2. Core.CurveKind has Ellipse at 2, so casting between the
    /// two by number mismaps every kind after Arc.
    /// </summary>
    public enum ShapeKind
    {
        Line,
        Arc,
        Circle,
        Ellipse,
        Spline,
        EllipseArc
    }

    /// <summary>
    /// Not marked Flags, yet Intersecting is 5, the same bits as Equal | Perpendicular. Compare
    /// values with equality, not bit tests.
    /// </summary>
    public enum Relation
    {
        None = 0,
        Equal = 1,
        Parallel = 2,
        Perpendicular = 4,
        Intersecting = 5,
        /// <summary>
        /// Implicit numbering continues from Intersecting = 5, so EB is 6 and Eq is 11.
        /// </summary>
        EB,
        EP,
        EQ,
        ER,
        Ep,
        Eq
    }

    /// <summary>
    /// A zero-initialized value reads as Unknown.
    /// </summary>
    public enum ReachStatus
    {
        Unknown,
        Reached,
        Partial,
        Unreachable,
        /// <summary>
        /// The values run from 0 to 9 in declared order, so EV is 4.
        /// </summary>
        EV,
        EW,
        Eu,
        Ev,
        Ex,
        Ey
    }

    /// <summary>
    /// None is 0, so HasFlag(Edge.None) is always true. Bit 1 is unused, and the first real flag is
    /// Left = 2.
    /// </summary>
    [System.Flags]
    public enum Edge
    {
        None = 0,
        Left = 2,
        Right = 4,
        Top = 8,
        Bottom = 16,
        /// <summary>
        /// The argument flags start at 32, so they never overlap the side flags. For example, Left
        /// | Arg0End is 2 + 64 = 66.
        /// </summary>
        Arg0Begin = 32,
        Arg0End = 64,
        Arg1Begin = 128,
        Arg1End = 256
    }

    public enum DiagnosticKind
    {
        /// <summary>
        /// Values run from Info = 0 to EM = 5 in declared order.
        /// </summary>
        Info,
        Warning,
        Error,
        Critical,
        El,
        EM
    }

    #endregion
}
