/*
 * Declares a filter over profile entries that reports success separately from its filtered output.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using ProfileEntry = Status.SteelSection;

#endregion

namespace Profiles
{
   internal interface IConditionalFilter
   {
      Boolean TryFilter(IEnumerable<ProfileEntry> entries, out IEnumerable<ProfileEntry> result);
   }
}
