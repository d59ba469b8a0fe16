/*
 * Runs a profile search as a WPF command. The caller fills a ProfileFilterContext with search
 * text, standard, material name, two filter enums and an optional predicate, passes it to Execute,
 * then reads GetResult. Execute turns the enums into nullable flags, queries the repository given
 * at construction, applies the predicate and wraps each matching SteelSection in a new
 * BeamProfileViewModel. Until Execute has run on a context, its result stays null.
 */
using System.Linq;
using Profiles;

namespace Commands2
{
    internal class ProfileFilterCommand : global::System.Windows.Input.ICommand
    {
        public event global::System.EventHandler CanExecuteChanged;
        readonly global::Profiles.IRecordRepository settings;
        public ProfileFilterCommand(global::Profiles.IRecordRepository settings)
        {
            this.settings = settings;
        }
        /// <summary>
        /// True only for a ProfileFilterContext argument; null or any other type makes the command
        /// unavailable, and Execute ignores such arguments the same way.
        /// </summary>
        public bool CanExecute(object a)
        {
            return a is global::Commands2.ProfileFilterContext;
        }
        public void Execute(object a)
        {
            if (a is global::Commands2.ProfileFilterContext context)
            {
                // An enum left at its default value means no filter and becomes null; any other
                // value becomes true only for Alternate, so a non-default value other than
                // Alternate asks for false.
                var favorite = context.GetFavoriteFilter() != default(global::BeamProfileCatalogUi.StandardFilter) ? context.GetFavoriteFilter() == global::BeamProfileCatalogUi.StandardFilter.Alternate : null as bool?;
                // Same mapping for the kind filter: the default value gives null, Detailed gives
                // true and any other value gives false.
                var detailed = context.GetKindFilter() != default(global::BeamProfileCatalogUi.TypeFilter) ? context.GetKindFilter() == global::BeamProfileCatalogUi.TypeFilter.Detailed : null as bool?;
                var profiles = (this.settings.Search(context.GetSearchText(), context.GetStandard(), context.GetMaterialName(), favorite, detailed));
                // A null predicate keeps every repository hit.
                if (context.GetPredicate() != null)
                {
                    profiles = profiles.Where(context.GetPredicate());
                }
                // Select, and Where when applied, are deferred, so the result holds a query: the
                // predicate runs and fresh view models are built each time GetProfiles is
                // enumerated, not here.
                context.SetResult(new ProfileSearchResult(profiles.Select(profile => new global::WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain.BeamProfileViewModel(profile))));
            }
        }
    }
    internal class ProfileFilterContext
    {
        readonly global::System.String searchText;
        readonly global::System.String standard;
        readonly global::System.String materialName;
        readonly global::BeamProfileCatalogUi.StandardFilter favoriteFilter;
        readonly global::BeamProfileCatalogUi.TypeFilter kindFilter;
        readonly global::System.Func<global::Status.SteelSection, bool> predicate;
        /// <summary>
        /// Only mutable field; it is null until Execute writes it through SetResult.
        /// </summary>
        global::Commands2.ProfileSearchResult result;
        public ProfileFilterContext(global::System.String searchText, global::System.String standard, global::System.String materialName, global::BeamProfileCatalogUi.StandardFilter favoriteFilter, global::BeamProfileCatalogUi.TypeFilter kindFilter, global::System.Func<global::Status.SteelSection, bool> predicate)
        {
            this.searchText = searchText;
            this.standard = standard;
            this.materialName = materialName;
            this.favoriteFilter = favoriteFilter;
            this.kindFilter = kindFilter;
            this.predicate = predicate;
        }
        public System.String GetSearchText()
        {
            return this.searchText;
        }
        public System.String GetStandard()
        {
            return this.standard;
        }
        public System.String GetMaterialName()
        {
            return this.materialName;
        }
        public global::BeamProfileCatalogUi.StandardFilter GetFavoriteFilter()
        {
            return this.favoriteFilter;
        }
        public global::BeamProfileCatalogUi.TypeFilter GetKindFilter()
        {
            return this.kindFilter;
        }
        public System.Func<global::Status.SteelSection, bool> GetPredicate()
        {
            return this.predicate;
        }
        public global::Commands2.ProfileSearchResult GetResult()
        {
            return this.result;
        }
        void AssignResult(ProfileSearchResult value)
        {
            this.result = value;
        }
        /// <summary>
        /// Internal, so only code in this assembly, such as ProfileFilterCommand, can store the
        /// result; it forwards to the private AssignResult.
        /// </summary>
        internal void SetResult(global::Commands2.ProfileSearchResult value)
        {
            this.AssignResult(value);
        }
    }
    internal class ProfileSearchResult
    {
        readonly global::System.Collections.Generic.IEnumerable<global::WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain.BeamProfileViewModel> profiles;
        public global::System.Collections.Generic.IEnumerable<global::WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain.BeamProfileViewModel> GetProfiles()
        {
            return this.profiles;
        }
        public ProfileSearchResult(global::System.Collections.Generic.IEnumerable<global::WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain.BeamProfileViewModel> profiles)
        {
            this.profiles = profiles;
        }
    }
}
