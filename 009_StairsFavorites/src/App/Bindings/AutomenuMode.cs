namespace App.Bindings
{
	public enum AutomenuMode : int
	{
		/// <summary>
		/// Idle is zero, so a default or unassigned AutomenuMode reads as Idle.
		/// </summary>
		Idle = 0,
		Starting = 1,
		Running = 2,
		Stopping = 3,
	}
}
