/*
 * Shows a three-row table of profile parameters, each row a caption from the profile resources
 * paired with its value. All rows start with the shared "no data" text, and UpdateParameterValues
 * (or A, which only forwards to it) fills them from a ProfileSelectionModel. The rows are found by
 * caption, not by position.
 */
using BeamProfileCatalogUi;
using Domain2;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls.MetalRodProfileDetailsTable
{
  public class MetalRodProfileDetailsTableViewModel : DependencyObject
  {
    /// <summary>
    /// Holds the only copy of the rows; the collection is built once and only its items are
    /// replaced, so a bound view keeps observing the same object.
    /// </summary>
    private readonly ObservableCollection<KeyValuePair<string, string>> parameters;
    [System.Reflection.Obfuscation( Exclude = true )]
    public ReadOnlyObservableCollection<KeyValuePair<string, string>> Parameters
    {
      // A new read-only wrapper is built on every get, but each one reads the same collection, so
      // changes still reach the binding.
      get { return new ReadOnlyObservableCollection<KeyValuePair<string, string>>( parameters ); }
    }

    public MetalRodProfileDetailsTableViewModel()
    {
      // Seeds the rows in display order with placeholder values, so the table has all three
      // captions before any profile is applied.
      parameters = new ObservableCollection<KeyValuePair<string, string>>( new List<KeyValuePair<string, string>>
      {
        new KeyValuePair<string, string>( ProfileResources.ResourceText27() , Resource.Common.Beams.Utils.NO_DATA_FOUND ),
        new KeyValuePair<string, string>( ProfileResources.ResourceText13() , Resource.Common.Beams.Utils.NO_DATA_FOUND ),
        new KeyValuePair<string, string>( ProfileResources.ResourceText37() , Resource.Common.Beams.Utils.NO_DATA_FOUND )
      } );
    }

    /// <summary>
    /// The profile and its Designation.Description must be non-null, or this throws
    /// NullReferenceException. Rows are matched by key text, so if two resource texts were equal,
    /// the later branch would overwrite that row.
    /// </summary>
    /// <summary>The rows shown for a profile (the grid host's name).</summary>
    internal void A( ProfileSelectionModel profile ) => UpdateParameterValues( profile );

    internal void UpdateParameterValues( ProfileSelectionModel profile )
    {
      // A KeyValuePair cannot be changed, so each matched row is replaced through the indexer,
      // which raises a Replace notification for that item only.
      for( int i = 0; i < parameters.Count; i++ )
      {
        var par = parameters[ i ];

        // Captions are compared by value with freshly fetched resource text; a row whose caption
        // matches none of the three keeps its current value.
        if( par.Key == ProfileResources.ResourceText27() )
        {
          parameters[ i ] = new KeyValuePair<string, string>( par.Key, profile.Designation.Description.Standard );
        }
        if( par.Key == ProfileResources.ResourceText13() )
        {
          // Weight and Area use the same shared numeric format string, so both columns show the
          // same precision.
          parameters[ i ] = new KeyValuePair<string, string>( par.Key, profile.Weight.ToString( Resource.Common.Beams.Utils.DOUBLE_54_STRING_FORMAT ) );
        }
        if( par.Key == ProfileResources.ResourceText37() )
        {
          parameters[ i ] = new KeyValuePair<string, string>( par.Key, profile.Area.ToString( Resource.Common.Beams.Utils.DOUBLE_54_STRING_FORMAT ) );
        }
      }
    }
  }
}
