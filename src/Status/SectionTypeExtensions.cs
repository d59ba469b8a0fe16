/*
 * Turns StatusCode values into display strings taken from StringResources and turns such strings
 * back into a code. ToShortName returns one resource per code. ToFullName joins one of two prefix
 * resources with a per-code ending. ParseSectionType reverses ToFullName: it reduces the input
 * with ExtractFolderName, builds the full name of every nonzero enum value, reduces each the same
 * way, and returns the first case-insensitive match. Because the parse is built from ToFullName,
 * the two switches and the prefix handling in ExtractFolderName must stay in step for a code to
 * round-trip.
 */
using Resources;

using System;
using System.IO;

namespace Status
{
    /// <summary>
    /// M@@@@@@etodos auxiliares para las enumeraciones referentes a la t@@@@@@a
    /// de perfiles RalreRio.
    /// </summary>
    public static class SectionTypeExtensions
    {
        /// <summary>
        /// Obtiene una cadena que north la descripci@@@@@@on de una categor@@@@@@ia de perfiles.
        /// </summary>
        /// <returns>Una cadena que north la descripci@@@@@@on de una categor@@@@@@ia de perfiles.</returns>
        public static string ToShortName(this StatusCode beamType)
        {
            // Several codes share one short name, so this mapping cannot be reversed; any code not
            // listed falls to the default string.
            switch (beamType)
            {
                // Short names and full-name endings come from separate resource ranges, 4 to 64
                // here and 65 to 127 in ToFullName, so editing one switch never changes the
                // other's text.
                case StatusCode.Code2:
                case StatusCode.Code3:
                case StatusCode.Code4:
                case StatusCode.Code5:
                case StatusCode.Code6:
                    // Code2 through Code6 all yield the same short name.
                    return StringResources.ResourceString4();
                case StatusCode.Code27:
                    return StringResources.ResourceString5();
                // Code7 and Code8 form a shared-name pair, and ToFullName keeps the same pairing,
                // so neither code can be told apart from the other by its display string.
                case StatusCode.Code7:
                case StatusCode.Code8:
                    return StringResources.ResourceString6();
                case StatusCode.Code9:
                    return StringResources.ResourceString7();
                case StatusCode.Code28:
                    return StringResources.ResourceString8();
                case StatusCode.Code1:
                    return StringResources.ResourceString9();
                case StatusCode.Code13:
                    return StringResources.ResourceString10();
                case StatusCode.Code20:
                    return StringResources.ResourceString11();
                case StatusCode.Code10:
                    return StringResources.ResourceString12();
                // Code12 and Code23 share a short name here and share an ending in ToFullName, so
                // parsing their common full name yields only one of the two.
                case StatusCode.Code12:
                case StatusCode.Code23:
                    return StringResources.ResourceString13();
                case StatusCode.Code24:
                    return StringResources.ResourceString14();
                case StatusCode.Code25:
                    return StringResources.ResourceString15();
                case StatusCode.Code26:
                    return StringResources.ResourceString16();
                case StatusCode.Code18:
                    return StringResources.ResourceString17();
                case StatusCode.Code16:
                    return StringResources.ResourceString18();
                case StatusCode.Code14:
                    return StringResources.ResourceString19();
                // Code15 and Code17 are another shared pair; the same two codes also share an
                // ending in ToFullName.
                case StatusCode.Code15:
                case StatusCode.Code17:
                    return StringResources.ResourceString20();
                case StatusCode.Code19:
                    return StringResources.ResourceString21();
                // Code30 deliberately shares Code19's string, the same pairing used in ToFullName.
                case StatusCode.Code30:
                    return StringResources.ResourceString21();
                case StatusCode.Code31:
                    return StringResources.ResourceString22();
                case StatusCode.Code21:
                    return StringResources.ResourceString23();
                case StatusCode.Code22:
                    return StringResources.ResourceString24();
                case StatusCode.Code29:
                    return StringResources.ResourceString25();
                case StatusCode.Code11:
                    return StringResources.ResourceString26();
                // Code99 is the last code whose full name uses the first prefix; ToFullName
                // switches prefixes only from Code1000 on.
                case StatusCode.Code99:
                    return StringResources.ResourceString27();
                // Code32 has a short name of its own but no case in ToFullName, so its full name
                // is the first prefix plus the fallback ending, the same full name as any other
                // code absent from that switch.
                case StatusCode.Code32:
                    return StringResources.ResourceString28();
                // From here to Code1035 each code maps to its own resource, one step apart:
                // Code1000 takes 29 and Code1035 takes 64. A new code in this range needs a case
                // here and in ToFullName, or it falls to the fallback in both.
                case StatusCode.Code1000:
                    return StringResources.ResourceString29();
                case StatusCode.Code1001:
                    return StringResources.ResourceString30();
                case StatusCode.Code1002:
                    return StringResources.ResourceString31();
                case StatusCode.Code1003:
                    return StringResources.ResourceString32();
                case StatusCode.Code1004:
                    return StringResources.ResourceString33();
                case StatusCode.Code1005:
                    return StringResources.ResourceString34();
                case StatusCode.Code1006:
                    return StringResources.ResourceString35();
                case StatusCode.Code1007:
                    return StringResources.ResourceString36();
                case StatusCode.Code1008:
                    return StringResources.ResourceString37();
                case StatusCode.Code1009:
                    return StringResources.ResourceString38();
                case StatusCode.Code1010:
                    return StringResources.ResourceString39();
                case StatusCode.Code1011:
                    return StringResources.ResourceString40();
                case StatusCode.Code1012:
                    return StringResources.ResourceString41();
                case StatusCode.Code1013:
                    return StringResources.ResourceString42();
                case StatusCode.Code1014:
                    return StringResources.ResourceString43();
                case StatusCode.Code1015:
                    return StringResources.ResourceString44();
                case StatusCode.Code1016:
                    return StringResources.ResourceString45();
                case StatusCode.Code1017:
                    return StringResources.ResourceString46();
                case StatusCode.Code1018:
                    return StringResources.ResourceString47();
                case StatusCode.Code1019:
                    return StringResources.ResourceString48();
                case StatusCode.Code1020:
                    return StringResources.ResourceString49();
                case StatusCode.Code1021:
                    return StringResources.ResourceString50();
                case StatusCode.Code1022:
                    return StringResources.ResourceString51();
                case StatusCode.Code1023:
                    return StringResources.ResourceString52();
                case StatusCode.Code1024:
                    return StringResources.ResourceString53();
                case StatusCode.Code1025:
                    return StringResources.ResourceString54();
                case StatusCode.Code1026:
                    return StringResources.ResourceString55();
                case StatusCode.Code1027:
                    return StringResources.ResourceString56();
                case StatusCode.Code1028:
                    return StringResources.ResourceString57();
                case StatusCode.Code1029:
                    return StringResources.ResourceString58();
                case StatusCode.Code1030:
                    return StringResources.ResourceString59();
                case StatusCode.Code1031:
                    return StringResources.ResourceString60();
                case StatusCode.Code1032:
                    return StringResources.ResourceString61();
                case StatusCode.Code1033:
                    return StringResources.ResourceString62();
                case StatusCode.Code1034:
                    return StringResources.ResourceString63();
                case StatusCode.Code1035:
                    return StringResources.ResourceString64();
                // Unlisted codes, including Code0 and any future enum member, get this fallback
                // string, the same one ToFullName uses as its default ending.
                default:
                    return StringResources.ResourceString65();
            }
        }

