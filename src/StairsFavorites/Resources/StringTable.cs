// Hidden strings of 009_StairsFavorites: each accessor returns its own name. 036's Resources.StringTable
// is another table under the same name, so this one stands
// in a namespace of 009's own.
namespace StairsFavorites.Resources
{
    /// <summary>
    /// Callers reach these texts in two forms: most are static methods called with parentheses, and
    /// a few are read-only properties further down. Switching a member from one form to the other
    /// breaks every call site that uses the old form. Since each value comes from nameof, renaming
    /// a member also changes the text it returns.
    /// </summary>
    internal static class StringTable
    {
        /// <summary>
        /// Each plain accessor returns its own member name, with no lookup or cached state, so it
        /// gives the same string on every call. The gaps in the numbering have no effect, because
        /// no code here steps through the members by number.
        /// </summary>
        public static string Text189() => nameof(Text189);
        public static string Text190() => nameof(Text190);
        public static string Text191() => nameof(Text191);
        public static string Text192() => nameof(Text192);
        public static string Text193() => nameof(Text193);
        public static string Text194() => nameof(Text194);
        public static string Text195() => nameof(Text195);
        public static string Text196() => nameof(Text196);
        public static string Text197() => nameof(Text197);
        public static string Text203() => nameof(Text203);
        public static string Text204() => nameof(Text204);
        public static string Text205() => nameof(Text205);
        public static string Text206() => nameof(Text206);
        public static string Text209() => nameof(Text209);
        public static string Text210() => nameof(Text210);
        public static string Text211() => nameof(Text211);
        public static string Text212() => nameof(Text212);
        public static string Text213() => nameof(Text213);
        public static string Text214() => nameof(Text214);
        public static string Text215() => nameof(Text215);
        public static string Text216() => nameof(Text216);
        public static string Text217() => nameof(Text217);
        public static string Text218() => nameof(Text218);
        public static string Text219() => nameof(Text219);
        public static string Text220() => nameof(Text220);
        public static string Text221() => nameof(Text221);
        public static string Text222() => nameof(Text222);
        public static string Text223() => nameof(Text223);
        public static string Text224() => nameof(Text224);
        public static string Text225() => nameof(Text225);
        public static string Text226() => nameof(Text226);
        public static string Text227() => nameof(Text227);
        public static string Text228() => nameof(Text228);
        /// <summary>
        /// These ten accessors pass their name through NameGuid, so they return a GUID string
        /// instead of the bare name. The result depends only on the name text, so it is identical
        /// on every call and on every run. A rename therefore changes the id as well as the text.
        /// </summary>
        public static string Text236() => NameGuid(nameof(Text236));
        public static string Text237() => NameGuid(nameof(Text237));
        public static string Text238() => NameGuid(nameof(Text238));
        public static string Text239() => NameGuid(nameof(Text239));
        public static string Text240() => NameGuid(nameof(Text240));
        public static string Text241() => NameGuid(nameof(Text241));
        public static string Text242() => NameGuid(nameof(Text242));
        public static string Text243() => NameGuid(nameof(Text243));
        public static string Text244() => NameGuid(nameof(Text244));
        public static string Text245() => NameGuid(nameof(Text245));
        /// <summary>
        /// From here on, the accessors go back to returning the bare name with no hashing.
        /// </summary>
        public static string Text246() => nameof(Text246);
        public static string Text247() => nameof(Text247);
        public static string Text248() => nameof(Text248);
        public static string Text249() => nameof(Text249);
        public static string Text250() => nameof(Text250);
        public static string Text251() => nameof(Text251);
        public static string Text252() => nameof(Text252);
        public static string Text253() => nameof(Text253);
        public static string Text254() => nameof(Text254);
        public static string Text255() => nameof(Text255);
        public static string Text259() => nameof(Text259);
        public static string Text260() => nameof(Text260);
        public static string Text261() => nameof(Text261);
        public static string Text262() => nameof(Text262);
        public static string Text263() => nameof(Text263);
        public static string Text264() => nameof(Text264);
        public static string Text265() => nameof(Text265);
        public static string Text266() => nameof(Text266);
        public static string Text267() => nameof(Text267);
        public static string Text268() => nameof(Text268);
        public static string Text269() => nameof(Text269);
        public static string Text270() => nameof(Text270);
        public static string Text271() => nameof(Text271);
        public static string Text272() => nameof(Text272);
        public static string Text273() => nameof(Text273);
        public static string Text274() => nameof(Text274);
        public static string Text275() => nameof(Text275);
        public static string Text276() => nameof(Text276);
        public static string Text277() => nameof(Text277);
        public static string Text278() => nameof(Text278);
        public static string Text279() => nameof(Text279);
        public static string Text280() => nameof(Text280);
        public static string Text281() => nameof(Text281);
        public static string Text282() => nameof(Text282);
        public static string Text283() => nameof(Text283);
        public static string Text284() => nameof(Text284);
        public static string Text285() => nameof(Text285);
        public static string Text286() => nameof(Text286);
        public static string Text287() => nameof(Text287);
        public static string Text288() => nameof(Text288);
        public static string Text289() => nameof(Text289);
        public static string Text290() => nameof(Text290);
        public static string Text291() => nameof(Text291);
        public static string Text292() => nameof(Text292);
        public static string Text293() => nameof(Text293);
        public static string Text294() => nameof(Text294);
        public static string Text295() => nameof(Text295);

        // Texts the list panels read as properties.
        public static string Text229 => nameof(Text229);
        /// <summary>
        /// Like the methods, these properties compute nameof on every read and store nothing, so
        /// reading one has no side effects.
        /// </summary>
        public static string Text230 => nameof(Text230);
        public static string Text231 => nameof(Text231);
        public static string Text232 => nameof(Text232);
        public static string Text233 => nameof(Text233);
        public static string Text234 => nameof(Text234);
        public static string Text235 => nameof(Text235);
        public static string Text256 => nameof(Text256);
        public static string Text257 => nameof(Text257);
        public static string Text258 => nameof(Text258);

        // Text236-245 are the automenu icons' ids, which the code parses as GUIDs: a GUID made from the accessor's name
        // (as 042's are).
        private static string NameGuid(string name)
        {
            // An MD5 hash is 16 bytes long, which is exactly the length the Guid(byte[])
            // constructor needs, so the conversion never fails on length. The first three GUID
            // fields read their bytes in little-endian order, so the returned text is not the
            // hash's hex digits in sequence. ToString uses the default hyphenated 8-4-4-4-12 form.
            // A new hash object is created and disposed on each call, so calls share no instance.
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return new System.Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name))).ToString();
        }
    }
}
