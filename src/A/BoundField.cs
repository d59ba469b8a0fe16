using App.Controls;

namespace A
{
    /// <summary>
    /// What a railing dialog's binder keeps for a field: its name (GetName()), the value it holds (GetValue(): a parameter or the
    /// text of a text row) and its row (b()/GetRow()).
    /// </summary>
    public class BoundField
    {
        private readonly string name;
        private readonly ItemBase value;
        private readonly a.BindingRow row;

        public BoundField(string name, ItemBase value, a.BindingRow row)
        {
            this.name = name;
            this.value = value;
            this.row = row;
        }

        public string GetName() => name;

        public ItemBase GetValue() => value;

        public a.BindingRow b() => row;

        public a.BindingRow GetRow() => row;
    }
}
