/*
 * Returns fixed text keys and one folder path. FragmentFolder joins the directory of the assembly
 * holding ApplicationHost with a subfolder named after the property, and Logger.A builds a
 * connection's fragment file path from it. Every other property returns its own name through
 * nameof, so renaming a property also changes the text it returns. The three nested enums number
 * their members by position from zero, so inserting or reordering members shifts their values.
 */
namespace h
{
    /// <summary>
    /// The files a rod connection is built from: the fragment files and preview models the builder and
    /// the properties windows load (hidden names: each returns its own name), and the
    /// designation codes of the standards the connection parts follow (their callers use names of
    /// several forms; each enum holds each name used).
    /// </summary>
    public static class ApplicationHost
    {
        /// <summary>The folder of the rod connections' fragment files: beside the plug-in's assembly (as 004's library parts lie).</summary>
        public static string FragmentFolder => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(ApplicationHost).Assembly.Location) ?? string.Empty, nameof(FragmentFolder));

        public static string Application => nameof(Application);

        /// <summary>
        /// Several of these keys differ only by letter case (amn and amN, amc and amC, amD and amd,
        /// amI and ami, amJ and amj, amQ and amq), so any lookup keyed by them has to compare
        /// case-sensitively or these pairs collide.
        /// </summary>
        public static string amr => nameof(amr);

        public static string amn => nameof(amn);

        public static string amc => nameof(amc);

        public static string amD => nameof(amD);

        public static string amE => nameof(amE);

        public static string amd => nameof(amd);

        public static string amb => nameof(amb);

        public static string amC => nameof(amC);

        public static string amI => nameof(amI);

        public static string ami => nameof(ami);

        public static string amJ => nameof(amJ);

        public static string amj => nameof(amj);

        public static string amK => nameof(amK);

        public static string amQ => nameof(amQ);

        public static string RodImage => nameof(RodImage);

        public static string ActiveModel => nameof(ActiveModel);

        public static string Instance => nameof(Instance);

        public static string amq => nameof(amq);

        public static string amN => nameof(amN);

        public static string amt => nameof(amt);

        /// <summary>
        /// The size label keys come in three groups: six for the first, four for the second and
        /// four for the third.
        /// </summary>
        public static string FirstSizeLabel1 => nameof(FirstSizeLabel1);

        public static string FirstSizeLabel2 => nameof(FirstSizeLabel2);

        public static string FirstSizeLabel3 => nameof(FirstSizeLabel3);

        public static string FirstSizeLabel4 => nameof(FirstSizeLabel4);

        public static string FirstSizeLabel5 => nameof(FirstSizeLabel5);

        public static string FirstSizeLabel6 => nameof(FirstSizeLabel6);

        public static string SecondSizeLabel1 => nameof(SecondSizeLabel1);

        public static string SecondSizeLabel2 => nameof(SecondSizeLabel2);

        public static string SecondSizeLabel3 => nameof(SecondSizeLabel3);

        public static string SecondSizeLabel4 => nameof(SecondSizeLabel4);

        public static string ThirdSizeLabel1 => nameof(ThirdSizeLabel1);

        public static string ThirdSizeLabel2 => nameof(ThirdSizeLabel2);

        public static string ThirdSizeLabel3 => nameof(ThirdSizeLabel3);

        public static string ThirdSizeLabel4 => nameof(ThirdSizeLabel4);

        /// <summary>
        /// Members run from 0 to 8 by position, so none is 5 and ISO is 6.
        /// </summary>
        public enum DesignationCode
        {
            Secondary,
            Closed,
            Rod,
            Beam,
            Solid,
            none,
            ISO,
            Unc,
            ISOnot
        }

        /// <summary>
        /// The same names take other values here than in the sibling enums: Secondary is 2 here, 0
        /// in DesignationCode and 1 in DesignationCodeB. A number cast from one enum to another
        /// therefore lands on a different name.
        /// </summary>
        public enum DesignationCodeA
        {
            Primary,
            Tertiary,
            Secondary,
            Thread,
            WeldGost16037Custom,
            WeldGost16037,
            Rod,
            Steel,
            Timber,
            SNiP,
            CP,
            SP,
            Standard,
            Light,
            Heavy,
            Unc,
            ISO,
            ISO2,
            Extended,
            Black
        }

        /// <summary>
        /// Members run from 0 to 13, so ISO is 12 here, against 6 in DesignationCode and 16 in
        /// DesignationCodeA.
        /// </summary>
        public enum DesignationCodeB
        {
            Primary,
            Secondary,
            Thread,
            WeldGost16037,
            Rod,
            Profile,
            TensileStrength,
            DesignResistance,
            Narrow,
            Wide,
            none,
            Unc,
            ISO,
            ISOnot
        }
    }
}
