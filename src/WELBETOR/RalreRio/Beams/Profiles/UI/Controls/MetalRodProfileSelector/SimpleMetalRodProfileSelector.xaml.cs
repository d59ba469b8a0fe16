/*
 * Code-behind for a profile selector made of an optional label column and a nested buttons group.
 * The constructor links the control's ProfileSelectionViewModel to the buttons group's view model:
 * a primary click opens the profile dialog and a secondary click raises a refresh. The Label
 * property decides how the two columns share the width: a non-blank label gives them a 0.3 to 0.7
 * star split, while a blank or null label collapses the label column to 0 star and gives the
 * buttons all of it. Both widths are read-only outside the class and change only through the Label
 * callback.
 */
using BeamProfileCatalogUi;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.SelectMetalRodProfileButtonsGroup;
using System.Windows;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls.MetalRodProfileSelector
{
  public partial class SimpleMetalRodProfileSelector
  {
    private ProfileSelectionViewModel viewModel;
    /// <summary>
    /// Star ratios with no label: the label column gets nothing and the buttons column gets all the
    /// width.
    /// </summary>
    private readonly static double valueLabelColumnRatio = 0.0;
    private readonly static double valueButtonsColumnRatio = 1.0;
    /// <summary>
    /// Star ratios with a label: 0.3* and 0.7* out of 1.0 give the label 30% of the width.
    /// </summary>
    private readonly static double valueExpandedLabelColumnRatio = 0.3;
    private readonly static double valueExpandedButtonsColumnRatio = 0.7;

    private readonly SelectMetalRodProfileButtonsGroupViewModel selectMetalRodProfileButtonsGroupViewModel;

    public SimpleMetalRodProfileSelector()
    {
      this.InitializeComponent();

      // The DataContext may already be set while the control is being built; later replacements
      // arrive through DataContextChanged.
      if( this.DataContext is ProfileSelectionViewModel v )
        this.viewModel = v;

      this.DataContextChanged += OnControlDataContextChanged;

      // Click handlers are wired only when the nested group's DataContext is a
      // SelectMetalRodProfileButtonsGroupViewModel; otherwise the field stays null and the buttons
      // reach no view model.
      if( this.ButtonsGroup.DataContext is SelectMetalRodProfileButtonsGroupViewModel sVm )
      {
        if( this.viewModel != null )
          this.viewModel.SetButtonsGroupViewModel( sVm );

        this.selectMetalRodProfileButtonsGroupViewModel = sVm;
        // The lambdas read this.viewModel when the click happens, so after a DataContext change
        // clicks go to the new view model, and they do nothing while it is null.
        sVm.AddPrimaryClicked( ( s, e ) => { this.viewModel?.OpenProfileDialog(); } );
        sVm.AddSecondaryClicked( ( s, e ) => { this.viewModel?.RaiseRefreshed(); } );
      }

      // WPF does not run the change callback for a default value, so this call applies the default
      // label "Профиль:". Without it the columns would keep their 0/1 defaults and the label would
      // stay hidden.
      OnLabelPropertyChanged( this, this.Label );
    }

    #region Dependency properties

    public static readonly DependencyProperty LabelProperty =
      DependencyProperty.Register( "Label", typeof( string ), typeof( SimpleMetalRodProfileSelector ),
        new PropertyMetadata( "Профиль:", OnLabelPropertyChanged ) );

    private static void OnLabelPropertyChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      SimpleMetalRodProfileSelector simpleProfileSelector = d as SimpleMetalRodProfileSelector;
      string newValue = e.NewValue as string;

      OnLabelPropertyChanged( simpleProfileSelector, newValue );
    }

    private static void OnLabelPropertyChanged( SimpleMetalRodProfileSelector simpleProfileSelector, string newValue )
    {
      if( simpleProfileSelector != null && !string.IsNullOrWhiteSpace( newValue ) )
      {
        simpleProfileSelector.LabelColumnWidth = new GridLength( SimpleMetalRodProfileSelector.valueExpandedLabelColumnRatio, GridUnitType.Star );
        simpleProfileSelector.ButtonsColumnWidth = new GridLength( SimpleMetalRodProfileSelector.valueExpandedButtonsColumnRatio, GridUnitType.Star );
      }
      else if( simpleProfileSelector != null )
      {
        simpleProfileSelector.LabelColumnWidth = new GridLength( SimpleMetalRodProfileSelector.valueLabelColumnRatio, GridUnitType.Star );
        simpleProfileSelector.ButtonsColumnWidth = new GridLength( SimpleMetalRodProfileSelector.valueButtonsColumnRatio, GridUnitType.Star );
      }
    }

    public static readonly DependencyProperty LabelColumnWidthProperty =
      DependencyProperty.Register( "LabelColumnWidth", typeof( GridLength ), typeof( SimpleMetalRodProfileSelector ),
        new PropertyMetadata( new GridLength( SimpleMetalRodProfileSelector.valueLabelColumnRatio, GridUnitType.Star ) ) );

    public static readonly DependencyProperty ButtonsColumnWidthProperty =
      DependencyProperty.Register( "ButtonsColumnWidth", typeof( GridLength ), typeof( SimpleMetalRodProfileSelector ),
        new PropertyMetadata( new GridLength( SimpleMetalRodProfileSelector.valueButtonsColumnRatio, GridUnitType.Star ) ) );

    [System.Reflection.Obfuscation( Exclude = true )]
    public string Label
    {
      get => GetValue( LabelProperty ) as string;

      set { SetValue( LabelProperty, value ); }
    }

    [System.Reflection.Obfuscation( Exclude = true )]
    public GridLength LabelColumnWidth
    {
      get
      {
        // Falls back to a default GridLength if the stored value is null or not a GridLength.
        object ret = GetValue( LabelColumnWidthProperty );
        if( ret != null )
        {
          GridLength value;

          if( ret is GridLength )
          {
            value = (GridLength)ret;
          }
          else
          {
            return new GridLength();
          }

          return value;
        }

        return new GridLength();
      }
      private set => SetValue( LabelColumnWidthProperty, value );
    }

    [System.Reflection.Obfuscation( Exclude = true )]
    public GridLength ButtonsColumnWidth
    {
      get
      {
        object ret = GetValue( ButtonsColumnWidthProperty );
        if( ret != null )
        {
          GridLength value;

          if( ret is GridLength )
          {
            value = (GridLength)ret;
          }
          else
          {
            return new GridLength();
          }

          return value;
        }

        return new GridLength();
      }
      private set => SetValue( ButtonsColumnWidthProperty, value );
    }

    private void OnControlDataContextChanged( object sender, DependencyPropertyChangedEventArgs e )
    {
      // A DataContext that is not a ProfileSelectionViewModel sets the field to null, which
      // disconnects the click lambdas.
      this.viewModel = e.NewValue as ProfileSelectionViewModel;

      // Passes the group view model captured in the constructor, so the new selector view model
      // talks to the same buttons group.
      if( this.viewModel != null ) this.viewModel.SetButtonsGroupViewModel( this.selectMetalRodProfileButtonsGroupViewModel );
    }
    #endregion
  }
}