        /// <summary>
        /// Obtiene una cadena que north la descripci@@@@@@on de una categor@@@@@@ia de perfiles.
        /// </summary>
        /// <returns>Una cadena que north la descripci@@@@@@on de una categor@@@@@@ia de perfiles.</returns>
        public static string ToFullName(this StatusCode beamType)
        {
            // Every full name is a prefix plus an ending; the prefix is replaced only for the
            // Code1000 to Code1035 range.
            string start = StringResources.ResourceString66();
            // The ending defaults to the same fallback string ToShortName returns for unknown
            // codes.
            string end = StringResources.ResourceString65();

            // Only the codes listed below change start or end; for Code0, Code32 and any value not
            // named, the result is ResourceString66 followed by ResourceString65.
            switch (beamType)
            {
                case StatusCode.Code2:
                case StatusCode.Code3:
                case StatusCode.Code4:
                case StatusCode.Code5:
                case StatusCode.Code6:
                    // The Code2 to Code6 group gets a single ending. For example,
                    // ToFullName(Code4) and ToFullName(Code6) return the same string, so
                    // ParseSectionType on that string returns whichever member of the group the
                    // enum scan reaches first.
                    end = StringResources.ResourceString67();
                    break;
                case StatusCode.Code27:
                    end = StringResources.ResourceString68();
                    break;
                case StatusCode.Code7:
                case StatusCode.Code8:
                    end = StringResources.ResourceString69();
                    break;
                case StatusCode.Code9:
                    end = StringResources.ResourceString70();
                    break;
                case StatusCode.Code28:
                    end = StringResources.ResourceString71();
                    break;
                case StatusCode.Code1:
                    end = StringResources.ResourceString72();
                    break;
                case StatusCode.Code13:
                    end = StringResources.ResourceString73();
                    break;
                case StatusCode.Code20:
                    end = StringResources.ResourceString74();
                    break;
                case StatusCode.Code10:
                    end = StringResources.ResourceString75();
                    break;
                case StatusCode.Code12:
                case StatusCode.Code23:
                    end = StringResources.ResourceString76();
                    break;
                case StatusCode.Code24:
                    end = StringResources.ResourceString77();
                    break;
                case StatusCode.Code25:
                    end = StringResources.ResourceString78();
                    break;
                case StatusCode.Code26:
                    end = StringResources.ResourceString79();
                    break;
                case StatusCode.Code18:
                    end = StringResources.ResourceString80();
                    break;
                case StatusCode.Code16:
                    end = StringResources.ResourceString81();
                    break;
                case StatusCode.Code14:
                    end = StringResources.ResourceString82();
                    break;
                case StatusCode.Code15:
                case StatusCode.Code17:
                    end = StringResources.ResourceString83();
                    break;
                case StatusCode.Code19:
                    end = StringResources.ResourceString84();
                    break;
                case StatusCode.Code30:
                    end = StringResources.ResourceString84();
                    break;
                case StatusCode.Code31:
                    end = StringResources.ResourceString85();
                    break;
                case StatusCode.Code21:
                    end = StringResources.ResourceString86();
                    break;
                case StatusCode.Code22:
                    end = StringResources.ResourceString87();
                    break;
                case StatusCode.Code29:
                    end = StringResources.ResourceString88();
                    break;
                case StatusCode.Code11:
                    end = StringResources.ResourceString89();
                    break;
                // Code99 keeps the default first prefix, unlike the Code1000 range below.
                case StatusCode.Code99:
                    end = StringResources.ResourceString90();
                    break;
                case StatusCode.Code1000:
                    // Codes from Code1000 upward use the second prefix, which ExtractFolderName
                    // also recognizes when stripping paths.
                    start = StringResources.ResourceString91();
                    // Each case in this block sets start and end together. Parsing compares only
                    // what remains after ExtractFolderName removes one prefix, so the start value
                    // decides the displayed text and the prefix that gets stripped, while the
                    // ending is what has to be unique.
                    end = StringResources.ResourceString92();
                    break;
                case StatusCode.Code1001:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString93();
                    break;
                case StatusCode.Code1002:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString94();
                    break;
                case StatusCode.Code1003:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString95();
                    break;
                case StatusCode.Code1004:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString96();
                    break;
                case StatusCode.Code1005:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString97();
                    break;
                case StatusCode.Code1006:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString98();
                    break;
                case StatusCode.Code1007:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString99();
                    break;
                case StatusCode.Code1008:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString100();
                    break;
                case StatusCode.Code1009:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString101();
                    break;
                case StatusCode.Code1010:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString102();
                    break;
                case StatusCode.Code1011:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString103();
                    break;
                case StatusCode.Code1012:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString104();
                    break;
                case StatusCode.Code1013:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString105();
                    break;
                case StatusCode.Code1014:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString106();
                    break;
                case StatusCode.Code1015:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString107();
                    break;
                case StatusCode.Code1016:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString108();
                    break;
                case StatusCode.Code1017:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString109();
                    break;
                case StatusCode.Code1018:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString110();
                    break;
                case StatusCode.Code1019:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString111();
                    break;
                case StatusCode.Code1020:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString112();
                    break;
                case StatusCode.Code1021:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString113();
                    break;
                case StatusCode.Code1022:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString114();
                    break;
                case StatusCode.Code1023:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString115();
                    break;
                case StatusCode.Code1024:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString116();
                    break;
                case StatusCode.Code1025:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString117();
                    break;
                case StatusCode.Code1026:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString118();
                    break;
                case StatusCode.Code1027:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString119();
                    break;
                case StatusCode.Code1028:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString120();
                    break;
                case StatusCode.Code1029:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString121();
                    break;
                case StatusCode.Code1030:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString122();
                    break;
                case StatusCode.Code1031:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString123();
                    break;
                case StatusCode.Code1032:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString124();
                    break;
                case StatusCode.Code1033:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString125();
                    break;
                case StatusCode.Code1034:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString126();
                    break;
                // Code1035 is the last listed code; any code added after it gets the first prefix
                // and the fallback ending unless a case is added here.
                case StatusCode.Code1035:
                    start = StringResources.ResourceString91();
                    end = StringResources.ResourceString127();
                    break;
                default:
                    // Reassigning end here leaves it equal to its initial value, so the default
                    // result is the first prefix plus the fallback ending.
                    end = StringResources.ResourceString65();
                    break;
            }

            // Plain concatenation: no separator is inserted, so any separator must already be part
            // of the prefix or ending resource.
            return start + end;
        }

