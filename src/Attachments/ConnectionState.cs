using System.Collections.Generic;
using System.Linq;

namespace Attachments
{
    /// <summary>
    /// The bolt array of a connection while its mating parts are collected: the rows (sections of parts) it has, its
    /// fragment with one hole per section, the rows of holes, the parameters built from the picks, the mark it tracks,
    /// and whether a threaded part (the fragment's own node) was found.
    /// </summary>
    public class ConnectionState
    {
        private readonly List<HoleRow> holeRows = new List<HoleRow>();
        private readonly ReferenceHandle mark = new ReferenceHandle();
        private readonly AssemblyAxis assembly = new AssemblyAxis();
        private BoltFragment fragment = new BoltFragment(new[] { new HoleEntry() }, 0.0);
        private ConnectionParameters parameters = new ConnectionParameters(new Dictionary<int, ulong[]>());
        private bool threadedPart;

        public ConnectionState()
        {
            AddRows(2);
        }

        /// <summary>The number of rows (sections of parts).</summary>
        public int GetSectionCount() => parameters.Sections.Count;

        /// <summary>The fragment.</summary>
        public BoltFragment GetFragment() => fragment;

        /// <summary>Replaces the fragment.</summary>
        public void SetFragment(BoltFragment value) => fragment = value;

        /// <summary>
        /// Takes the parameters built from the picks; the rows of holes grow to one more than the holes of the
        /// sections (a row on each side of every section).
        /// </summary>
        public void SetParameters(ConnectionParameters value)
        {
            parameters = value;
            AddRows(GetSectionCount() + 2 - holeRows.Count);
        }

        /// <summary>The parameters built from the picks.</summary>
        public ConnectionParameters GetParameters() => parameters;

        /// <summary>The rows of holes.</summary>
        public List<HoleRow> GetHoleRows() => holeRows;

        /// <summary>The assembly the connection is placed in.</summary>
        public AssemblyAxis GetAssemblyAxis() => assembly;

        /// <summary>The mark the connection tracks.</summary>
        public ReferenceHandle Mark => mark;

        /// <summary>Whether a threaded part was found.</summary>
        public bool HasThreadedPart() => threadedPart;

        /// <summary>Sets whether a threaded part was found.</summary>
        public void SetThreadedPart(bool value) => threadedPart = value;

        /// <summary>A part was removed: the threaded part found so far no longer holds.</summary>
        public void ClearThreadedPart()
        {
            threadedPart = false;
        }

        /// <summary>
        /// The sections changed by a removal: every hole is made anew (made, no bore, no machining, diameter kept).
        /// </summary>
        public void ResetHoles()
        {
            fragment = new BoltFragment(fragment.GetHoles().Select(hole =>
            {
                HoleEntry fresh = new HoleEntry();
                fresh.SetDiameter(hole.GetDiameter());
                return fresh;
            }).ToArray(), fragment.GetMajorAxisAngle());
        }

        private void AddRows(int count)
        {
            for (int i = 0; i < count; i++)
            {
                holeRows.Add(new HoleRow());
            }
        }
    }
}
