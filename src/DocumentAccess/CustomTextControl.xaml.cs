/*
 * Defines a bindable numeric setting that carries a title, a units text and an applicability flag,
 * and reports each change of its number to handlers that are registered through method calls
 * rather than through a public event. ValueChangedEventArgs carries the new number to those
 * handlers. Consumers create one setting per value and attach a handler after construction. From
 * then on, every effective change of Value, whether it comes from a binding or from code, reaches
 * the handler with the new number.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DocumentAccess.Resources;

namespace DocumentAccess
{
    public class DimensionSetting : DependencyObject
    {
        /// <summary>
        /// Kept private and reached only through AddValueChanged and RemoveValueChanged; a null
        /// field means that no handler is attached.
        /// </summary>
        private event ValueChangedHandler valueChanged;
        /// <summary>
        /// The name comes from a resource-string lookup. The default is 0.0, and OnValueChanged is
        /// the change callback, which WPF skips when a new value equals the current one.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(ResourceStrings.GetString56(), typeof(double), typeof(DimensionSetting),
                new PropertyMetadata(0.0, OnValueChanged));

        [System.Reflection.Obfuscation(Exclude = false)]
        public double Value
        {
            get => GetValue(ValueProperty) is double number ? number : 0.0;
            set => SetValue(ValueProperty, value);
        }

        public delegate void ValueChangedHandler(object sender, ValueChangedEventArgs e);

        public void AddValueChanged(ValueChangedHandler handler)
        {
            this.valueChanged += handler;
        }

        public void RemoveValueChanged(ValueChangedHandler handler)
        {
            this.valueChanged -= handler;
        }

        private static void OnValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            if (!(sender is DimensionSetting setting))
                return;
            // Copied to a local so that the null check and the call see the same delegate list.
            ValueChangedHandler handler = setting.valueChanged;
            if (handler == null)
                return;
            double newValue = args.NewValue is double number ? number : 0.0;
            handler(setting, new ValueChangedEventArgs(newValue));
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(ResourceStrings.GetString57(), typeof(string), typeof(DimensionSetting),
                new PropertyMetadata(ResourceStrings.GetString58()));

        [System.Reflection.Obfuscation(Exclude = false)]
        public string Title
        {
            get => GetValue(TitleProperty).ToString();
            set => SetValue(TitleProperty, value);
        }

        public static readonly DependencyProperty UnitsProperty =
            DependencyProperty.Register(ResourceStrings.GetString59(), typeof(string), typeof(DimensionSetting),
                new PropertyMetadata(ResourceStrings.GetString58()));

        [System.Reflection.Obfuscation(Exclude = false)]
        public string Units
        {
            get => GetValue(UnitsProperty).ToString();
            set => SetValue(UnitsProperty, value);
        }

        public static readonly DependencyProperty IsApplicableProperty =
            DependencyProperty.Register(ResourceStrings.GetString60(), typeof(bool), typeof(DimensionSetting));

        [System.Reflection.Obfuscation(Exclude = false)]
        public bool IsApplicable
        {
            get => GetValue(IsApplicableProperty) as bool? ?? true;
            set => SetValue(IsApplicableProperty, value);
        }

        public DimensionSetting(string title, string units, double value)
        {
            Title = title;
            Units = units;
            Value = value;
            // Runs before any handler can be attached, so these assignments notify no one. The
            // setting starts inapplicable until a caller enables it.
            IsApplicable = false;
        }
    }
    public class ValueChangedEventArgs : EventArgs
    {
        private readonly double value;

        public ValueChangedEventArgs(double value) => this.value = value;
        public double Value => value;
    }
}