        /// <summary>
        /// Obtiene el <see cref="StatusCode"/> a partir de una ruta de archivo.
        /// </summary>
        public static StatusCode ParseSectionType(this StatusCode beamType, string str)
        {
            // Null, empty or whitespace input returns Code0 without scanning the enum.
            if (string.IsNullOrWhiteSpace(str))
            {
                return StatusCode.Code0;
            }

            // Values are tried in enum declaration order and the first match wins; since several
            // codes share one full name (Code2 to Code6, Code7 and Code8, Code12 and Code23,
            // Code15 and Code17, Code19 and Code30), the parse can only ever return the first of
            // each group.
            // The input is reduced once, first to its last path segment and then past its prefix.
            str = ExtractFolderName(ExtractFolderName(str));
            // Enum.GetValues returns the members sorted by their underlying numeric value, so
            // "first match" means the lowest-valued code whose reduced full name equals the input.
            // Each pass calls ToFullName once per member, so the cost grows with the enum's size.
            foreach (StatusCode item in Enum.GetValues(typeof(StatusCode)))
            {
                // Code0 is skipped so it is returned only as the "not found" result, never as a
                // match.
                if ((int)item == 0)
                {
                    // The test is on the numeric value zero, not on a member name, so any member
                    // whose value is zero is skipped as a candidate.
                    continue;
                }

                // The extension receiver beamType is ignored; the result depends only on str.
                string relativeUri = ToFullName(item);
                // ExtractFolderName calls StartsWith on its argument, so a null full name would
                // throw there; this guard keeps null and empty full names out of that call and
                // simply moves on to the next code.
                if (!string.IsNullOrEmpty(relativeUri))
                {
                    // A full name begins with ResourceString66 or ResourceString91, so a prefix
                    // branch of ExtractFolderName handles it and it does not go through
                    // Path.GetFileName. Typically this leaves just the ending chosen in
                    // ToFullName, which is the form the reduced input is compared against.
                    string extracted = ExtractFolderName(relativeUri);
                    // The comparison ignores case, so folder names differing only in case map to
                    // the same code.
                    if (string.Equals(str, extracted, System.StringComparison.OrdinalIgnoreCase))
                    {
                        // The loop stops at the first match, so later codes with the same reduced
                        // full name are never returned.
                        return item;
                    }
                }
            }

            // Returned when no full name matches, the same value as for blank input.
            return StatusCode.Code0;
        }

