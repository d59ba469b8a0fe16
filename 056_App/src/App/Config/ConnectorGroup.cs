namespace App.Config
{
	/// <summary>
	/// The kind of a catalogue profile, as DocumentValues, StoredItem and the dialogs name it (written
	/// from its callers). The numbers of the original are not known: the members stand in the order
	/// of their obfuscated names.
	/// </summary>
	public enum ConnectorGroup : int
	{
		Sq, SR, Sr, SS, Ss, ST,
	}
}
