/*
 * Builds a fixed table of display texts, most of them two resource lookups joined by
 * string.Concat, where runs of neighbouring fields share one leading part and differ only in the
 * tail. Every initialiser runs once, in declaration order, when the class is first touched, so
 * each field keeps whatever the resource methods returned at that moment. If any of those calls
 * throws, the runtime wraps it in a TypeInitializationException and the whole class stays unusable
 * for the rest of the process. The fields are public and writable, so an assignment anywhere
 * changes the text every later reader sees. Three nested enums and a group of fields holding their
 * own names follow the texts.
 */
namespace Dialogs
{
    using Localization;
    using Localization2;

    /// <summary>
    /// Most texts are a shared leading part joined to a specific tail; both parts come from
    /// resources, so the join is fixed when the class first loads.
    /// </summary>
    public static class CompositeStrings
    {
        /// <summary>
        /// string.Concat treats a null part as empty, so a missing resource shortens the text
        /// instead of throwing.
        /// </summary>
        public static string Text01 = string.Concat(StringResources.LocalizedText102(), ResourceStrings.aKH());

        /// <summary>
        /// Text02 is the only field built on LocalizedText114; its tail aKh differs from Text01's
        /// aKH only by letter case, and since C# names are case-sensitive these are two separate
        /// resource methods.
        /// </summary>
        public static string Text02 = string.Concat(StringResources.LocalizedText114(), ResourceStrings.aKh());

        /// <summary>
        /// Text03 shares the LocalizedText102 prefix with Text01, so changing that one resource
        /// alters both texts, while their tails stay independent.
        /// </summary>
        public static string Text03 = string.Concat(StringResources.LocalizedText102(), ResourceStrings.aKI());

        /// <summary>
        /// Text04 through Text06 share the LocalizedText089 prefix and differ only in the tail
        /// method.
        /// </summary>
        public static string Text04 = string.Concat(StringResources.LocalizedText089(), ResourceStrings.afw());

        public static string Text05 = string.Concat(StringResources.LocalizedText089(), ResourceStrings.aKi());

        public static string Text06 = string.Concat(StringResources.LocalizedText089(), ResourceStrings.aKJ());

        /// <summary>
        /// Text07 and Text09 read the same resource with no prefix, so they are always equal.
        /// </summary>
        public static string Text07 = ResourceStrings.aEr();

        /// <summary>
        /// Text08 and Text10 share the LocalizedText088 prefix; Text09 between them has no prefix
        /// at all.
        /// </summary>
        public static string Text08 = string.Concat(StringResources.LocalizedText088(), ResourceStrings.aKj());

        public static string Text09 = ResourceStrings.aEr();

        public static string Text10 = string.Concat(StringResources.LocalizedText088(), ResourceStrings.aKK());

        /// <summary>
        /// Text11 is the only field here built on LocalizedText101 apart from its duplicate Text13.
        /// </summary>
        public static string Text11 = string.Concat(StringResources.LocalizedText101(), ResourceStrings.aKk());

        /// <summary>
        /// Text12 is the only field built on LocalizedText112.
        /// </summary>
        public static string Text12 = string.Concat(StringResources.LocalizedText112(), ResourceStrings.aKL());

        /// <summary>
        /// Text13 repeats the parts of Text11 exactly, so both always hold the same text.
        /// </summary>
        public static string Text13 = string.Concat(StringResources.LocalizedText101(), ResourceStrings.aKk());

        /// <summary>
        /// Text14 and Text25 share one cached resource and carry no prefix.
        /// </summary>
        public static string Text14 = ResourceStrings.CachedText004();

        /// <summary>
        /// Text15 through Text24 all begin with LocalizedText127, and their tails alternate in case
        /// (aKl, aKM, aKm, aKN and so on); copying a line and flipping one letter silently picks a
        /// different resource.
        /// </summary>
        public static string Text15 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKl());

