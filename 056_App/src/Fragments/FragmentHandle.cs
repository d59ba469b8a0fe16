namespace Fragments
{
	/// <summary>
	/// A fragment found for an operation (OperationHelper.FindFragment), known by its object id;
	/// FragmentIdentity is one.
	/// </summary>
	public interface FragmentHandle
	{
	}
}
