using CustomProfile = Status.SteelSection;
namespace DocumentAccess
{
    /// <summary>
    /// Represents a handler of profile documents.
    /// </summary>
    public interface IDocumentHandler
    {
        /// <summary>
        /// Gets the current edit context.
        /// </summary>
        /// <returns>The edit context.</returns>
        ProfileEditContext GetCurrent();

        /// <summary>
        /// Attaches a profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        void Attach(CustomProfile profile);

        /// <summary>
        /// Detaches a profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        void Detach(CustomProfile profile);

        /// <summary>
        /// Determines whether a profile is held.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>True if the profile is held; otherwise, false.</returns>
        bool Contains(CustomProfile profile);

        /// <summary>
        /// Removes a profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        void Remove(CustomProfile profile);
    }
}
