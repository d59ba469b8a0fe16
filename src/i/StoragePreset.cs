using System;
using System.Linq;
using D;
using j;

namespace i
{
    /// <summary>
    /// Names the profile type the profile storage starts from.
    /// </summary>
    public class StoragePreset
    {
        private readonly Profiles.IRecordRepository data;
        private Guid id;
        private string name;

        public StoragePreset(Profiles.IRecordRepository data)
        {
            this.data = data;
        }

        public void SetId(Guid value) => id = value;

        public void SetName(string value) => name = value;

        public string GetName() => name;

        /// <summary>
        /// The storage of the profile type with the preset's id, named after the preset; null when no such type is known.
        /// </summary>
        public ProfileStorage Load()
        {
            var profileType = data.Find(p => p.Guid == id).FirstOrDefault();
            if (profileType == null)
                return null;
            var storage = ProfileStorage.FromProfileType(profileType);
            storage.SetName(name);
            return storage;
        }
    }
}
