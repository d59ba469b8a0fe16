using System;

namespace a
{
	/// <summary>Raised on every change the user makes to a list of picked objects.</summary>
	public class ModifiedEventArgs : EventArgs
	{
	}
}
