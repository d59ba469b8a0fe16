namespace Fragments
{
	/// <summary>
	/// The anchor plate fragment found among an operation's parents (AnchorplateLocator.GetAnchorplate),
	/// known by its object id; FragmentReference is one.
	/// </summary>
	public interface AnchorplateInfo
	{
	}
}
