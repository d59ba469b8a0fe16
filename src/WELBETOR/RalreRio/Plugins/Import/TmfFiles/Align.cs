/*
 * Alignment choices right, left and center for the import file data.
 */
using System;
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles
{
	[Serializable]
	[Obfuscation(Exclude = true)]
	public enum Align
	{
		RIGHT,
		LEFT,
		CENTER
	}
}
