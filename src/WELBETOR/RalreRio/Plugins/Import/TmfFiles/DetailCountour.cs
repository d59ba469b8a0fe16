/*
 * Three detail levels, fine, medium and coarse, for import file data.
 */
using System;
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles
{
	[Serializable]
	[Obfuscation(Exclude = true)]
	public enum DetailCountour
	{
		FINE,
		MEDIUM,
		COARSE
	}
}
