using System;
using Status;

namespace a
{
    /// <summary>
    /// A steel section of the catalogue as the sketch builder takes it: its id, its GUID, the file of
    /// its drawing, its description and its dimensions.
    /// </summary>
    public class SectionRecord
    {
        public SectionRecord(int id, Guid guid, string filePath)
        {
            Id = id;
            Guid = guid;
            FilePath = filePath;
        }

        public int Id { get; }

        public Guid Guid { get; }

        public string FilePath { get; }

        public SectionDescription Description { get; set; }

        public SectionDimensions Dimensions { get; set; }
    }
}
