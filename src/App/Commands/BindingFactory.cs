/*
 * Chooses which Binding implementation stands for a named value, either in a 3D fragment or among
 * a document's variables. When nothing matching exists it falls back to UnboundBinding, so both
 * overloads return a non-null Binding.
 */
using App.Controls;

namespace App.Commands
{
    public static class BindingFactory
    {
        public static Binding Create(TFlex.Model.Model3D.Fragment3D fragment, string name, bool forChange, bool detachFromConnector = false, bool includeConnector = true)
        {
            // forChange and includeConnector go straight to the fragment lookup; a null result
            // leads to UnboundBinding in the last branch.
            TFlex.Model.FragmentVariableValue variableValue = fragment.GetVariableValue(name, forChange, includeConnector);
            if (variableValue != null)
            {
                if (fragment.TargetLCS != null && fragment.TargetLCS.IsConnector())
                {
                    // Connector parameters are used only when the value comes from the connector
                    // and the target is not a ReferenceLCS. Example: forChange true with
                    // detachFromConnector false gives a binding over ChangeConnectorParameters(),
                    // and detachFromConnector true gives an UnboundBinding instead. forChange
                    // false binds ConnectorParameters.
                    if (variableValue.IsValueFromConnector && !(fragment.TargetLCS is TFlex.Model.Model3D.ReferenceLCS))
                    {
                        if (forChange)
                        {
                            if (!detachFromConnector)
                            {
                                return new ConnectorParameterBinding(fragment.TargetLCS.ChangeConnectorParameters(), name);
                            }
                            return new UnboundBinding(name);
                        }
                        else
                        {
                            return new ConnectorParameterBinding(fragment.TargetLCS.ConnectorParameters, name);
                        }
                    }
                    else
                    {
                        return new FragmentVariableBinding(variableValue, name);
                    }
                }
                else
                {
                    return new FragmentVariableBinding(variableValue, name);
                }
            }
            else
            {
                return new UnboundBinding(name);
            }
        }

        public static Binding Create(TFlex.Model.Document document, string name)
        {
            TFlex.Model.Variable variable = null;
            // Linear search where the first variable whose Name equals name exactly (ordinal,
            // case-sensitive string equality) wins.
            foreach (TFlex.Model.Variable current in document.GetVariables())
            {
                if (((TFlex.Model.ModelObject)current).Name == name)
                {
                    variable = current;
                    break;
                }
            }
            if (variable != null)
            {
                return new VariableBinding(variable, name);
            }
            return new UnboundBinding(name);
        }
    }
}
