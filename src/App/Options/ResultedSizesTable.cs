/*
 * Builds a results table with two column headers and three fixed rows (pitch, step rule size,
 * opening angle), exposed for WPF binding. Headers and row labels are fixed by the constructor.
 * Each row starts with the same placeholder value. Row values change in place through SetValues,
 * so bound views refresh without the rows being replaced.
 */
using System.Windows;
using App.Options.Strings;

namespace App.Options
{
	internal sealed class ResultedSizesTable : DependencyObject
	{
		/// <summary>
		/// Each row is created once and never replaced, so bindings to PitchRow, StepRuleSizeRow
		/// and OpeningAngleRow stay valid while only their Value changes.
		/// </summary>
		private readonly ResultRow pitchRow;
		private readonly ResultRow stepRuleSizeRow;
		private readonly ResultRow openingAngleRow;

		public ResultedSizesTable(string mainTableHeaderName, string mainTableHeaderValue, string pitchRow,
			string stepRuleSizeRow, string openingAngleRow)
		{
			SizeColumnHeader = mainTableHeaderName;
			ValueColumnHeader = mainTableHeaderValue;
			this.pitchRow = new ResultRow(pitchRow, StringTable.GetString29());
			this.stepRuleSizeRow = new ResultRow(stepRuleSizeRow, StringTable.GetString29());
			this.openingAngleRow = new ResultRow(openingAngleRow, StringTable.GetString29());
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public string SizeColumnHeader
		{
			get => GetValue(SizeColumnHeaderProperty) as string;
			// The setter is private, so the header is fixed after construction.
			private set => SetValue(SizeColumnHeaderProperty, value);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public string ValueColumnHeader
		{
			get => GetValue(ValueColumnHeaderProperty) as string;
			private set => SetValue(ValueColumnHeaderProperty, value);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public ResultRow PitchRow => pitchRow;

		[System.Reflection.Obfuscation(Exclude = true)]
		public ResultRow StepRuleSizeRow => stepRuleSizeRow;

		[System.Reflection.Obfuscation(Exclude = true)]
		public ResultRow OpeningAngleRow => openingAngleRow;

		/// <summary>
		/// Writes the three values to their rows in this order and stores them as given; passing
		/// null makes that row's Value null.
		/// </summary>
		internal void SetValues(string pitch, string stepRuleSize, string openingAngle)
		{
			PitchRow.Value = pitch;
			StepRuleSizeRow.Value = stepRuleSize;
			OpeningAngleRow.Value = openingAngle;
		}

		/// <summary>
		/// Static registration runs before any instance is built, so the constructor can set these
		/// properties even though they are declared below it.
		/// </summary>
		public static readonly DependencyProperty SizeColumnHeaderProperty =
			DependencyProperty.Register(StringTable.GetString30(), typeof(string), typeof(ResultedSizesTable),
				new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty ValueColumnHeaderProperty =
			DependencyProperty.Register(StringTable.GetString31(), typeof(string), typeof(ResultedSizesTable),
				new PropertyMetadata(string.Empty));
	}
}
