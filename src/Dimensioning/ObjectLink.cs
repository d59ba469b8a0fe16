/*
 * Pairs a model object with a name and turns them into a key string. The key is built by passing
 * the owner's ObjectId text and the name to MeasureSpec.Create. The getters are virtual and the
 * setters are protected, and both setters are called once from the constructor.
 */
namespace Dimensioning
{
    using a;
    using TFlex.Model;

    public class ObjectLink
    {
        public virtual ModelObject Owner()
        {
            return this.owner;
        }

        protected virtual void Owner(ModelObject value)
        {
            this.owner = value;
        }

        public virtual string Name()
        {
            return this.name;
        }

        protected virtual void Name(string value)
        {
            this.name = value;
        }

        public ObjectLink(string name, ModelObject modelObject)
        {
            this.Owner(modelObject);
            this.Name(name);
        }

        public virtual string BuildKey()
        {
            return global::App.Controls.MeasureSpec.Create(this.Owner().ObjectId.ToString(), this.Name()).ToString();
        }

        private ModelObject owner;

        private string name;
    }
}
