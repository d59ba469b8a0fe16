/*
 * Holds one label/value pair of a results table as WPF dependency properties, so a view bound to
 * Label or Value updates whenever either is set.
 */
using System.Windows;
using App.Options.Strings;

namespace App.Options
{
	internal sealed class ResultRow : DependencyObject
	{
		[System.Reflection.Obfuscation(Exclude = true)]
		public string Label
		{
			get => GetValue(LabelProperty) as string;
			set => SetValue(LabelProperty, value);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public string Value
		{
			get => GetValue(ValueProperty) as string;
			set => SetValue(ValueProperty, value);
		}

		public static readonly DependencyProperty LabelProperty =
			DependencyProperty.Register(StringTable.GetString26(), typeof(string), typeof(ResultRow), new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register(StringTable.GetString27(), typeof(string), typeof(ResultRow), new PropertyMetadata(string.Empty));

		/// <summary>
		/// The constructor always sets both properties, so the registered empty-string default is
		/// never seen; Value becomes "-" when no value is passed.
		/// </summary>
		public ResultRow(string prop, string val = "-")
		{
			Label = prop;
			Value = val;
		}
	}
}
