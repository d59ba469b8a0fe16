namespace J
{
    /// <summary>
    /// 006's value an angle row and the railing's settings editors are given (AngleRotator keeps the
    /// row's items as an array of them); written from its callers, none of which reads a member of it
    /// in the files in the build.
    /// </summary>
    public class ConstraintInfo
    {
    }
}
