using CustomProfile = Status.SteelSection;
using TFlex.Model;

namespace DocumentAccess
{
    /// <summary>
    /// Represents a source of profile documents.
    /// </summary>
    public interface IDocumentSource
    {
        /// <summary>
        /// Loads a document of a profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <param name="flag">The load flag.</param>
        /// <returns>The document.</returns>
        Document Load(CustomProfile profile, bool flag);

        /// <summary>
        /// Loads a document of a profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>The document.</returns>
        Document Load(CustomProfile profile);
    }
}
