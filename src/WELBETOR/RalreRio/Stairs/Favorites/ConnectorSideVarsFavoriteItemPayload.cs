/*
 * Holds one connector side's settings, each with a default so a new instance is complete: three
 * Polarity flags set to High, a hole diameter of 12.5, and two strings from ResourceKeys.
 */
using System.Reflection;
using App.Utilities;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
	/// <summary>Модель избранного для параметров крепления.</summary>
	[Obfuscation(Exclude = true)]
	public class ConnectorSideVarsFavoriteItemPayload
	{
		#region Свойства

		public Polarity InsertHoles { get; set; } = Polarity.High;

		public Polarity InsertBolts { get; set; } = Polarity.High;

		public Polarity InsertWashers { get; set; } = Polarity.High;

		public double StepHoleDiameter { get; set; } = 12.5;

		public string Thread { get; set; } = ResourceKeys.SecondaryDescription;

		public string TensileStrengthClass { get; set; } = ResourceKeys.TertiaryTitle;

		#endregion
	}
}
