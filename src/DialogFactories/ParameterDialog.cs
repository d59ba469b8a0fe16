using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DialogFactories
{
    /// <summary>
    /// A modal dialog listing named parameters: each added value is shown in
    /// a property grid; the bolt (FragmentParams) is edited on a copy. On OK, Result holds the edited values: each of
    /// its properties takes the added value of its type.
    /// </summary>
    public class ParameterDialog<T> where T : class, new()
    {
        private readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

        public T Result { get; private set; }

        public void AddParameter(string name, object value)
        {
            if (value is BoltVariables.FragmentParams fragment)
                value = fragment.Copy();
            this.parameters.Add(new KeyValuePair<string, object>(name, value));
        }

        public bool? ShowDialog()
        {
            using (var form = new Form { Text = typeof(T).Name, Width = 480, Height = 480, StartPosition = FormStartPosition.CenterParent })
            {
                var tabs = new TabControl { Dock = DockStyle.Fill };
                foreach (KeyValuePair<string, object> parameter in this.parameters)
                {
                    var page = new TabPage(parameter.Key);
                    page.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = parameter.Value });
                    tabs.TabPages.Add(page);
                }
                var ok = new Button { Text = nameof(DialogResult.OK), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(tabs);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
            }
            this.Result = this.Collect();
            return true;
        }

        /// <summary>The result: each of its properties takes the added value of its type.</summary>
        public T Collect()
        {
            var result = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite))
            {
                object value = this.parameters.Select(p => p.Value).FirstOrDefault(v => v != null && property.PropertyType.IsInstanceOfType(v));
                if (value != null)
                    property.SetValue(result, value);
            }
            return result;
        }
    }
}
