/*
 * Declares the public store operations for profile entries: predicate queries, a field-based
 * search, counting, describing an entry type, and adding, removing and updating entries.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using ProfileEntry = Status.SteelSection;
using EntryType = Status.StatusCode;

#endregion

namespace Profiles
{
   public interface IRecordRepository
   {
      IEnumerable<ProfileEntry> Find(Func<ProfileEntry, Boolean> predicate = null);

      ProfileEntry FindFirst(Func<ProfileEntry, Boolean> predicate);

      /// <summary>
      /// Every filter parameter is optional and defaults to null.
      /// </summary>
      IEnumerable<ProfileEntry> Search(String nameFilter = null, String typeFilter = null, String groupFilter = null, Boolean? firstFlag = null, Boolean? secondFlag = null);

      void Add(ProfileEntry entry);

      Int32 GetCount();

      String Describe(EntryType entryType);

      void Remove(ProfileEntry entry);

      void Update(ProfileEntry entry);
   }
}
