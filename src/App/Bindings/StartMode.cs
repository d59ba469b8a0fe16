namespace App.Bindings
{
	public enum StartMode : int
	{
		Backward = -1,
		/// <summary>
		/// Neutral is zero, so a default or unassigned StartMode reads as Neutral.
		/// </summary>
		Neutral = 0,
		Forward = 1,

		// The pick commands' Edit start (they show their properties pane and return to the stair command when done);
		// the stair command starts its picks so (bhc), and their object handlers read the pane, so it is not Neutral.
		Edit = Forward,
		bhc = Edit,
	}
}
