/*
 * Registers each Guid found among the values of one configuration section, and always reports
 * success.
 */
using App.Commands;
using App.Resources;
using System;
using System.Collections.Generic;

namespace App.Selection
{
    public class RegisterGuidsTask : IValidatable
    {
        public bool Validate()
        {
            Dictionary<String, String> keyValuePairs = ServiceRegistry.GetPickService().GetSection(StringTable.GetString81());

            // Entries with an empty key or value, or with a value that does not parse as a Guid,
            // are skipped, and a missing section registers nothing.
            if (keyValuePairs != null)
                foreach (KeyValuePair<String, String> keyValuePair in keyValuePairs)
                    if (!String.IsNullOrEmpty(keyValuePair.Key) && !String.IsNullOrEmpty(keyValuePair.Value) && Guid.TryParse(keyValuePair.Value, out var result))
                        E.GuidRegistry.Register(result);

            return true;
        }

        public void Reset()
        {
        }
    }
}
