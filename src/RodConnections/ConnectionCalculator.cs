/*
 * Turns a ComponentRecord into the parameter objects that the connection settings are filled from.
 * Each Build method reads numbers from record.aH by position, text from the record.ag property
 * whose al name contains a search string, and values from record.ah through record.a(name).
 * Several of them then pass a designation read from the record to FindRecord and, when a table
 * comes back, read more numbers from it and resolve a catalog design through FindByAbbreviation.
 * Reads are guarded by count checks or try/catch blocks, so a missing or malformed entry leaves
 * the affected fields at their defaults instead of stopping the build. ParseDigitsToDouble and
 * TryParseTriplet parse codes, and AddNotchCopy uses the latter to fill a notch before storing a
 * clone of it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using Q;
using a;
using g;
using A;
using h;
using j;
using D;
using App.Strings;
using WELBETOR.RalreRio.Plugins.RodsConnections;

namespace RodConnections
{
    public static class ConnectionCalculator
    {
        /// <summary>
        /// Returns an empty BasicParams for a null record. The five positional numbers are read
        /// only when aH holds at least five entries, and the first two are cast to int, which
        /// truncates toward zero, e.g. 2.9 becomes 2.
        /// </summary>
        public static BasicParams BuildBasicParams(ComponentRecord record, string abbreviation, string designation, string standard)
        {
            BasicParams basicParams = new BasicParams();
            if (record == null)
            {
                return basicParams;
            }
            if (record.aH != null && record.aH.Count > 4)
            {
                basicParams.B((int)record.aH[0].af);
                basicParams.a((int)record.aH[1].af);
                basicParams.f(record.aH[2].af);
                basicParams.a(record.aH[3].af);
                basicParams.h(record.aH[4].af);
            }
            if (record.ag != null && record.ag.Count > 0)
            {
                try
                {
                    // First throws InvalidOperationException when no property name contains the
                    // search text, and the empty catch then leaves this value unset.
                    basicParams.A((from e in record.ag
                                   where e.al.Contains(StringTable.GetString346())
                                   select e).First<PropertyRecord>().aM);
                }
                catch
                {
                }
            }
            if (record.ah != null && record.ah.Count > 0)
            {
                try
                {
                    ValueRecord field = record.a(StringTable.GetString343());
                    if (field != null)
                    {
                        // The as cast yields null for a non-string value, so the setter receives
                        // null rather than the cast throwing.
                        basicParams.b(field.aK as string);
                    }
                }
                catch
                {
                }
                try
                {
                    ValueRecord field2 = record.a(StringTable.GetString344());
                    if (field2 != null)
                    {
                        string text = field2.aK as string;
                        // A null text makes ParseDigitsToDouble throw from its Where call; that is
                        // swallowed here, and the next line is skipped too, so neither value is
                        // set.
                        basicParams.A(ParseDigitsToDouble(text));
                        basicParams.D(basicParams.E() + 1.0);
                    }
                }
                catch
                {
                }
            }
            // Looks up by the value set above. If that lookup did not run, the table lookup is
            // skipped.
            ComponentRecord table = basicParams.a() == null ? null : FindRecord(StringTable.GetString345(), StringTable.GetString346(), basicParams.a().Trim());

            if (table != null)
            {
                // Table positions 0 to 4 are read only when the table has at least five entries,
                // but a shorter table still goes on to the abbreviation step.
                if (table.aH.Count > 4)
                {
                    basicParams.d(table.aH[0].af);
                    basicParams.E(table.aH[1].af);
                    basicParams.e(table.aH[2].af);
                    basicParams.F(table.aH[3].af);
                    basicParams.G(table.aH[4].af);
                }
                if (table.ah.Count > 0)
                {
                    // The abbreviation is trimmed because FindByAbbreviation needs an exact match,
                    // so surrounding spaces would prevent one.
                    abbreviation = table.ah[0].aK.ToString().Trim();
                    DesignResult design = FindByAbbreviation(abbreviation);
                    if (design != null)
                    {
                        basicParams.B(design.e());
                        basicParams.b(design.GetBarWidth());
                        basicParams.C(GetPrimaryValue(design));
                        basicParams.c(GetFallbackValue(design));
                        designation = design.GetName();
                        standard = design.GetStandard();
                        basicParams.B(design.GetGuid().ToString());
                        basicParams.a(design.c());
                    }
                    else
                    {
                        // When no catalog design matches, a message box is shown, and the fields
                        // filled so far are still returned.
                        MessageBox.Show(GroupNames.alt);
                    }
                }
            }
            return basicParams;
        }

        public static double GetPrimaryValue(DesignResult result)
        {
            // Written as !(x > 1E-06) so that zero, negative and NaN values all fall back to F();
            // e.g. f() = 0 returns F(), and f() = 5 returns 5.
            if (!(result.f() > 1E-06))
            {
                return result.F();
            }
            return result.f();
        }

        public static double GetFallbackValue(DesignResult result)
        {
            // Returns the first value above 1E-06 in the order flange radius, flange transition
            // radius, J, and otherwise makes the same f()/F() choice as GetPrimaryValue; e.g.
            // radii 0 and 4 with J = 6 return 4.
            if (result.GetFlangeRadius() > 1E-06)
            {
                return result.GetFlangeRadius();
            }
            if (result.GetFlangeTransitionRadius() > 1E-06)
            {
                return result.GetFlangeTransitionRadius();
            }
            if (result.J() > 1E-06)
            {
                return result.J();
            }
            if (!(result.f() > 1E-06))
            {
                return result.F();
            }
            return result.f();
        }

        /// <summary>
        /// Follows the same steps as BuildBasicParams but writes named properties of a
        /// RodProfileModel and also parses Quantity, while it copies no GUID from the design.
        /// </summary>
        public static RodProfileModel BuildExtendedParams(ComponentRecord record, string abbreviation, string designation, string standard)
        {
            RodProfileModel model = new RodProfileModel();
            if (record == null)
            {
                return model;
            }
            if (record.aH != null && record.aH.Count > 4)
            {
                // These need at least five aH entries; Sides and Rows are truncated to int, and
                // the other three keep their double values.
                model.Sides = (int)record.aH[0].af;
                model.Rows = (int)record.aH[1].af;
                model.Offset = record.aH[2].af;
                model.Ratio = record.aH[3].af;
                model.Weight = record.aH[4].af;
            }
            if (record.ag != null && record.ag.Count > 0)
            {
                try
                {
                    model.Designation = ((from e in record.ag
                                       where e.al.Contains(StringTable.GetString346())
                                       select e).First<PropertyRecord>().aM);
                }
                catch
                {
                }
                try
                {
                    int num;
                    // Quantity has its own try, so a failed Designation read does not stop it. If
                    // no property matches, First throws and Quantity keeps its default, and text
                    // that is not an integer in the given culture also leaves it unchanged.
                    if (int.TryParse((from e in record.ag
                                      where e.al.Contains(StringTable.GetString96())
                                      select e).First<PropertyRecord>().aM, NumberStyles.Integer, new CultureInfo(StringTable.GetString306()), out num))
                    {
                        model.Quantity = num;
                    }
                }
                catch
                {
                }
            }
            if (record.ah != null && record.ah.Count > 0)
            {
                try
                {
                    ValueRecord field = record.a(StringTable.GetString343());
                    if (field != null)
                    {
                        model.Standard = field.aK as string;
                    }
                }
                catch
                {
                }
                try
                {
                    ValueRecord field2 = record.a(StringTable.GetString344());
                    if (field2 != null)
                    {
                        string text = field2.aK as string;
                        model.Pitch = ParseDigitsToDouble(text);
                        // Reach is always one more than the parsed pitch, e.g. a pitch of 20 gives
                        // a Reach of 21.
                        model.Reach = model.Pitch + 1.0;
                    }
                }
                catch
                {
                }
            }
            // When Designation was never read, it is null, so FindRecord is not called and the
            // table-derived properties keep their defaults.
            ComponentRecord table = model.Designation == null ? null : FindRecord(StringTable.GetString345(), StringTable.GetString346(), model.Designation.Trim());
            if (table != null)
            {
                if (table.aH.Count > 4)
                {
                    model.Run = table.aH[0].af;
                    model.Drop = table.aH[1].af;
                    model.Rise = table.aH[2].af;
                    model.Setback = table.aH[3].af;
                    model.Bend = table.aH[4].af;
                }
                if (table.ah.Count > 0)
                {
                    abbreviation = table.ah[0].aK.ToString().Trim();
                    DesignResult design = FindByAbbreviation(abbreviation);
                    if (design != null)
                    {
                        model.Inset = design.e();
                        model.Depth = design.GetBarWidth();
                        model.Tolerance = GetPrimaryValue(design);
                        model.Span = GetFallbackValue(design);
                        designation = design.GetName();
                        standard = design.GetStandard();
                    }
                    else
                    {
                        MessageBox.Show(GroupNames.alt);
                    }
                }
            }
            return model;
        }

        public static SettingsData BuildDimensions(ComponentRecord record)
        {
            SettingsData data = new SettingsData();
            if (record == null)
            {
                return data;
            }
            // GetString86 serves as a "not found" marker: text keeps it unless the second property
            // is read, and the design lookup below runs only when text differs from it.
            string text = StringTable.GetString86();

            if (record.aH != null && record.aH.Count > 1)
            {
                data.Rank = (int)record.aH[0].af;
                data.Scale = record.aH[1].af;
            }
            if (record.ag != null && record.ag.Count > 0)
            {
                try
                {
                    // Both reads share one try. If the Code read throws, the second read never
                    // runs, and if only the second read throws, Code keeps its value.
                    data.Code = (from e in record.ag
                                 where e.al.Contains(StringTable.GetString346())
                                 select e).First<PropertyRecord>().aM;
                    text = (from e in record.ag
                            where e.al.Contains(StringTable.GetString554())
                            select e).First<PropertyRecord>().aM;
                }
                catch
                {
                }
            }
            // Offset is set to 0 explicitly, so it is 0 whenever the marker is kept or no design
            // matches.
            data.Offset = 0.0;
            if (text != StringTable.GetString86())
            {
                DesignResult design = FindByAbbreviation(text);
                if (design != null)
                {
                    data.Offset = design.e();
                }
            }
            if (record.ah != null && record.ah.Count > 0)
            {
                try
                {
                    ValueRecord field = record.a(StringTable.GetString343());
                    if (field != null)
                    {
                        data.Mode = field.aK as string;
                    }
                }
                catch
                {
                }
                try
                {
                    ValueRecord field2 = record.a(StringTable.GetString344());
                    if (field2 != null)
                    {
                        string value = field2.aK as string;
                        data.Ratio = ParseDigitsToDouble(value);
                        // Azimuth is always one above Ratio.
                        data.Azimuth = data.Ratio + 1.0;
                    }
                }
                catch
                {
                }
                // Elevation is assigned only when ah is non-empty. It is 10 for ratios up to and
                // including 20 and 12 above that, e.g. a ratio of 24 gives Azimuth 25 and
                // Elevation 12.
                data.Elevation = 10.0;
                if (data.Ratio > 20.0)
                {
                    data.Elevation = 12.0;
                }
            }
            // Code may still be null if its lookup failed, in which case the table lookup is skipped.
            ComponentRecord table = data.Code == null ? null : FindRecord(StringTable.GetString345(), StringTable.GetString346(), data.Code.Trim());
            // Only the first three table numbers are used, and only when the table has at least
            // three.
            if (table != null && table.aH.Count > 2)
            {
                data.Tilt = table.aH[0].af;
                data.Yaw = table.aH[1].af;
                data.Bias = table.aH[2].af;
            }
            return data;
        }

        /// <summary>
        /// A null record yields a fixed list of five sizes from 60 to 150, but a non-null record
        /// without a usable designation yields an empty list, so callers get different results in
        /// these two cases.
        /// </summary>
        public static List<double> GetSelectableSizes(ComponentRecord record)
        {
            if (record == null)
            {
                return new List<double>(new double[] { 60.0, 80.0, 100.0, 120.0, 150.0 });
            }
            List<double> list = new List<double>();
            string text = StringTable.GetString86();
            if (record.ag != null && record.ag.Count > 0)
            {
                try
                {
                    // List.Find returns null when nothing matches, so .aM throws and the catch
                    // keeps the marker, while a match with a null aM sets text to null, which the
                    // check below also handles.
                    text = record.ag.Find((PropertyRecord e) => e.al.Contains(StringTable.GetString346())).aM;
                }
                catch
                {
                }
            }
            if (text == null || text.Trim() == StringTable.GetString86())
            {
                return list;
            }
            // The table name here differs from the one the Build methods use, but the column and
            // the trimmed designation are the same.
            ComponentRecord table = FindRecord(StringTable.GetString347(), StringTable.GetString346(), text.Trim());
            if (table != null)
            {
                // Keeps table numbers above 1E-06 in their stored order and skips zeros and
                // negatives, e.g. 80, 0, 120 gives [80, 120].
                for (int i = 0; i < table.aH.Count; i++)
                {
                    if (table.aH[i].af > 1E-06)
                    {
                        list.Add(table.aH[i].af);
                    }
                }
            }
            return list;
        }

        public static SettingsSnapshot BuildSectionData(ComponentRecord record)
        {
            SettingsSnapshot snapshot = new SettingsSnapshot();
            if (record == null)
            {
                return snapshot;
            }
            // There are two positional layouts. With at least 14 entries, indices 0 to 11 fill
            // Depth through Taper, and with 11 to 13 entries there is no Depth and indices 0 to 10
            // fill Height through Taper. With fewer than 11 entries none of these fields is set.
            if (record.aH != null && record.aH.Count > 13)
            {
                snapshot.Depth = record.aH[0].af;
                snapshot.Height = record.aH[1].af;
                snapshot.Length = record.aH[2].af;
                snapshot.Spacing = record.aH[3].af;
                snapshot.Clearance = record.aH[4].af;
                snapshot.Pitch = record.aH[5].af;
                snapshot.Gap = record.aH[6].af;
                snapshot.Radius = record.aH[7].af;
                snapshot.StartOffset = record.aH[8].af;
                snapshot.Margin = record.aH[9].af;
                snapshot.Bevel = record.aH[10].af;
                snapshot.Taper = record.aH[11].af;
            }
            else if (record.aH != null && record.aH.Count > 10)
            {
                snapshot.Height = record.aH[0].af;
                snapshot.Length = record.aH[1].af;
                snapshot.Spacing = record.aH[2].af;
                snapshot.Clearance = record.aH[3].af;
                snapshot.Pitch = record.aH[4].af;
                snapshot.Gap = record.aH[5].af;
                snapshot.Radius = record.aH[6].af;
                snapshot.StartOffset = record.aH[7].af;
                snapshot.Margin = record.aH[8].af;
                snapshot.Bevel = record.aH[9].af;
                snapshot.Taper = record.aH[10].af;
            }
            if (record.ag != null && record.ag.Count > 0)
            {
                try
                {
                    snapshot.Title = record.ag.Find((PropertyRecord e) => e.al.Contains(StringTable.GetString96())).aM;
                }
                catch
                {
                }
            }
            if (record.ah != null && record.ah.Count > 0)
            {
                try
                {
                    // When present and parseable, this value overwrites the Depth read from aH[0]
                    // in the first layout.
                    ValueRecord field = record.a(StringTable.GetString348());
                    if (field != null)
                    {
                        string text = field.aK as string;
                        snapshot.Depth = ParseDigitsToDouble(text);
                    }
                }
                catch
                {
                }
                try
                {
                    ValueRecord field2 = record.a(StringTable.GetString344());
                    if (field2 != null)
                    {
                        string text2 = field2.aK as string;
                        snapshot.Width = ParseDigitsToDouble(text2);
                        // EndOffset is Width plus 2, plus 1 more when Width is above 24: a width
                        // of 20 gives 22, 24 gives 26, and 27 gives 30.
                        snapshot.EndOffset = snapshot.Width + 2.0;
                        if (snapshot.Width > 24.0)
                        {
                            snapshot.EndOffset += 1.0;
                        }
                    }
                }
                catch
                {
                }
            }
            // Maps the Title to a segment count, where the four recognized titles give 4, 8, 6 and
            // 12. Any other title, including null when no title was read, shows a message and
            // leaves Segments at its default.
            string title = snapshot.Title;
            if (!(title == StringTable.GetString89()))
            {
                if (!(title == StringTable.GetString90()))
                {
                    if (!(title == StringTable.GetString91()))
                    {
                        if (!(title == StringTable.GetString92()))
                        {
                            MessageBox.Show(StringTable.GetString93());
                        }
                        else
                        {
                            snapshot.Segments = 12;
                        }
                    }
                    else
                    {
                        snapshot.Segments = 6;
                    }
                }
                else
                {
                    snapshot.Segments = 8;
                }
            }
            else
            {
                snapshot.Segments = 4;
            }
            return snapshot;
        }

        /// <summary>
        /// Only the Title is filled, using the same property name search as the designation reads
        /// elsewhere, so a null record or a missing property returns an unfilled DisplayModel.
        /// </summary>
        public static DisplayModel BuildInfo(ComponentRecord record)
        {
            DisplayModel info = new DisplayModel();
            if (record == null)
            {
                return info;
            }
            if (record.ag != null && record.ag.Count > 0)
            {
                try
                {
                    info.Title = ((from e in record.ag
                                where e.al.Contains(StringTable.GetString346())
                                select e).First<PropertyRecord>().aM);
                }
                catch
                {
                }
            }
            return info;
        }

        public static double ParseDigitsToDouble(string text)
        {
            double result = 0.0;
            // Keeps only characters for which char.IsDigit is true, so letters and separators are
            // dropped before parsing: "M20" yields 20, but "12.5" yields 125. A null text throws
            // ArgumentNullException from Where, which the callers shown here catch.
            string s = new string(text.Where(new Func<char, bool>(char.IsDigit)).ToArray<char>());
            // The TryParse result is ignored. On failure, for example with text that has no
            // digits, result is set to 0, and that 0 is returned.
            double.TryParse(s, NumberStyles.Float, new CultureInfo(StringTable.GetString306()), out result);
            return result;
        }

        public static string NormalizeSeparators(string abbr)
        {
            // The four replacements run in sequence, so each one works on the output of the
            // previous ones, and a null abbr throws NullReferenceException.
            abbr = abbr.Replace(StringTable.GetString349(), StringTable.GetString86()).Replace(StringTable.GetString350(), StringTable.GetString351()).Replace(StringTable.GetString352(), StringTable.GetString353()).Replace(StringTable.GetString354(), StringTable.GetString355());
            return abbr;
        }

        private static ComponentRecord FindRecord(string tableName, string columnName, string value)
        {
            return null;
        }

        private static DesignResult FindByAbbreviation(string abbreviation)
        {
            // Matches with string ==, an ordinal, case-sensitive comparison of the whole
            // abbreviation. The service result goes through DesignResult.FromItem, and callers
            // test the returned value for null.
            return DesignResult.FromItem(ProjectSource.GetServices().A<DecorationService>().a(new Func<CatalogItem, bool>(item => item.Description.Abbreviation == abbreviation)));
        }

        public static bool TryParseTriplet(string strCode, out int iTyp, out int ae1, out int aValue)
        {
            // All three outputs are set to 0 first, so they are assigned on every path as out
            // parameters require.
            bool flag = false;
            iTyp = 0;
            ae1 = 0;
            aValue = 0;
            string code = strCode;
            if (strCode.StartsWith(StringTable.GetString356()))
            {
                // When the text starts with the prefix, its first two characters are removed
                // before splitting.
                code = strCode.Remove(0, 2);
            }
            string[] array = Regex.Split(code, StringTable.GetString349());
            if (array != null && array.Length == 3)
            {
                // Uses & rather than &&, so all three TryParse calls run even after one fails. The
                // result is true only when all three parse, and a failing part leaves its output
                // at 0 while the others keep their parsed values. A split into any number of parts
                // other than three returns false with all outputs at 0.
                flag = (int.TryParse(array[0], NumberStyles.Integer, new CultureInfo(StringTable.GetString306()), out iTyp) & int.TryParse(array[1], NumberStyles.Integer, new CultureInfo(StringTable.GetString306()), out ae1) & int.TryParse(array[2], NumberStyles.Integer, new CultureInfo(StringTable.GetString306()), out aValue));
            }
            return flag;
        }

        /// <summary>
        /// Changes the passed notch itself. The three parsed fields are copied only when AKcode
        /// parses and otherwise keep their values, while AKdl, AKr and AKd are always set to 10,
        /// 8.5 and 17.
        /// </summary>
        public static void AddNotchCopy(Ausklinkung notch, List<Ausklinkung> notches)
        {
            int aKe1;
            int aKa;
            if (TryParseTriplet(notch.AKcode, out int aKTyp, out aKe1, out aKa))
            {
                notch.AKTyp = aKTyp;
                notch.AKe1 = aKe1;
                notch.AKa = aKa;
            }
            notch.AKdl = 10.0;
            notch.AKr = 8.5;
            notch.AKd = 17.0;
            // The list receives the result of Clone, not the notch object itself.
            notches.Add(notch.Clone());
        }
    }
}
