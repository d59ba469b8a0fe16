namespace J
{
    /// <summary>
    /// 006's value an angle row and the railing's settings editors are given (AngleRotator keeps the
    /// row's items as an array of them); none of its callers reads a member of it.
    /// </summary>
    public class ConstraintInfo
    {
    }
}
