using System;
using Profiles;
using Status;

namespace D
{
    /// <summary>
    /// The profiles the documentation's export and cut-stock optimisation take their parts' sections from: 023's profile
    /// repository (the built-in catalogue and the user's), where a part's profile is found by its designation and
    /// standard.
    /// </summary>
    public class ExportContext
    {
        private readonly IRecordRepository repository;

        public ExportContext(IRecordRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// The catalogue profile of the designation (its name or abbreviation, in any case) of the standard (any when none
        /// is given); null when the catalogue holds none.
        /// </summary>
        public SteelSection Find(string designation, string standard)
        {
            if (string.IsNullOrWhiteSpace(designation))
                return null;
            return repository?.FindFirst(profile => profile.Description != null
                && (string.Equals(profile.Description.Name, designation, StringComparison.OrdinalIgnoreCase) || string.Equals(profile.Description.Abbreviation, designation, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(standard) || string.Equals(profile.Description.Standard, standard, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
