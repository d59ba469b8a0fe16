using TFlex.Model.Model3D;

namespace A
{
    /// <summary>
    /// Finds the values of a fragment's variables by name.
    /// </summary>
    public static class AttributeFinder
    {
        /// <summary>
        /// The fragment's value of the named variable, for change when forChange is set; a
        /// ParameterConflict when the fragment has no such variable.
        /// </summary>
        public static ParameterValue GetFragmentVariableValue(Fragment3D fragment, string name, bool forChange, bool reserved, bool withConnector)
        {
            TFlex.Model.FragmentVariableValue value = fragment.GetVariableValue(name, forChange, withConnector);
            return value != null ? new ParameterValue(value) : new ParameterConflict();
        }

        /// <summary>
        /// The document's variable of the given name as a value (read through its link to the variable); null when the
        /// document has no such variable.
        /// </summary>
        public static ParameterValue Find(TFlex.Model.Document document, string name)
        {
            TFlex.Model.Variable variable = document?.FindVariable(name);
            if (variable == null)
                return null;
            return new ParameterValue(new TFlex.Model.FragmentVariableValue(name, variable.IsText, variable.RealValue, variable.TextValue) { AttachedVariable = variable });
        }
    }
}
