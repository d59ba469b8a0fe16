/*
 * Code-behind for a two-button group that passes clicks and bound values to its
 * SelectMetalRodProfileButtonsGroupViewModel taken from the DataContext. Clicks call
 * RaisePrimaryClicked or RaiseSecondaryClicked, which run the handlers registered through the view
 * model's Add methods. The MetalRodProfile and Material dependency properties push their new
 * values into the view model, but only when one is present. A value set before the view model
 * arrives is not replayed when the DataContext changes.
 */
using BeamProfileCatalogUi;
using Domain2;
using System.Windows;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls.SelectMetalRodProfileButtonsGroup
{
  /// <summary>
  /// Interaction logic for SelectMetalRodProfileButtonsGroup.xaml
  /// </summary>
  public partial class SelectMetalRodProfileButtonsGroup
  {
    private SelectMetalRodProfileButtonsGroupViewModel viewModel;

    public SelectMetalRodProfileButtonsGroup()
    {
      this.InitializeComponent();

      if( this.DataContext is SelectMetalRodProfileButtonsGroupViewModel v )
        this.viewModel = v;

      this.DataContextChanged += OnControlDataContextChanged;

      // The primary button's caption is set in code from the profile resources; the secondary
      // button's content is left to the markup.
      this.PrimaryButton.Content = ProfileResources.ResourceText32();
      this.PrimaryButton.Click += OnPrimaryButtonClick;
      this.SecondaryButton.Click += OnSecondaryButtonClick;
    }

    #region Dependency properties
    public static readonly DependencyProperty MetalRodProfileProperty =
      DependencyProperty.Register( "MetalRodProfile", typeof( ProfileSelectionModel ), typeof( SelectMetalRodProfileButtonsGroup ),
        new PropertyMetadata( null, OnMetalRodProfilePropertyChanged ) );

    public static readonly DependencyProperty MaterialProperty =
      DependencyProperty.Register( "Material", typeof( string ), typeof( SelectMetalRodProfileButtonsGroup ),
        new PropertyMetadata( Resource.Controls.Beams.UI.DEFAULT_MATERIAL, OnMaterialPropertyChanged ) );

    [System.Reflection.Obfuscation( Exclude = true )]
    public ProfileSelectionModel MetalRodProfile
    {
      get => GetValue( MetalRodProfileProperty ) as ProfileSelectionModel;
      set => SetValue( MetalRodProfileProperty, value );
    }

    private static void OnMetalRodProfilePropertyChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      var selectProfileButtonsGroup = d as SelectMetalRodProfileButtonsGroup;
      // The property is registered as ProfileSelectionModel, so this cast only ever sees that type
      // or null; null goes on to SetProfile, which stores it without applying it.
      var newValue = (ProfileSelectionModel)e.NewValue;

      // Without a view model the change is dropped and not queued.
      if( selectProfileButtonsGroup?.viewModel != null )
      {
        selectProfileButtonsGroup.viewModel.SetProfile( newValue );
      }
    }

    [System.Reflection.Obfuscation( Exclude = true )]
    public string Material
    {
      get => GetValue( MaterialProperty ).ToString();
      set => SetValue( MaterialProperty, value );
    }

    private static void OnMaterialPropertyChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      var selectProfileButtonsGroup = d as SelectMetalRodProfileButtonsGroup;
      // The property is typed string, so the value passes as it stands; it reaches the view model
      // through its internal setter and skips ApplyMaterial's blank check.
      var index = e.NewValue as string;
      if( selectProfileButtonsGroup?.viewModel != null )
      {
        selectProfileButtonsGroup.viewModel.Material = index;
      }
    }
    #endregion

    private void OnControlDataContextChanged( object sender, DependencyPropertyChangedEventArgs e )
    {
      // Only stores the view model; it does not push the current MetalRodProfile or Material into
      // it.
      this.viewModel = e.NewValue as SelectMetalRodProfileButtonsGroupViewModel;
    }

    private void OnPrimaryButtonClick( object sender, RoutedEventArgs e )
    {
      this.viewModel?.RaisePrimaryClicked();
    }

    private void OnSecondaryButtonClick( object sender, RoutedEventArgs e )
    {
      this.viewModel?.RaiseSecondaryClicked();
    }
  }
}
