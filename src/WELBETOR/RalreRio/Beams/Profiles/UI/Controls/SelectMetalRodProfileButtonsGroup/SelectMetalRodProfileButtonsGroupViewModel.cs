/*
 * Holds the state behind the profile buttons group as dependency properties: the profile
 * abbreviation, the material and an optional display text. The control raises the primary and
 * secondary clicks through internal methods, and hosts subscribe through Add and Remove methods on
 * private delegate fields. ApplyProfile and ApplyMaterial check their input, clear DisplayText,
 * then store the new value.
 */
using Domain2;
using System;
using System.Windows;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls.SelectMetalRodProfileButtonsGroup
{
  public class SelectMetalRodProfileButtonsGroupViewModel : DependencyObject
  {
    /// <summary>
    /// Read-only from outside; until a profile is applied it shows the default "select profile"
    /// text, and after that the profile's abbreviation.
    /// </summary>
    public static readonly DependencyProperty ProfileAbbreviationProperty =
        DependencyProperty.Register( nameof( ProfileAbbreviation ), typeof( string ), typeof( SelectMetalRodProfileButtonsGroupViewModel ),
          new PropertyMetadata( Resource.Controls.Beams.UI.SELECT_METAL_ROD_PROFILE_TEXT ) );
    [System.Reflection.Obfuscation( Exclude = true )]
    public string ProfileAbbreviation => GetValue( ProfileAbbreviationProperty ) as string;

    public static readonly DependencyProperty MaterialProperty =
        DependencyProperty.Register( nameof( Material ), typeof( string ), typeof( SelectMetalRodProfileButtonsGroupViewModel ),
          new PropertyMetadata( Resource.Controls.Beams.UI.DEFAULT_MATERIAL ) );

    [System.Reflection.Obfuscation( Exclude = true )]
    public string Material
    {
      get => GetValue( MaterialProperty ).ToString();
      internal set => SetValue( MaterialProperty, value );
    }

    public static readonly DependencyProperty DisplayTextProperty =
        DependencyProperty.Register( nameof( DisplayText ), typeof( string ), typeof( SelectMetalRodProfileButtonsGroupViewModel ),
                                          new PropertyMetadata( null ) );
    [System.Reflection.Obfuscation( Exclude = true )]
    public string DisplayText
    {
      get => GetValue( DisplayTextProperty ) as string;
      set => SetValue( DisplayTextProperty, value );
    }

    /// <summary>
    /// Private multicast delegates with explicit Add and Remove methods instead of public events,
    /// so only this class can raise them.
    /// </summary>
    private EventHandler primaryClicked;

    public void AddPrimaryClicked( EventHandler handler )
    {
      primaryClicked += handler;
    }

    public void RemovePrimaryClicked( EventHandler handler )
    {
      primaryClicked -= handler;
    }

    private EventHandler secondaryClicked;

    public void AddSecondaryClicked( EventHandler handler )
    {
      secondaryClicked += handler;
    }

    public void RemoveSecondaryClicked( EventHandler handler )
    {
      secondaryClicked -= handler;
    }

    public SelectMetalRodProfileButtonsGroupViewModel() { }

    /// <summary>
    /// SetProfile already applies a non-null profile, so ApplyProfile runs twice with the same
    /// result. A null profile is stored first, then ApplyProfile throws ArgumentNullException, and
    /// the constructor fails.
    /// </summary>
    public SelectMetalRodProfileButtonsGroupViewModel(ProfileSelectionModel metalRodProfile, string material)
    {
      this.SetProfile( metalRodProfile );
      this.ApplyProfile( metalRodProfile );
      this.ApplyMaterial( material );
    }

    public void ApplyProfile( ProfileSelectionModel metalRodProfile )
    {
      if( metalRodProfile?.Designation == null )
        throw new ArgumentNullException( nameof( metalRodProfile ) );

      // Clearing DisplayText lets the new abbreviation be shown instead of any earlier text.
      this.DisplayText = null;

      // Designation is known to be non-null here; a null Description stores a null abbreviation,
      // which replaces the default text.
      SetValue( ProfileAbbreviationProperty, metalRodProfile.Designation?.Description?.Abbreviation );
    }

    public void ApplyMaterial( string material )
    {
      // Null, empty or whitespace material is rejected, though the exception type is
      // ArgumentNullException in every case.
      if( string.IsNullOrWhiteSpace( material ) )
        throw new ArgumentNullException( nameof( material ) );

      this.DisplayText = null;

      SetValue( MaterialProperty, material );
    }

    /// <summary>
    /// May be null: SetProfile stores null without applying it, and GetProfile returns it as it is.
    /// </summary>
    private ProfileSelectionModel metalRodProfile;

    internal ProfileSelectionModel GetProfile()
    {
      return metalRodProfile;
    }

    internal void SetProfile( ProfileSelectionModel profile )
    {
      metalRodProfile = profile;
      if( metalRodProfile != null )
        ApplyProfile( metalRodProfile );
    }

    /// <summary>
    /// The material a host starts its rods with: it replaces the default
    /// material while no other is chosen; a material chosen stays.
    /// </summary>
    internal void SetDefaultCategory( string category )
    {
      // A plain string comparison, so a chosen material whose text equals the default is also
      // replaced.
      if( Material == Resource.Controls.Beams.UI.DEFAULT_MATERIAL )
        Material = category;
    }

    internal void RaisePrimaryClicked()
    {
      // With no subscribers nothing happens, and each handler gets this view model as sender.
      primaryClicked?.Invoke( this, EventArgs.Empty );
    }

    internal void RaiseSecondaryClicked()
    {
      secondaryClicked?.Invoke( this, EventArgs.Empty );
    }

    /// <summary>
    /// Does the same as the DisplayText setter; ApplyProfile and ApplyMaterial clear the value
    /// again.
    /// </summary>
    public void SetDisplayText( string text )
    {
      SetValue( DisplayTextProperty, text );
    }
  }
}