        /// <summary>
        /// Removes at most one known prefix, ignoring case, and otherwise keeps only the part after
        /// the last directory separator. It must not receive null, because StartsWith would throw.
        /// Example: a path whose folder is the first prefix plus an ending, called twice as in
        /// ParseSectionType. The first call finds no prefix at the start, so Path.GetFileName
        /// returns the prefix plus the ending. The second call strips the prefix, leaving the
        /// ending. A bare "prefix plus ending" input is stripped by the first call instead, and the
        /// second call then passes the ending through Path.GetFileName unchanged unless it contains
        /// a separator.
        /// </summary>
        private static string ExtractFolderName(string str)
        {
            // Prefixes are checked in order and only one is removed; a string starting with the
            // first prefix never has the second one stripped.
            if (str.StartsWith(StringResources.ResourceString66(), System.StringComparison.OrdinalIgnoreCase))
            {
                // Ordinal ignore-case matching compares character by character, so the matched
                // part is exactly as long as the prefix and cutting at the prefix's length removes
                // it with no leftover characters.
                str = str.Substring(StringResources.ResourceString66().Length);
            }
            else if (str.StartsWith(StringResources.ResourceString91(), System.StringComparison.OrdinalIgnoreCase))
            {
                // The second prefix is tested only when the first one did not match. If the second
                // prefix happened to begin with the first, the first branch would win and leave
                // the remaining characters of the second prefix in place.
                str = str.Substring(StringResources.ResourceString91().Length);
            }
            else
            {
                // Strings with neither prefix are treated as paths and reduced to their last
                // segment, so a trailing separator yields an empty string that matches nothing.
                str = Path.GetFileName(str);
            }

            // The result is not trimmed, so leading or trailing spaces left in the input stop it
            // from equalling any reduced full name, and ParseSectionType then returns the zero
            // code.
            return str;
        }
    }
}
