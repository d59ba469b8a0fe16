/*
 * Holds one row of the stock-bar table as a WPF dependency object, so bindings can observe its
 * material, profile, length and amount. CutParameterParser creates these rows and converts them to
 * and from StockItem lists.
 */
using System.Windows;
using System.Reflection;
using App.Reports.Strings;

namespace App.Reports {
    public class Blank : DependencyObject {
        /// <summary>
        /// The property name comes from the string table. The property is registered without
        /// metadata, so a row that was never set reads back the type default.
        /// </summary>
        public static readonly DependencyProperty LengthProperty = DependencyProperty.Register(StringTable.GetText239(), typeof(double), typeof(Blank));

        [Obfuscation(Exclude = true)]
        public double Length {
            get {
                // GetValue returns object, so the value is pattern-matched. Anything that is not a
                // double reads as 0.
                var retval = GetValue(LengthProperty);
                return retval is double cast ? cast : default;
            }
            set => SetValue(LengthProperty, value);
        }

        public static readonly DependencyProperty MaterialProperty = DependencyProperty.Register(StringTable.GetText177(), typeof(string), typeof(Blank));

        [Obfuscation(Exclude = true)]
        public string Material {
            // The value is null until it is set, because the cast yields null for a missing
            // string.
            get => GetValue(MaterialProperty) as string;
            set => SetValue(MaterialProperty, value);
        }

        public static readonly DependencyProperty ProfileProperty = DependencyProperty.Register(StringTable.GetText240(), typeof(string), typeof(Blank));

        [Obfuscation(Exclude = true)]
        public string Profile {
            get => GetValue(ProfileProperty) as string;
            set => SetValue(ProfileProperty, value);
        }

        public static readonly DependencyProperty AmountProperty = DependencyProperty.Register(StringTable.GetText241(), typeof(double), typeof(Blank));

        [Obfuscation(Exclude = true)]
        public double Amount {
            get {
                var retval = GetValue(AmountProperty);
                return retval is double cast ? cast : default;
            }
            set => SetValue(AmountProperty, value);
        }
    }
}
