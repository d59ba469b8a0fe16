using System.Collections.Generic;
using App.Controls;
using I;

namespace J
{
    /// <summary>
    /// The names the railing builders read a profile value (J.ParameterValue: a catalogue profile with its material) by:
    /// its name (GetName/m(): the catalogue profile's name), its code (GetCode: K(), what the builders write under the
    /// profile's type key 117 beside the name 116), its section's width and height, and the fragment variables that
    /// name it in a part (CreateConnections/B(suffix)): the records 056's ProfileElement writes for the profile (sizes,
    /// category, type, title ...), each name with the suffix, the inverse of ParameterValue.A(fragment, settings,
    /// suffix), which finds the profile again from those variables.
    /// </summary>
    public static class ParameterValueReadableNames
    {
        public static string GetName(this ParameterValue x) => x.Section?.Description?.Name;

        public static string GetCode(this ParameterValue x) => x.K();

        public static List<FragmentConnection> CreateConnections(this ParameterValue x, string suffix)
        {
            var list = new List<FragmentConnection>();
            if (x?.Section == null)
                return list;
            foreach (VariableData record in new App.Fragments.ProfileElement(x.Section).GetRecordsByName(suffix))
            {
                var connection = new FragmentConnection(record.Name);
                if (!string.IsNullOrEmpty(record.TextValue))
                    connection.SetText(record.TextValue);
                else
                    connection.SetValue(record.RealValue);
                list.Add(connection);
            }
            return list;
        }

    }
}
