using System.Collections.Generic;
using TFlex.Model;

namespace g
{
    /// <summary>
    /// The attributes a placement writes on the fragment it makes (FragmentConverter passes
    /// an empty bag, or the attributes of a fragment taken by OperationAttributes.Create),
    /// with whether the placement carries a parameter set.
    /// </summary>
    internal class AttributeBag
    {
        private readonly List<ModelAttribute> attributes = new List<ModelAttribute>();

        public AttributeBag()
        {
        }

        public AttributeBag(IEnumerable<ModelAttribute> attributes)
        {
            this.attributes.AddRange(attributes);
        }

        public bool HasParameters { get; private set; }

        public void SetHasParameters(bool value) => HasParameters = value;

        /// <summary>Writes the bag's whole-number, real and text attributes on the object.</summary>
        public void WriteTo(ModelObject target)
        {
            Attributes targetAttributes = target.GetAttributes();
            foreach (ModelAttribute attribute in attributes)
            {
                if (attribute.Type == AttributeType.Int)
                    targetAttributes.SetIntAttribute(attribute.Name, (int)attribute.Value);
                else if (attribute.Type == AttributeType.Real)
                    targetAttributes.SetRealAttribute(attribute.Name, (double)attribute.Value);
                else if (attribute.Type == AttributeType.Text)
                    targetAttributes.SetTextAttribute(attribute.Name, (string)attribute.Value);
            }
        }
    }
}
