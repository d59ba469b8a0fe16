namespace App.Config
{
	/// <summary>
	/// The kind of a catalogue profile, as DocumentValues, StoredItem and the dialogs name it.
	/// </summary>
	public enum ConnectorGroup : int
	{
		Sq, SR, Sr, SS, Ss, ST,
	}
}
