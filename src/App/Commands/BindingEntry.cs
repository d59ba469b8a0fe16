/*
 * Mutable record that ControlBindings builds for each registered control: the control is the key,
 * and the item holding its data is the value. It also keeps the name the control was registered
 * under and the group (row) that is shown, hidden, enabled or disabled as one.
 */
using App.Controls;

namespace App.Commands
{
    public class BindingEntry<T0, T1> where T0 : WrappedControlBase where T1 : ItemBase
    {
        private string name;
        private T0 key;
        private T1 value;
        private IControlState group;

        public string GetName()
        {
            return this.name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public T0 GetKey()
        {
            return this.key;
        }

        public void SetKey(T0 key)
        {
            this.key = key;
        }

        public T1 GetValue()
        {
            return this.value;
        }

        public void SetValue(T1 value)
        {
            this.value = value;
        }

        public IControlState GetGroup()
        {
            return this.group;
        }

        public void SetGroup(IControlState group)
        {
            this.group = group;
        }
    }
}
