using System.Collections.Generic;
using System.Linq;
using D;

namespace L
{
    /// <summary>
    /// The step elements the preset panels offer: the stair catalogue's
    /// elements the model context holds (011's catalogue), by designation.
    /// </summary>
    public class ChoiceProvider
    {
        private readonly ModelContext context;

        public ChoiceProvider(ModelContext context)
        {
            this.context = context;
        }

        public IEnumerable<ChoiceItem> GetChoices() => context.Elements().Select(element => new ChoiceItem { Name = element.Designation, Element = element }).ToList();
    }
}
