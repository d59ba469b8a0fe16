/*
 * Labeled button control whose label, configuration text, button text and command are dependency
 * properties, so a parent view can bind them. The CLR properties only wrap GetValue and SetValue,
 * and the "as" casts return null for unset values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.Railings.Controls.Profiles
{
  public partial class ConfigureAnchorPlateButtonControl : UserControl
    {
    #region Привязка данных
    [Obfuscation(Exclude = true)]
    public string Label {
      // WPF bindings write through SetValue directly and skip these wrappers, so logic added to a
      // setter would not run for bound values.
      get { return GetValue(LabelProperty) as string; }
      set { SetValue(LabelProperty, value); }
      }

    [Obfuscation(Exclude = true)]
    public string AnchorPlateConfigAsText {
      get { return GetValue(AnchorPlateConfigAsTextProperty) as string; }
      set { SetValue(AnchorPlateConfigAsTextProperty, value); }
      }

    [Obfuscation(Exclude = true)]
    public string ButtonText {
      get { return GetValue(ButtonTextProperty) as string; }
      set { SetValue(ButtonTextProperty, value); }
      }

    [Obfuscation(Exclude = true)]
    public ICommand Command {
      get { return GetValue(CommandProperty) as ICommand; }
      set { SetValue(CommandProperty, value); }
      }
		#endregion

		/// <summary>
		/// Each property is registered without metadata, so it defaults to null and has no change
		/// callback. The name passed to Register must match the wrapper property name for XAML
		/// binding to resolve it.
		/// </summary>
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(ConfigureAnchorPlateButtonControl));

    public static readonly DependencyProperty AnchorPlateConfigAsTextProperty = DependencyProperty.Register("AnchorPlateConfigAsText", typeof(string), typeof(ConfigureAnchorPlateButtonControl));

    public static readonly DependencyProperty ButtonTextProperty = DependencyProperty.Register("ButtonText", typeof(string), typeof(ConfigureAnchorPlateButtonControl));

    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ConfigureAnchorPlateButtonControl));

    public ConfigureAnchorPlateButtonControl()
      {
      InitializeComponent();
      }
    }
}
