using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Model;

namespace H
{
    /// <summary>
    /// How the railing dialogs show a value in a field (a.BindableElement): A/SetValue(field, value) shows the value,
    /// A(field)/SetUndefined shows that the railings edited together differ (the field's "many values" text),
    /// a(field)/ResetValue/ClearValue/Clear/Reset empties it, SetHint shows a text in its place; A/FillItems(items,
    /// list) fills a select control with the captions of a list and their values as tags.
    /// </summary>
    public static class BindingHelper
    {
        public static void SetValue(a.BindableElement field, Parameter value)
        {
            field.SetManyValues(false);
            field.BindParameter(value);
        }

        public static void SetValue(a.BindableElement field, double value)
        {
            field.SetManyValues(false);
            field.SetValue(value);
        }

        public static void A(a.BindableElement field, Parameter value) => SetValue(field, value);

        public static void A(a.BindableElement field, double value) => SetValue(field, value);

        public static void SetUndefined(a.BindableElement field) => field.SetManyValues(true);

        public static void A(a.BindableElement field) => SetUndefined(field);

        public static void ResetValue(a.BindableElement field)
        {
            field.SetManyValues(false);
            field.ResetValue();
        }

        public static void a(a.BindableElement field) => ResetValue(field);

        public static void ClearValue(a.BindableElement field) => ResetValue(field);

        public static void Clear(a.BindableElement field) => ResetValue(field);

        public static void Reset(a.BindableElement field) => ResetValue(field);

        public static void SetHint(a.BindableElement field, string text)
        {
            field.SetManyValuesText(text);
            field.SetManyValues(true);
        }

        public static void FillItems<T>(Collection<SelectControlItem> items, IEnumerable<KeyValuePair<string, T>> list)
        {
            items.Clear();
            foreach (KeyValuePair<string, T> entry in list)
                items.Add(new SelectControlItem(entry.Key, entry.Key) { Tag = entry.Value });
        }

        public static void A<T>(Collection<SelectControlItem> items, IEnumerable<KeyValuePair<string, T>> list) => FillItems(items, list);
    }
}
