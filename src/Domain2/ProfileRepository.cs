using DocumentAccess;
using Status;

namespace Domain2
{
    /// <summary>
    /// The user's custom profiles as the catalogue window's context menu edits them (its callers name it d.ProfileRepository, d an alias of this namespace): 033's
    /// document handler under the window's names: A edits the profile's description (its edit window), B asks and
    /// deletes it (false when the user declines), a opens its drawing for editing (saved when the drawing closes).
    /// </summary>
    internal class ProfileRepository
    {
        private readonly IDocumentHandler handler;

        public ProfileRepository(IDocumentHandler handler)
        {
            this.handler = handler;
        }

        public void A(SteelSection profile) => handler.Attach(profile);

        public bool B(SteelSection profile) => handler.Contains(profile);

        public void a(SteelSection profile) => handler.Detach(profile);
    }
}
