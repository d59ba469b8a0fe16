/*
 * Declares getting and setting string tags through two overloads of one method.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace Profiles
{
   internal interface ITaggable
   {
      ISet<String> Tags();

      void Tags(IEnumerable<String> tags);
   }
}
