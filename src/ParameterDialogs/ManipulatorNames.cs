using App.Fragments;
using App.Naming;
using TFlex.Command;

namespace ParameterDialogs
{
    /// <summary>
    /// The railing manipulator command's names of what it calls: automenuProvider.A(state,
    /// changes) = AutomenuProvider.BuildAutomenu (its one public builder: the buttons of a command state, Check enabled
    /// by the changes flag); DocumentHelper.A(section, key, default) = the settings flag ReadBool reads (the same
    /// section/key pair the other manipulator and the edit command read the "save fragments" setting by).
    /// </summary>
    internal static class ManipulatorNames
    {
        public static Automenu A(this AutomenuProvider provider, CommandState2 state, bool hasChanges) => provider.BuildAutomenu(state, hasChanges);

        extension(DocumentHelper)
        {
            public static bool A(string section, string key, bool defaultValue) => DocumentHelper.ReadBool(section, key, defaultValue);
        }
    }
}
