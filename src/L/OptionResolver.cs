using System.Collections.Generic;
using System.Linq;
using D;

namespace L
{
    /// <summary>
    /// The option lists of the stairs editor's stringer pages (its callers offer
    /// each list's names for an additional and a support beam and keep the chosen value): the catalogue profiles the
    /// model context holds, by name, their ids as values. Resolve(key) is the list under a key (both keys are hidden
    /// strings and name the same profiles).
    /// </summary>
    public class OptionResolver
    {
        private readonly ModelContext context;

        public OptionResolver(ModelContext context)
        {
            this.context = context;
        }

        public Option Resolve(string key) => new Option(context);

        /// <summary>One option list.</summary>
        public class Option
        {
            private readonly ModelContext context;

            public Option(ModelContext context)
            {
                this.context = context;
            }

            public IDictionary<string, string> GetValue()
            {
                var values = new Dictionary<string, string>();
                foreach (var profile in context.GetProfiles().Where(p => !string.IsNullOrEmpty(p.Description?.Name)))
                    values[profile.Description.Name] = profile.Guid.ToString();
                return values;
            }
        }
    }
}
