using System.Collections.Generic;
using System.Linq;
using Sessions;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Attachments
{
    /// <summary>
    /// Keeps a bolt array in step with what was picked: the mark it tracks, the parameters built from the picks, and the
    /// fragment merged with them.
    /// </summary>
    public static class ChangeTracker
    {
        /// <summary>The mark the connection tracks.</summary>
        public static ReferenceHandle GetMark(ConnectionState state) => state.Mark;

        /// <summary>
        /// Applies the tracked mark to the array before a part joins: the first section's hole (the bolt's own) takes
        /// the thread diameter.
        /// </summary>
        public static void ApplyMark(ConnectionState state)
        {
            state.GetFragment().GetHoles()[0].SetDiameter(state.Mark.j().f().e().Value);
        }

        /// <summary>
        /// Builds the parameters from the picks: the mating parts still in the document (as 3D objects), grouped by
        /// section in section order.
        /// </summary>
        public static ConnectionParameters BuildParameters(Document document, List<ObjectLink> nodes, FaceSlot left, FaceSlot right, List<FragmentRecord> records)
        {
            IDictionary<int, ulong[]> sections = records
                .Where(record => document.GetObjectById((ObjectId)record.A()) is Object3D)
                .GroupBy(record => record.b())
                .OrderBy(group => group.Key)
                .ToDictionary(group => group.Key, group => group.Select(record => record.A()).ToArray());
            return new ConnectionParameters(sections);
        }

        /// <summary>
        /// Merges the fragment with the parameters: one hole for the bolt and one for each section; the holes it had keep
        /// their values, and so does the axis angle.
        /// </summary>
        public static BoltFragment MergeFragment(BoltFragment fragment, ConnectionParameters parameters)
        {
            HoleEntry[] holes = new HoleEntry[parameters.Sections.Count + 1];
            for (int i = 0; i < holes.Length; i++)
            {
                holes[i] = i < fragment.GetHoles().Length ? fragment.GetHoles()[i] : new HoleEntry();
            }
            return new BoltFragment(holes, fragment.GetMajorAxisAngle());
        }
    }
}
