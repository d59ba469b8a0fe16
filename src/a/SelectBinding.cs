using System;
using System.Collections.Generic;
using App.Controls;
using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// A choice of 013's option rows: 024's SelectField (A(value) selects the item whose tag is the value, A(handler)
    /// subscribes to the choice).
    /// </summary>
    public class SelectBinding<T> : SelectField<T>
    {
        public SelectBinding(IDictionary<string, T> items, int index, object tag) : base(items, index, tag)
        {
        }

        public void A(T value) => SelectByTag(value);

        public void A(EventHandler<SelectControlItemChangedEventArgs> handler) => SelectedItemChanged += handler;
    }
}
