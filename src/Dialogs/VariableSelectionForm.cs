/*
 * Lets the user pick an existing model variable by name or type a new name and an expression. The
 * load handler fills the local variable list from the document and the name combo box from that
 * list. The key and button handlers only set DialogResult and close the form. The closing handler
 * then turns the chosen name into Result: an ExistingVariableSource when the combo text exactly
 * matches a loaded variable, otherwise a NewVariableSource. The caller reads Result after the
 * dialog returns and calls CreateVariable on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Dialogs
{
    /// <summary>
    /// Форма для выбора переменной в модели
    /// </summary>
    public partial class VariableSelectionForm : Form
    {
        /// <summary>
        /// Документ модели
        /// </summary>
        private Document document;

        /// <summary>
        /// Результат работы окна
        /// </summary>
        private IVariableSource result;

        /// <summary>
        /// Список переменных в модели
        /// </summary>
        private List<Variable> variables = new List<Variable>();

        /// <summary>
        /// The document may be null; the load handler then leaves both the list and the combo box
        /// empty.
        /// </summary>
        public VariableSelectionForm(Document document)
        {
            InitializeComponent();
            this.document = document;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Обработчик события открытия окна
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The value box starts disabled; only the Return handler on the combo box enables it,
            // once the typed name is not an existing variable.
            cmbName.Select();
            txtValue.Enabled = false;
            if (document == null)
            {
                return;
            }
            // Clearing the list keeps it from holding duplicates if the load handler runs more
            // than once.
            variables.Clear();
            try
            {
                foreach (Variable variable in document.GetVariables())
                {
                    variables.Add(variable);
                }
            }
            catch (Exception ex)
            {
                // An enumeration failure is reported to the document diagnostics instead of being
                // thrown, and any variables collected before it stay in the list.
                document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, ex.Message));
            }
            
            cmbName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbName.AutoCompleteSource = AutoCompleteSource.ListItems;
            // Nameless variables stay in the list but never reach the combo box, so they cannot be
            // chosen by name. The combo box is sorted, so the item order does not follow the
            // document order.
            variables.ForEach(AddExistingVariable);
        }

        /// <summary>
        /// Добавление существующих переменных в комбобокс
        /// </summary>
        /// <param name="var">Переменная для добавления</param>
        private void AddExistingVariable(Variable var)
        {
            if (!string.IsNullOrEmpty(var.Name))
            {
                cmbName.Items.Add(var.Name);
            }
        }

        /// <summary>
        /// Обработчик кнопки клавиатуры "Ввод"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            string name = cmbName.Text;
            // The value box is reset on every key release in the combo box, so editing the name
            // discards any value typed earlier.
            txtValue.Text = ResourceStrings.CachedText004();
            if (e.KeyCode != Keys.Return)
            {
                return;
            }
            if (!string.IsNullOrEmpty(name))
            {
                // The match is an exact, case-sensitive comparison against the loaded variables.
                // An unknown name keeps the dialog open and moves focus to the value box, where
                // Return confirms the new variable.
                Variable existingVar = variables.Find(v => v.Name == name);
                if (existingVar == null)
                {
                    txtValue.Text = ResourceStrings.CachedText004();
                    txtValue.Enabled = true;
                    txtValue.Select();
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void InputFormKeyUhandler(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, this form-level handler sees key releases from every control, so
            // Escape cancels from anywhere.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        private void Dialog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Обработчик закрытия окна
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // The lookup is repeated here because the create button and the value box close
                // the form without checking the name. For example, an unknown name with the value
                // "5" produces a NewVariableSource with that name and expression "5". A cancelled
                // dialog leaves Result null.
                Variable existingVar = variables.Find(v => v.Name == cmbName.Text);
                if (existingVar != null)
                {
                    result = new ExistingVariableSource(existingVar);
                    return;
                }
                result = new NewVariableSource(cmbName.Text, txtValue.Text);
            }
        }

        /// <summary>
        /// Обработчик кнопки "Создать"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // The name is not checked here; the closing handler decides between an existing and a
            // new variable.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Обработчик кнопки "Отмена"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Результаты

        /// <summary>
        /// Интерфейс результата работы формы использования переменной
        /// </summary>
        public interface IVariableSource
        {
            string Name { get; }

            /// <summary>
            /// Implementations return a variable usable in the given document, either an existing
            /// one or one created on demand.
            /// </summary>
            Variable CreateVariable(Document document);
        }

        /// <summary>
        /// Результат работы формы - новая переменная
        /// </summary>
        private class NewVariableSource : IVariableSource
        {
            private string name;
            private string expression;

            public string Name
            {
                get { return name; }
            }

            public Variable CreateVariable(Document document)
            {
                bool ownsChanging = false;
                Variable result = null;
                // A change block is opened only when none is active, so the call can run inside a
                // caller's block without ending it early.
                if (!document.IsChanging())
                {
                    document.BeginChanges(ResourceStrings.LookupString4436());
                    ownsChanging = true;
                }
                try
                {
                    if (!string.IsNullOrEmpty(expression))
                    {
                        double val = 0;
                        // The expression is tried as a number first, using the current culture.
                        // For example, "12" gives a numeric variable of 12.0, while "a+1" is kept
                        // as an expression variable.
                        result = double.TryParse(expression, out val) ?
                            new Variable(document, name, val):
                            new Variable(document, name, expression);
                    }
                    else
                    {
                        // An empty expression creates the variable with the value 0.0.
                        result = new Variable(document, name, 0.0);
                    }
                }
                catch (Exception)
                {
                    // If a Variable constructor throws, a block this method opened is cancelled.
                    if (ownsChanging) document.CancelChanges();
                    throw;
                }
                // The block is ended only by the call that opened it.
                if (ownsChanging) document.EndChanges();
                return result;
            }

            /// <summary>
            /// Конструктор
            /// </summary>
            /// <param name="name">Имя переменной</param>
            /// <param name="exp">Выражение переменной</param>
            public NewVariableSource(string name, string exp)
            {
                this.name = name;
                expression = exp;
            }
        }

        /// <summary>
        /// Результат работы формы - использование уже существующей переменной
        /// </summary>
        private class ExistingVariableSource : IVariableSource
        {
            private Variable variable;

            public string Name
            {
                get
                {
                    if (variable != null)
                    {
                        return variable.Name;
                    }
                    // A null variable yields a resource string instead of a name.
                    return ResourceStrings.LookupString4437();
                }
            }

            public Variable CreateVariable(Document document)
            {
                // The document argument is ignored because the variable already exists.
                return variable;
            }

            /// <summary>
            /// Конструктор
            /// </summary>
            /// <param name="variable">Используемая переменная</param>
            public ExistingVariableSource(Variable variable)
            {
                this.variable = variable;
            }
        }

        /// <summary>
        /// Свойство формы - результат работы
        /// </summary>
        public IVariableSource Result
        {
            // This is null until the form has closed with OK.
            get { return result; }
        }
        #endregion
    }

}
