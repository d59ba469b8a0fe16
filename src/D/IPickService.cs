namespace D
{
    /// <summary>
    /// Works out the flat outline of a profile source (OperationWrapper writes the
    /// result back into the source; PickModule binds ProfileVariableCommand to it by name). It is disposable.
    /// </summary>
    public interface IPickService
    {
        ContourSegment A(IProfileSource source);
    }
}
