/*
 * Wraps a catalogue steel section with a path and name that are set after creation; a single
 * static slot holds whichever storage was last made current, until Shutdown empties it.
 */
using Status;

namespace j
{
    /// <summary>
    /// The profile storage the plug-in works with; one is current at a time.
    /// </summary>
    public class ProfileStorage
    {
        /// <summary>
        /// Null until SetCurrent is called, and null again after Shutdown.
        /// </summary>
        private static ProfileStorage current;

        private readonly SteelSection profileType;
        private string path;
        private string name;

        /// <summary>
        /// Private, so instances come only from FromProfileType.
        /// </summary>
        private ProfileStorage(SteelSection profileType)
        {
            this.profileType = profileType;
        }

        public static ProfileStorage FromProfileType(SteelSection profileType) => new ProfileStorage(profileType);

        public void SetPath(string value) => path = value;

        public void SetName(string value) => name = value;

        public static void SetCurrent(ProfileStorage storage) => current = storage;

        public static void Shutdown() => current = null;
    }
}
