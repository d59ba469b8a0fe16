namespace G
{
    /// <summary>
    /// Which fibre of the bent profile the radius is given for: inner, middle or
    /// outer, in the order of the parameter panel's list (036's ParameterPanel). The favourite's default, by radius, is
    /// the loader's default kind 1, the middle fibre. By three points the editor fixes it as PointAndAngle: the arc
    /// is laid through the points themselves, on the beam's fix line, the middle fibre.
    /// </summary>
    public enum InsertTypeKind
    {
        Inner,
        Middle,
        Outer,
        ByRadius = Middle,
        PointAndAngle = Middle,
    }
}
