namespace D
{
	/// <summary>
	/// Finds the outline of the profile a source describes in the profile's own drawing (bound by
	/// 056's PickModule; OperationWrapper writes the result back into the source).
	/// </summary>
	public interface IPickService
	{
		ContourSegment A(IProfileSource source);
	}
}
