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

		// The names the stair command and its automenu use (short and readable): bHz is the command's own menu
		// (no pick running); bhA the coordinate-system pick, whose step and cordon buttons (keys P and X) are
		// ModePickCommand's; bhB and bha the two-object picks, whose width and height buttons (keys S and E) are
		// DualObjectPickCommand's (side, placement), in their names' order and the automenu switch's order.
		bHz = Idle,
		bhA = Starting,
		STRING = bhA,
		bhB = Running,
		PROJECTION = bhB,
		bha = Stopping,
		LADDER = bha,
	}
}
