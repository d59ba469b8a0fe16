using App.Fragments;

namespace ParameterDialogs
{
    /// <summary>
    /// The parameter panel's names of a post document's end checks (ModelDocument.cmj/cmK, ValueSnapshot) and of its
    /// refresh. A toggle stores its end's state as a number (unchecked 1, checked 0) by A(double) and marks it set by
    /// clo: the snapshot's level and its flag, the value the document reads each end's check by (RecalculateAll: level 1
    /// = a checked-off end; UpdateCheckItems shows it).
    /// </summary>
    public static class CheckSnapshotNames
    {
        public static void A(this ValueSnapshot x, double value) => x.SetLevel((int)value);

        extension(ValueSnapshot x)
        {
            public bool clo { get => x.LevelIncluded; set => x.LevelIncluded = value; }
        }
    }
}
