/*
 * Converts text tokens into numbers, a flag and bend-setting enumeration values. The numeric
 * parsers use the invariant culture, so results do not depend on the machine's regional settings.
 * Each ParseKind method starts from a default value and compares the token with a fixed sequence
 * of StringTable entries using case-sensitive equality. The first match wins, and a token that
 * matches no entry leaves the default. The methods are independent and share no state.
 */
using System;
using System.Globalization;
using App.Text.Railings;
using Gui;

namespace App.Naming
{
    public static class TokenParser
    {
        /// <summary>
        /// NumberStyles.Any accepts surrounding whitespace, a leading or trailing sign,
        /// parentheses, thousands separators, an exponent and a currency symbol. Under the
        /// invariant culture '.' is the decimal point and ',' the group separator, so "1,234.5e1"
        /// gives 12345. Null throws ArgumentNullException and unparsable text throws
        /// FormatException.
        /// </summary>
        public static double ParseDouble(string j)
        {
            return double.Parse(j, NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Uses the same style and culture as ParseDouble, so "1,000" gives 1000. Values outside
        /// the Int32 range throw OverflowException, and unparsable text throws FormatException.
        /// </summary>
        public static int ParseInt(string j)
        {
            return int.Parse(j, NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Lowercases the token with invariant rules before comparing, so the input's letter case
        /// is ignored; a null token throws NullReferenceException.
        /// </summary>
        public static bool MatchesLowerInvariant(string j)
        {
            return j.ToLower(CultureInfo.InvariantCulture) == StringTable.GetString785();
        }

        /// <summary>
        /// Maps ten table entries to Option0 through Option9. The table indices are not in option
        /// order, so each pairing must be kept as written; any other token returns Undefined.
        /// </summary>
        public static BendConstants.CheckMode ParseKindA(string j)
        {
            var k = BendConstants.CheckMode.Undefined;

            if (j == StringTable.GetString786())
            {
                k = BendConstants.CheckMode.Option0;
            }
            else if (j == StringTable.GetString788())
            {
                k = BendConstants.CheckMode.Option1;
            }
            else if (j == StringTable.GetString791())
            {
                k = BendConstants.CheckMode.Option2;
            }
            else if (j == StringTable.GetString790())
            {
                k = BendConstants.CheckMode.Option3;
            }
            else if (j == StringTable.GetString792())
            {
                k = BendConstants.CheckMode.Option4;
            }
            else if (j == StringTable.GetString787())
            {
                k = BendConstants.CheckMode.Option5;
            }
            else if (j == StringTable.GetString796())
            {
                k = BendConstants.CheckMode.Option6;
            }
            else if (j == StringTable.GetString789())
            {
                k = BendConstants.CheckMode.Option7;
            }
            else if (j == StringTable.GetString793())
            {
                k = BendConstants.CheckMode.Option8;
            }
            else if (j == StringTable.GetString794())
            {
                k = BendConstants.CheckMode.Option9;
            }
            else if (j == StringTable.GetString795())
            {
                // Mapping this entry explicitly to Undefined gives the same result as an unmatched
                // token; the same entry plays this role in ParseKindB, K, L, M and N.
                k = BendConstants.CheckMode.Undefined;
            }

            return k;
        }

        /// <summary>
        /// Three entries map to Option2, Option0 and Option1 in check order, so the option numbers
        /// do not follow the table order; unmatched tokens give Undefined.
        /// </summary>
        public static BendConstants.HorizontalAlign ParseKindB(string j)
        {
            var k = BendConstants.HorizontalAlign.Undefined;

            if (j == StringTable.GetString797())
            {
                k = BendConstants.HorizontalAlign.Option2;
            }
            else if (j == StringTable.GetString798())
            {
                k = BendConstants.HorizontalAlign.Option0;
            }
            else if (j == StringTable.GetString799())
            {
                k = BendConstants.HorizontalAlign.Option1;
            }
            else if (j == StringTable.GetString795())
            {
                k = BendConstants.HorizontalAlign.Undefined;
            }

            return k;
        }

        /// <summary>
        /// Defaults to Option0, so only the second entry changes the result; the first branch keeps
        /// the default, and an unmatched token cannot be told apart from it.
        /// </summary>
        internal static BendConstants.ProfileKind ParseKindC(string j)
        {
            var k = BendConstants.ProfileKind.Option0;

            if (j == StringTable.GetString800())
            {
                k = BendConstants.ProfileKind.Option0;
            }
            else if (j == StringTable.GetString801())
            {
                k = BendConstants.ProfileKind.Option1;
            }

            return k;
        }

        /// <summary>
        /// BendKind is not nested in BendConstants, unlike the other results here. The two listed
        /// entries give Option1 and Option2, and any other token returns the default Option0.
        /// </summary>
        internal static BendKind ParseKindD(string j)
        {
            var k = BendKind.Option0;

            if (j == StringTable.GetString802())
            {
                k = BendKind.Option1;
            }
            else if (j == StringTable.GetString803())
            {
                k = BendKind.Option2;
            }

            return k;
        }

        /// <summary>
        /// Two-way mapping that defaults to Option0; only the second entry yields Option1.
        /// </summary>
        internal static BendConstants.BorderKind ParseKindE(string j)
        {
            var k = BendConstants.BorderKind.Option0;

            if (j == StringTable.GetString804())
            {
                k = BendConstants.BorderKind.Option0;
            }
            else if (j == StringTable.GetString805())
            {
                k = BendConstants.BorderKind.Option1;
            }

            return k;
        }

        /// <summary>
        /// Three entries give Option0, Option1 and Option2, and unmatched input falls back to
        /// Option0, the same as the first entry.
        /// </summary>
        internal static BendConstants.LineKind ParseKindF(string j)
        {
            var k = BendConstants.LineKind.Option0;

            if (j == StringTable.GetString806())
            {
                k = BendConstants.LineKind.Option0;
            }
            else if (j == StringTable.GetString807())
            {
                k = BendConstants.LineKind.Option1;
            }
            else if (j == StringTable.GetString808())
            {
                k = BendConstants.LineKind.Option2;
            }

            return k;
        }

        /// <summary>
        /// The default here is Option2, the value the first entry also gives; the second and third
        /// entries give Option0 and Option1.
        /// </summary>
        internal static BendConstants.ArcKind ParseKindG(string j)
        {
            var k = BendConstants.ArcKind.Option2;

            if (j == StringTable.GetString809())
            {
                k = BendConstants.ArcKind.Option2;
            }
            else if (j == StringTable.GetString810())
            {
                k = BendConstants.ArcKind.Option0;
            }
            else if (j == StringTable.GetString811())
            {
                k = BendConstants.ArcKind.Option1;
            }

            return k;
        }

        /// <summary>
        /// Defaults to Option1, the value of the second entry, so an unknown token reads the same
        /// as that entry; the first and third entries give Option0 and Option2.
        /// </summary>
        internal static BendConstants.EdgeKind ParseKindH(string j)
        {
            var k = BendConstants.EdgeKind.Option1;

            if (j == StringTable.GetString812())
            {
                k = BendConstants.EdgeKind.Option0;
            }
            else if (j == StringTable.GetString813())
            {
                k = BendConstants.EdgeKind.Option1;
            }
            else if (j == StringTable.GetString814())
            {
                k = BendConstants.EdgeKind.Option2;
            }

            return k;
        }

        /// <summary>
        /// Defaults to Option0; only the second entry selects Option1.
        /// </summary>
        internal static BendConstants.SurfaceKind ParseKindI(string j)
        {
            var k = BendConstants.SurfaceKind.Option0;

            if (j == StringTable.GetString815())
            {
                k = BendConstants.SurfaceKind.Option0;
            }
            else if (j == StringTable.GetString816())
            {
                k = BendConstants.SurfaceKind.Option1;
            }

            return k;
        }

        /// <summary>
        /// Returns Option0 by default and for the first entry; two different entries both map to
        /// None, and the last two give Option1 and Option2.
        /// </summary>
        internal static BendConstants.LayoutKind ParseKindJ(string j)
        {
            var k = BendConstants.LayoutKind.Option0;

            if (j == StringTable.GetString817())
            {
                k = BendConstants.LayoutKind.Option0;
            }
            else if (j == StringTable.GetString818() || j == StringTable.GetString819())
            {
                k = BendConstants.LayoutKind.None;
            }
            else if (j == StringTable.GetString820())
            {
                k = BendConstants.LayoutKind.Option1;
            }
            else if (j == StringTable.GetString821())
            {
                k = BendConstants.LayoutKind.Option2;
            }

            return k;
        }

        /// <summary>
        /// Six entries give Option0 through Option5, checked in a table order that does not follow
        /// the option numbers; anything else returns Undefined.
        /// </summary>
        internal static BendConstants.DimensionSettings ParseKindK(string j)
        {
            var k = BendConstants.DimensionSettings.Undefined;

            if (j == StringTable.GetString824())
            {
                k = BendConstants.DimensionSettings.Option0;
            }
            else if (j == StringTable.GetString823())
            {
                k = BendConstants.DimensionSettings.Option1;
            }
            else if (j == StringTable.GetString825())
            {
                k = BendConstants.DimensionSettings.Option2;
            }
            else if (j == StringTable.GetString827())
            {
                k = BendConstants.DimensionSettings.Option3;
            }
            else if (j == StringTable.GetString826())
            {
                k = BendConstants.DimensionSettings.Option4;
            }
            else if (j == StringTable.GetString822())
            {
                k = BendConstants.DimensionSettings.Option5;
            }
            else if (j == StringTable.GetString795())
            {
                k = BendConstants.DimensionSettings.Undefined;
            }

            return k;
        }

        /// <summary>
        /// Seven consecutive table entries map in order to Option0 through Option6; unmatched
        /// tokens return Undefined.
        /// </summary>
        internal static BendConstants.AlignMode ParseKindL(string j)
        {
            var k = BendConstants.AlignMode.Undefined;

            if (j == StringTable.GetString828())
            {
                k = BendConstants.AlignMode.Option0;
            }
            else if (j == StringTable.GetString829())
            {
                k = BendConstants.AlignMode.Option1;
            }
            else if (j == StringTable.GetString830())
            {
                k = BendConstants.AlignMode.Option2;
            }
            else if (j == StringTable.GetString831())
            {
                k = BendConstants.AlignMode.Option3;
            }
            else if (j == StringTable.GetString832())
            {
                k = BendConstants.AlignMode.Option4;
            }
            else if (j == StringTable.GetString833())
            {
                k = BendConstants.AlignMode.Option5;
            }
            else if (j == StringTable.GetString834())
            {
                k = BendConstants.AlignMode.Option6;
            }
            else if (j == StringTable.GetString795())
            {
                k = BendConstants.AlignMode.Undefined;
            }

            return k;
        }

        /// <summary>
        /// The first entry gives Option1 and the second Option0, the reverse of table order; other
        /// tokens return Undefined.
        /// </summary>
        internal static BendConstants.DirectionKind ParseKindM(string j)
        {
            var k = BendConstants.DirectionKind.Undefined;

            if (j == StringTable.GetString835())
            {
                k = BendConstants.DirectionKind.Option1;
            }
            else if (j == StringTable.GetString836())
            {
                k = BendConstants.DirectionKind.Option0;
            }
            else if (j == StringTable.GetString795())
            {
                k = BendConstants.DirectionKind.Undefined;
            }

            return k;
        }

        /// <summary>
        /// Three consecutive entries map to Option0, Option1 and Option2; others return Undefined.
        /// </summary>
        internal static BendConstants.StageKind ParseKindN(string j)
        {
            var k = BendConstants.StageKind.Undefined;

            if (j == StringTable.GetString837())
            {
                k = BendConstants.StageKind.Option0;
            }
            else if (j == StringTable.GetString838())
            {
                k = BendConstants.StageKind.Option1;
            }
            else if (j == StringTable.GetString839())
            {
                k = BendConstants.StageKind.Option2;
            }
            else if (j == StringTable.GetString795())
            {
                k = BendConstants.StageKind.Undefined;
            }

            return k;
        }

        /// <summary>
        /// Defaults to Option2, which the third entry also returns; the first two entries give
        /// Option1 and Option0.
        /// </summary>
        internal static BendConstants.ModeKind ParseKindO(string j)
        {
            var k = BendConstants.ModeKind.Option2;

            if (j == StringTable.GetString840())
            {
                k = BendConstants.ModeKind.Option1;
            }
            else if (j == StringTable.GetString841())
            {
                k = BendConstants.ModeKind.Option0;
            }
            else if (j == StringTable.GetString842())
            {
                k = BendConstants.ModeKind.Option2;
            }

            return k;
        }
    }
}
