using System;
using System.Collections.Generic;
using a;
using App.Controls;
using Localization;
using Localization2;
using TFlex.Model;

namespace App.Model.Processing
{
    /// <summary>
    /// Расширения для элементов управления диалогов TFlex.Dialogs
    /// </summary>
    public static class DialogControlExtensions
    {
        /// <summary>
        /// Метод расширяющий тип TFlex.Dialogs.Collection<TFlex.Dialogs.SelectControlItem>
        /// </summary>
        /// <param name="controlItems">текущий экземпляр класса TFlex.Dialogs.Collection<TFlex.Dialogs.SelectControlItem></param>
        /// <param name="listItems">List<string></param>
        public static void AddTaggedItems(this TFlex.Dialogs.Collection<TFlex.Dialogs.SelectControlItem> controlItems, List<System.String> listItems)
        {
            // Each string serves as both the shown text and the tag, so a selected item's tag can
            // be compared directly with the source strings. Duplicates in the list become
            // duplicate entries.
            foreach (string item in listItems)
            {
                // A new item is created for every string; items already in the collection are
                // kept, so calling this twice appends the list a second time.
                TFlex.Dialogs.SelectControlItem e = new TFlex.Dialogs.SelectControlItem();
                e.Text = item;
                e.Tag = item;
                controlItems.Add(e);
            }
        }

        /// <summary>
        /// Метод расширяющий тип TFlex.Dialogs.Collection<TFlex.Dialogs.SelectControlItem>
        /// </summary>
        /// <param name="controlItems">текущий экземпляр класса TFlex.Dialogs.Collection<TFlex.Dialogs.SelectControlItem></param>
        /// <param name="listItems">List<T></param>
        public static void AddTaggedItems<T>(this TFlex.Dialogs.Collection<TFlex.Dialogs.SelectControlItem> controlItems, List<TaggedItem<T>> listItems)
        {
            // Null entries in the list are skipped, so the collection can hold fewer items than
            // the list has entries.
            foreach (TaggedItem<T> selectableTreeItem in listItems)
            {
                if (selectableTreeItem != null)
                {
                    TFlex.Dialogs.SelectControlItem e = new TFlex.Dialogs.SelectControlItem();
                    // The text comes from Text() and the tag from Value(), so a selected item's
                    // tag returns the typed value rather than its display text.
                    e.Text = selectableTreeItem.Text;
                    e.Tag = selectableTreeItem.Value;
                    controlItems.Add(e);
                }
            }
        }

        /// <summary>
        /// Инициализация свойств типа TFlex.Dialogs.NumericInputControl 
        /// </summary>
        /// <param name="control">текущий экземпляр класса TFlex.Dialogs.NumericInputControl</param>
        /// <param name="parameter">параметр класа TFlex.Model.Parameter</param>
        public static void SetParameterValue(this TFlex.Dialogs.NumericInputControl control, Parameter parameter)
        {
            // Clearing the many-values state first means the control shows the parameter's own
            // value and not leftover placeholder text from SetManyValuesText.
            control.IsManyValues = false;
            // The value is passed together with its variable, so a parameter bound to a variable
            // keeps that link in the control.
            control.SetValue(parameter.Value, parameter.Variable);
        }

        /// <summary>
        /// Инициализация свойств типа TFlex.Dialogs.NumericInputControl 
        /// </summary>
        /// <param name="control">текущий экземпляр класса TFlex.Dialogs.NumericInputControl</param>
        /// <param name="propertyName">значение наименования свойства NumericDirect</param>
        public static void SetManyValuesText(this TFlex.Dialogs.NumericInputControl control, string propertyName)
        {
            // The numeric value is reset to zero and the variable is dropped before placeholder
            // mode is switched on, so no old value or binding stays behind the placeholder text.
            control.Value = 0;
            control.Variable = null;
            control.IsManyValues = true;
            control.ManyValuesText = propertyName;
        }

        /// <summary>
        /// Инициализация свойств типа TFlex.Dialogs.NumericInputControl 
        /// </summary>
        /// <param name="control">текущий экземпляр класса TFlex.Dialogs.NumericInputControl</param>
        public static void SetDefaultValue(this TFlex.Dialogs.NumericInputControl control)
        {
            // This is the same placeholder mode as SetManyValuesText, with the default-value
            // resource string as its text.
            control.SetManyValuesText(Localization2.ResourceStrings.DefaultValueText());
        }

        /// <summary>
        /// Инициализация свойств типа TFlex.Dialogs.NumericInputControl 
        /// </summary>
        /// <param name="control">текущий экземпляр класса TFlex.Dialogs.NumericInputControl</param>
        public static void SetEmptyValue(this TFlex.Dialogs.NumericInputControl control)
        {
            // This is the same placeholder mode with a different resource string, so an empty
            // field also reads zero and has no variable.
            control.SetManyValuesText(ResourceStrings2.ResourceText2043());
        }

        /// <summary>
        /// Обертка над методом с различными параметрами для типа ControlHost
        /// </summary>
        /// <param name="baseControl">текущий экземпляр класса ControlHost</param>
        /// <param name="parameter">параметр класа TFlex.Model.Parameter</param>
        public static void SetParameterValue(this NumericInputWrapper baseControl, Parameter parameter)
        {
            // The ControlHost overloads only forward to the numeric control that the host returns;
            // they keep the same reset order and rules.
            baseControl.GetNumericControl().SetParameterValue(parameter);
        }

        /// <summary>
        /// Обертка над методом с различными параметрами для типа ControlHost
        /// </summary>
        /// <param name="baseControl">текущий экземпляр класса ControlHost</param>
        public static void SetDefaultValue(this NumericInputWrapper baseControl)
        {
            baseControl.GetNumericControl().SetDefaultValue();
        }

        /// <summary>
        /// Обертка над методом с различными параметрами для типа ControlHost
        /// </summary>
        /// <param name="baseControl">текущий экземпляр класса ControlHost</param>
        public static void SetEmptyValue(this NumericInputWrapper baseControl)
        {
            baseControl.GetNumericControl().SetEmptyValue();
        }

        /// <summary>
        /// Обертка над методом с различными параметрами для типа ControlHost
        /// </summary>
        /// <param name="baseControl">текущий экземпляр класса ControlHost</param>
        /// <param name="propertyName">значение наименования свойства NumericDirect</param>
        public static void SetManyValuesText(this NumericInputWrapper baseControl, string propertyName)
        {
            baseControl.GetNumericControl().SetManyValuesText(propertyName);
        }
    }
}
