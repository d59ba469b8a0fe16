namespace Fragments
{
	/// <summary>
	/// A fragment found at a place of an operation (OperationHelper.FindFragmentAt), as the axis
	/// records of ConstraintSolver hold it; FragmentHandrail is one.
	/// </summary>
	public interface AngleValue
	{
	}
}
