/*
 * Kinds of line geometry: straight line, circle, arcs and ellipse.
 */
using System;
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.Import.TmfFiles
{
	[Serializable]
	[Obfuscation(Exclude = true)]
	public enum LineType
	{
		Line,
		Circle,
		CircleArc,
		EllipseArc,
		Ellipse
	}
}
