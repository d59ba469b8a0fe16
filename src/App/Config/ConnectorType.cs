namespace App.Config
{
	/// <summary>
	/// The standard (size table) a catalogue profile follows, as DocumentValues, StoredItem,
	/// FragmentMath and the dialogs name it.
	/// </summary>
	public enum ConnectorType : int
	{
		SA, Sa, SB, Sb, SC, Sc, SD, Sd, SE, Se, SF, Sf, SG, Sh, SI, Si, SJ, Sj, SK, Sk, SL, Sl, SM, Sm, SN, Sn, SO, SP, SQ,
		rZ, rz,
		Flat, FlatStrip, FlatSheet, Rod, Channel, BentChannel, Wall, Bolt,
	}
}
