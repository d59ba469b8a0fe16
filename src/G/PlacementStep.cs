namespace G
{
    /// <summary>
    /// Step of a bent beam's placement: the first, second and third point of the
    /// placement panel's steps, the reference object (a face), picking an operation to edit, and an axis. The numbers are
    /// the placement command's selection filter groups (0 start, 1 end, 2 third point, 3 reference object, 4 operation,
    /// 5 axis); the command and the editor name the steps otherwise.
    /// </summary>
    public enum PlacementStep
    {
        First,
        Second,
        Third,
        ReferenceObject,
        SelectOperation,
        Axis,
        StartPoint = First,
        EndPoint = Second,
        ThirdPoint = Third,
        FirstPoint = First,
        SecondPoint = Second,
        OriginPoint = Third,
        FirstFace = ReferenceObject,
    }
}
