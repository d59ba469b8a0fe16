/*
 * Keeps a process-wide list of GUID strings and reports whether a 3D fragment's text variable
 * holds one of them; RegisterGuid adds each GUID once in Guid.ToString form.
 */
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace Localization
{
    public static class ElementRegistry
    {
        private static List<string> registeredGuids = new List<string>();

        public static void RegisterGuid(Guid guid)
        {
            string guidText = guid.ToString();
            if(registeredGuids.Find(item => item == guidText) == null)
            {
                registeredGuids.Add(guidText);
            }
        }

        public static bool HasTextVariable(TFlex.Model.Model3D.Fragment3D fragment)
        {
            var variableValue = fragment.GetVariableValue(App.Config.FragmentHelper.LookupKey024, false, true);
            var result = false;

            // The trimmed text is compared exactly and case-sensitively, so it must match
            // ToString's lowercase hyphenated form.
            if(variableValue != null && variableValue.IsText && registeredGuids.Find(item => item == variableValue.TextValue.Trim()) != null)
            {
                result = true;
            }

            return result;
        }
    }
}
