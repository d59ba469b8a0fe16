using System.Collections.Generic;
using System.IO;

namespace App.Extrusion
{
    /// <summary>
    /// A bend's segments and their joints (049's BendOperation adds one entry a
    /// segment, sets how each is joined, and stores them with its data: count, then each entry's join type, fragment ids
    /// and four angles).
    /// </summary>
    public class LcsStore : ILcsHolder
    {
        private readonly List<LcsEntry> entries = new List<LcsEntry>();

        /// <summary>A new segment entry joining the fragments, with its join type (-1: none yet).</summary>
        public void Add(uint[] ids, int joinType)
        {
            entries.Add(new LcsEntry(entries.Count, ids, (JoinMode)joinType));
        }

        public List<LcsEntry> GetEntries() => entries;

        /// <summary>The entry of the segment; null past the last.</summary>
        public LcsEntry GetEntry(int index) => index >= 0 && index < entries.Count ? entries[index] : null;

        public void SetJoinType(int index, JoinMode joinType)
        {
            LcsEntry entry = GetEntry(index);
            if (entry != null)
                entry.JoinType = joinType;
        }

        public void Write(Stream stream)
        {
            var writer = new BinaryWriter(stream);
            writer.Write(entries.Count);
            foreach (LcsEntry entry in entries)
            {
                writer.Write((int)entry.GetJoinType());
                writer.Write(entry.GetIds().Count);
                foreach (uint id in entry.GetIds())
                    writer.Write(id);
                writer.Write(entry.GetAngles().GetStartMiter());
                writer.Write(entry.GetAngles().GetStartTwist());
                writer.Write(entry.GetAngles().GetEndMiter());
                writer.Write(entry.GetAngles().GetEndTwist());
            }
            writer.Flush();
        }

        public void Read(Stream stream)
        {
            entries.Clear();
            var reader = new BinaryReader(stream);
            if (stream.Position >= stream.Length)
                return;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var joinType = (JoinMode)reader.ReadInt32();
                var ids = new uint[reader.ReadInt32()];
                for (int k = 0; k < ids.Length; k++)
                    ids[k] = reader.ReadUInt32();
                var entry = new LcsEntry(i, ids, joinType);
                entry.GetAngles().SetStartMiter(reader.ReadDouble());
                entry.GetAngles().SetStartTwist(reader.ReadDouble());
                entry.GetAngles().SetEndMiter(reader.ReadDouble());
                entry.GetAngles().SetEndTwist(reader.ReadDouble());
                entries.Add(entry);
            }
        }
    }
}
