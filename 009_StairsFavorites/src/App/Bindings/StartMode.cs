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
	}
}
