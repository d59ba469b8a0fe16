/*
 * Declares an object that ties a text value to a Parameter or a Variable from TFlex.Model, with
 * accessors for each and checks on its kind.
 */
namespace App.Commands
{
    using global::System;
    using global::TFlex.Model;

    public interface Binding
    {
        string GetText();
        void SetText(string text);
        Parameter GetParameter();
        void SetParameter(Parameter parameter);
        Variable GetVariable();
        void SetVariable(Variable variable);
        object GetSource();
        bool IsReal();
        bool IsText();
    }
}
