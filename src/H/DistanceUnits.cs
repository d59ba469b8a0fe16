namespace H
{
    /// <summary>
    /// The numbers of the bolt-layout drawing for a mode and an insert position (the slotted-hole
    /// panel writes them where the linear panel writes the array's kind number and
    /// its insert position's two numbers).
    /// </summary>
    public static class DistanceUnits
    {
        public static int A(BoltEnums.BoltArrayMode mode) => (int)mode;

        public static int A(BoltLayouts.AlignmentSetting position) => position.b();

        public static int a(BoltLayouts.AlignmentSetting position) => position.C();
    }
}
