namespace Configuration
{
    /// <summary>
    /// The configuration window's icon keys, hidden strings: each returns its
    /// own name; ImageLoader gives a blank placeholder for each.
    /// </summary>
    internal static class IconKeys
    {
        /// <summary>
        /// Each key returns its own identifier through nameof, so renaming a method changes the key
        /// string.
        /// </summary>
        public static string Bolt0() => nameof(Bolt0);
        public static string Bolt1() => nameof(Bolt1);
        /// <summary>
        /// The members are in string order, with Bolt10 before Bolt2, and there is no Bolt13, so
        /// code that builds a key from a number must not expect one.
        /// </summary>
        public static string Bolt10() => nameof(Bolt10);
        public static string Bolt11() => nameof(Bolt11);
        public static string Bolt12() => nameof(Bolt12);
        public static string Bolt14() => nameof(Bolt14);
        public static string Bolt15() => nameof(Bolt15);
        public static string Bolt16() => nameof(Bolt16);
        public static string Bolt2() => nameof(Bolt2);
        public static string Bolt3() => nameof(Bolt3);
        public static string Bolt4() => nameof(Bolt4);
        public static string Bolt5() => nameof(Bolt5);
        public static string Bolt6() => nameof(Bolt6);
        public static string Bolt7() => nameof(Bolt7);
        public static string Bolt8() => nameof(Bolt8);
        public static string Bolt9() => nameof(Bolt9);
        public static string BoltDefault() => nameof(BoltDefault);
        public static string EmptyPart() => nameof(EmptyPart);
        /// <summary>
        /// The hole keys cover 4 shapes, each blind or through and each plain or threaded, which
        /// makes 16 keys.
        /// </summary>
        public static string HoleCounterboredBlind() => nameof(HoleCounterboredBlind);
        public static string HoleCounterboredBlindThreaded() => nameof(HoleCounterboredBlindThreaded);
        public static string HoleCounterboredThrough() => nameof(HoleCounterboredThrough);
        public static string HoleCounterboredThroughThreaded() => nameof(HoleCounterboredThroughThreaded);
        public static string HoleCountersunkBlind() => nameof(HoleCountersunkBlind);
        public static string HoleCountersunkBlindThreaded() => nameof(HoleCountersunkBlindThreaded);
        public static string HoleCountersunkThrough() => nameof(HoleCountersunkThrough);
        public static string HoleCountersunkThroughThreaded() => nameof(HoleCountersunkThroughThreaded);
        public static string HoleCylindricalBlind() => nameof(HoleCylindricalBlind);
        public static string HoleCylindricalBlindThreaded() => nameof(HoleCylindricalBlindThreaded);
        public static string HoleCylindricalThrough() => nameof(HoleCylindricalThrough);
        public static string HoleCylindricalThroughThreaded() => nameof(HoleCylindricalThroughThreaded);
        public static string HoleSteppedBlind() => nameof(HoleSteppedBlind);
        public static string HoleSteppedBlindThreaded() => nameof(HoleSteppedBlindThreaded);
        public static string HoleSteppedThrough() => nameof(HoleSteppedThrough);
        public static string HoleSteppedThroughThreaded() => nameof(HoleSteppedThroughThreaded);
        /// <summary>
        /// Nut keys run from 1 to 9, and only Nut6 and Nut7 have HeadSide forms.
        /// </summary>
        public static string Nut1() => nameof(Nut1);
        public static string Nut2() => nameof(Nut2);
        public static string Nut3() => nameof(Nut3);
        public static string Nut4() => nameof(Nut4);
        public static string Nut5() => nameof(Nut5);
        public static string Nut6() => nameof(Nut6);
        public static string Nut6HeadSide() => nameof(Nut6HeadSide);
        public static string Nut7() => nameof(Nut7);
        public static string Nut7HeadSide() => nameof(Nut7HeadSide);
        public static string Nut8() => nameof(Nut8);
        public static string Nut9() => nameof(Nut9);
        public static string NutDefault() => nameof(NutDefault);
        public static string Screw() => nameof(Screw);
        public static string Stud() => nameof(Stud);
        public static string UndefinedLength() => nameof(UndefinedLength);
        /// <summary>
        /// Washer1 is the only numbered washer key, and it has a HeadSide form as well.
        /// </summary>
        public static string Washer1() => nameof(Washer1);
        public static string Washer1HeadSide() => nameof(Washer1HeadSide);
        public static string WasherDefault() => nameof(WasherDefault);
    }
}