        public static string Text16 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKM());

        public static string Text17 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKm());

        public static string Text18 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKN());

        public static string Text19 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKn());

        public static string Text20 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKO());

        public static string Text21 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKo());

        public static string Text22 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKP());

        public static string Text23 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKp());

        public static string Text24 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKQ());

        public static string Text25 = ResourceStrings.CachedText004();

        /// <summary>
        /// Text26 through Text32 share the LocalizedText129 prefix, so one change to that resource
        /// reaches all seven texts.
        /// </summary>
        public static string Text26 = string.Concat(StringResources.LocalizedText129(), ResourceStrings.aKq());

        public static string Text27 = string.Concat(StringResources.LocalizedText129(), ResourceStrings.aKR());

        public static string Text28 = string.Concat(StringResources.LocalizedText129(), ResourceStrings.aKr());

        public static string Text29 = string.Concat(StringResources.LocalizedText129(), ResourceStrings.aKS());

        public static string Text30 = string.Concat(StringResources.LocalizedText129(), ResourceStrings.aKs());

        /// <summary>
        /// Here both parts come from StringResources, where neighbours take their tail from
        /// ResourceStrings.
        /// </summary>
        public static string Text31 = string.Concat(StringResources.LocalizedText129(), StringResources.LocalizedText082());
        public static string Text32 = string.Concat(StringResources.LocalizedText129(), StringResources.LocalizedText080());
        /// <summary>
        /// Text33 goes back to the LocalizedText127 prefix of Text15 to Text24, so that resource
        /// feeds two separate runs of fields, through Text37.
        /// </summary>
        public static string Text33 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKT());

        /// <summary>
        /// Text34 keeps the LocalizedText127 prefix but draws its tail from StringResources, so it
        /// changes with that class's resources rather than ResourceStrings.
        /// </summary>
        public static string Text34 = string.Concat(StringResources.LocalizedText127(), StringResources.LocalizedText064());

        public static string Text35 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKt());

        public static string Text36 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKU());

        public static string Text37 = string.Concat(StringResources.LocalizedText127(), ResourceStrings.aKu());

        /// <summary>
        /// Text38 through Text40 share LocalizedText122; only Text38 takes its tail from
        /// StringResources.
        /// </summary>
        public static string Text38 = string.Concat(StringResources.LocalizedText122(), StringResources.LocalizedText067());

        public static string Text39 = string.Concat(StringResources.LocalizedText122(), ResourceStrings.aKV());

        public static string Text40 = string.Concat(StringResources.LocalizedText122(), ResourceStrings.aKv());

        /// <summary>
        /// Text41 is the only field built on LocalizedText116.
        /// </summary>
        public static string Text41 = string.Concat(StringResources.LocalizedText116(), ResourceStrings.aKW());

        /// <summary>
        /// Prefix is declared before Text42 to Text51 on purpose: static fields initialise in text
        /// order, and moving it below them would join them to null and drop the prefix.
        /// </summary>
        private static readonly string Prefix = ResourceStrings.aKw();

        /// <summary>
        /// Prefix is read once into a readonly field, so Text42 to Text51 all join the same string
        /// and nothing can replace it after initialisation.
        /// </summary>
        public static string Text42 = string.Concat(Prefix, ResourceStrings.aKX());

        public static string Text43 = string.Concat(Prefix, ResourceStrings.aKx());

        public static string Text44 = string.Concat(Prefix, ResourceStrings.aKY());

        public static string Text45 = string.Concat(Prefix, ResourceStrings.aKy());

        public static string Text46 = string.Concat(Prefix, ResourceStrings.aKZ());

        public static string Text47 = string.Concat(Prefix, ResourceStrings.aKz());

        /// <summary>
        /// From here the tails switch to methods beginning with ak rather than aK (akA, aka, akB);
        /// each casing is a distinct method.
        /// </summary>
        public static string Text48 = string.Concat(Prefix, ResourceStrings.akA());

        public static string Text49 = string.Concat(Prefix, ResourceStrings.aka());

        public static string Text50 = string.Concat(Prefix, ResourceStrings.akB());

        /// <summary>
        /// Text51 repeats the parts of Text50, so both always hold the same text.
        /// </summary>
        public static string Text51 = string.Concat(Prefix, ResourceStrings.akB());

        /// <summary>
        /// Text52 through Text55 share LocalizedText004; the middle two take their tails from
        /// StringResources, the outer two from ResourceStrings.
        /// </summary>
        public static string Text52 = string.Concat(StringResources.LocalizedText004(), ResourceStrings.akb());

        public static string Text53 = string.Concat(StringResources.LocalizedText004(), StringResources.LocalizedText003());
        public static string Text54 = string.Concat(StringResources.LocalizedText004(), StringResources.LocalizedText002());

        public static string Text55 = string.Concat(StringResources.LocalizedText004(), ResourceStrings.akC());

        /// <summary>
        /// Text56 through Text67 share LocalizedText124; up to Text61 the tails come from
        /// ResourceStrings, and from Text62 on they come from StringResources.
        /// </summary>
        public static string Text56 = string.Concat(StringResources.LocalizedText124(), ResourceStrings.akc());

        public static string Text57 = string.Concat(StringResources.LocalizedText124(), ResourceStrings.akD());

        public static string Text58 = string.Concat(StringResources.LocalizedText124(), ResourceStrings.akd());

        public static string Text59 = string.Concat(StringResources.LocalizedText124(), ResourceStrings.akE());

        public static string Text60 = string.Concat(StringResources.LocalizedText124(), ResourceStrings.ake());

        public static string Text61 = string.Concat(StringResources.LocalizedText124(), ResourceStrings.akF());

        public static string Text62 = string.Concat(StringResources.LocalizedText124(), StringResources.LocalizedText034());
        public static string Text63 = string.Concat(StringResources.LocalizedText124(), StringResources.LocalizedText035());

        public static string Text64 = string.Concat(StringResources.LocalizedText124(), StringResources.LocalizedText036());

        public static string Text65 = string.Concat(StringResources.LocalizedText124(), StringResources.LocalizedText069());

        public static string Text66 = string.Concat(StringResources.LocalizedText124(), StringResources.LocalizedText070());

        public static string Text67 = string.Concat(StringResources.LocalizedText124(), StringResources.LocalizedText071());

        /// <summary>
        /// Text68 through Text73 share LocalizedText125, with tails LocalizedText073 to
        /// LocalizedText078 in field order.
        /// </summary>
        public static string Text68 = string.Concat(StringResources.LocalizedText125(), StringResources.LocalizedText073());

        public static string Text69 = string.Concat(StringResources.LocalizedText125(), StringResources.LocalizedText074());

        public static string Text70 = string.Concat(StringResources.LocalizedText125(), StringResources.LocalizedText075());

        public static string Text71 = string.Concat(StringResources.LocalizedText125(), StringResources.LocalizedText076());

        public static string Text72 = string.Concat(StringResources.LocalizedText125(), StringResources.LocalizedText077());

        public static string Text73 = string.Concat(StringResources.LocalizedText125(), StringResources.LocalizedText078());

        /// <summary>
        /// Text74 through Text87 share LocalizedText008; the tails run from LocalizedText022 to 029
        /// and then restart at 016 to 021, so Text82 uses 016, not 030.
        /// </summary>
        public static string Text74 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText022());

        public static string Text75 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText023());

        public static string Text76 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText024());

        public static string Text77 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText025());

        public static string Text78 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText026());

        public static string Text79 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText027());

        public static string Text80 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText028());

        public static string Text81 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText029());

        public static string Text82 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText016());

        public static string Text83 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText017());

        public static string Text84 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText018());

        public static string Text85 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText019());

        public static string Text86 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText020());

        public static string Text87 = string.Concat(StringResources.LocalizedText008(), StringResources.LocalizedText021());

        /// <summary>
        /// These enums are nested in CompositeStrings, so outside callers must name them through
        /// this class.
        /// </summary>
        public enum LineStyle
        {
            /// <summary>
            /// Members take implicit values from zero in declaration order, Solid 0 up to Thick 6;
            /// inserting or reordering one shifts every later value, which matters wherever a value
            /// is stored or cast to an integer.
            /// </summary>
            Solid,
            Dashed,
            Dotted,
            DashDot,
            Thin,
            Medium,
            Thick
        }

        /// <summary>
        /// Values run Small 0, Compact 1, Normal 2, Large 3, Huge 4, all implicit, so order is the
        /// only thing fixing them.
        /// </summary>
        public enum SizeMode
        {
            Small,
            Compact,
            Normal,
            Large,
            Huge
        }

        /// <summary>
        /// Horizontal and vertical positions share one enum, Left 0 to Bottom 4, so a single
        /// AlignMode value can hold either a horizontal or a vertical choice but never both.
        /// </summary>
        public enum AlignMode
        {
            Left,
            Center,
            Right,
            Top,
            Bottom
        }

        /// <summary>
        /// Material captions AngleHelper.GetMaterialName reads; each gives its own name.
        /// </summary>
        public static string ame = nameof(ame);
        /// <summary>
        /// nameof is resolved at compile time, so each value is the field's own identifier text;
        /// renaming a field changes its string as well.
        /// </summary>
        public static string amF = nameof(amF);
        public static string amf = nameof(amf);
        public static string amG = nameof(amG);
        public static string amg = nameof(amg);
        public static string amk = nameof(amk);
        public static string amH = nameof(amH);
        public static string amh = nameof(amh);
        public static string amm = nameof(amm);
        public static string amM = nameof(amM);
        public static string amN = nameof(amN);
        public static string amO = nameof(amO);
    }
}
