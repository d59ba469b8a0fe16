using System.Globalization;
using Domain2;
using TFlex.Model;

namespace App.Naming.RailEditor
{
    /// <summary>
    /// The names the rail editor (AngleParameter) reads a profile value (J.ParameterValue: a catalogue
    /// profile with its material) by: its name is the material it is shown with (GetName: K(), what the editor shows and
    /// the setting groups keep as the slot's label beside the profile), its source the picker's model of it (GetSource),
    /// its file the profile's own document (GetFilePath), and ApplyTo writes its sizes and names into that document's
    /// variables of the same names (the records 056's ProfileElement makes of it, with no suffix). In a namespace of
    /// its own, which AngleParameter imports: the builders read GetName as the profile's name (J.ParameterValueReadableNames).
    /// </summary>
    public static class ParameterValueNames
    {
        public static string GetName(this J.ParameterValue x) => x.K();

        public static ProfileSelectionModel GetSource(this J.ParameterValue x) => new ProfileSelectionModel(x.Section, x.K(), null);

        public static string GetFilePath(this J.ParameterValue x) => x.Section?.FilePath;

        public static void ApplyTo(this J.ParameterValue x, Document document)
        {
            if (x.Section == null || document == null)
                return;
            foreach (App.Controls.VariableData record in new App.Fragments.ProfileElement(x.Section).GetRecordsByName(string.Empty))
            {
                Variable variable = document.FindVariable(record.Name);
                if (variable == null)
                    continue;
                if (variable.IsText)
                    variable.TextValue = record.TextValue ?? string.Empty;
                else if (string.IsNullOrEmpty(record.TextValue))
                    variable.RealValue = record.RealValue;
            }
        }
    }
}
