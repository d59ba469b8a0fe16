/*
 * Links a named parameter of an owner model object to an expression and writes that expression
 * into a coordinate-system connector parameter or a 3D fragment variable. UseVariable chooses the
 * form. When it is true, MeasureSpec.CreateConstant is used with a Variable(document, true),
 * stored as a text value on an LCS. When it is false, MeasureSpec.Create is used with a
 * Variable(document), stored as a real value. The expression is always built from the owner's
 * ObjectId and base.Name(). The slot it is written to is this.Name(), which starts equal to the
 * base name but can be changed separately.
 */
namespace App.Fragments
{
    using Dimensioning;
    using JetBrains.Annotations;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using a;
    using A;

    /// <summary>
    /// Параметр
    /// </summary>
    public class LinkedParameter : ObjectLink
    {
        /// <summary>
        /// Hides rather than overrides ObjectLink.Name, so code that holds an ObjectLink reference
        /// still gets the name given to the base constructor.
        /// </summary>
        public new string Name()
        {
            return this.name;
        }

        public new void Name(string value)
        {
            this.name = value;
        }

        public bool UseVariable()
        {
            return this.useVariable;
        }

        public void UseVariable(bool value)
        {
            this.useVariable = value;
        }

        [NotNull]
        private string name;

        private bool useVariable;

        /// <inheritdoc />
        public LinkedParameter([NotNull] string name, [CanBeNull] ModelObject modelObject) : base(name, modelObject)
        {
            this.UseVariable(false);
            this.Name(name);
        }

        /// <summary>
        /// Записать параметр в СК
        /// </summary>
        /// <param name="lcs">СК</param>
        public void ApplyToLcs([NotNull] LCS lcs)
        {
            ConnectorParameters connectorParameters = lcs.ChangeConnectorParameters();
            if (this.UseVariable())
            {
                // The key uses base.Name(), while the connector entry is addressed by this.Name().
                // The two differ only after Name(string) has been called.
                var transaction = global::App.Controls.MeasureSpec.CreateConstant(this.Owner().ObjectId.ToString(), base.Name());
                connectorParameters.SetTextValue(this.Name(),
                    new Variable(lcs.Document, true)
                    {
                        Expression = transaction.ToString()
                    });
            }
            else
            {
                var transaction = global::App.Controls.MeasureSpec.Create(this.Owner().ObjectId.ToString(), base.Name());
                connectorParameters.SetRealValue(this.Name(),
                    new Variable(lcs.Document)
                    {
                        Expression = transaction.ToString()
                    });
            }
        }

        /// <summary>
        /// Записать параметр фрагмента
        /// </summary>
        /// <param name="fragment">фрагмент</param>
        public void ApplyToFragment([NotNull] Fragment3D fragment)
        {
            // If the fragment has no variable with this name, the method returns without changes.
            var parameter = AttributeFinder.GetFragmentVariableValue(fragment, this.Name(), true, false, true);
            if (parameter == null)
            {
                return;
            }
            if (this.UseVariable())
            {
                var transaction = global::App.Controls.MeasureSpec.CreateConstant(this.Owner().ObjectId.ToString(), base.Name());
                parameter.Set(
                    new Variable(fragment.Document, true)
                    {
                        Expression = transaction.ToString()
                    });
            }
            else
            {
                var transaction = global::App.Controls.MeasureSpec.Create(this.Owner().ObjectId.ToString(), base.Name());
                parameter.Set(
                    new Variable(fragment.Document)
                    {
                        Expression = transaction.ToString()
                    });
            }
        }

        /// <summary>
        /// Выражение параметра
        /// </summary>
        public new global::App.Controls.MeasureSpec BuildKey()
        {
            global::App.Controls.MeasureSpec parameter = global::App.Controls.MeasureSpec.Create(this.Owner().ObjectId.ToString(), base.Name());
            if (this.UseVariable())
            {
                parameter = global::App.Controls.MeasureSpec.CreateConstant(this.Owner().ObjectId.ToString(), base.Name());
            }
            return parameter;
        }

        /// <summary>
        /// Создать переменную с выражением параметра
        /// </summary>
        /// <param name="document">документ</param>
        public Parameter CreateParameter([NotNull] Document document)
        {
            global::App.Controls.MeasureSpec transaction = this.BuildKey();
            Variable parameter = !this.UseVariable() ? new Variable(document) : new Variable(document, true);
            parameter.Expression = transaction.ToString();
            return parameter;
        }
    }
}
