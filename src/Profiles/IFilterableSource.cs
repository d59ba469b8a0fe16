/*
 * Declares a labelled, timestamped source that narrows a given sequence of profile entries.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using ProfileEntry = Status.SteelSection;

#endregion

namespace Profiles
{
   internal interface IFilterableSource
   {
      String Label { get; }

      DateTime LastUpdated { get; }

      IEnumerable<ProfileEntry> Filter(IEnumerable<ProfileEntry> entries);
   }
}
