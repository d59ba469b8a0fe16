/*
 * Holds shared static data: enums, numeric constants, and many texts read from resource classes
 * during type initialisation, some grouped into plain or tagged lists. Tagged lists pair an int
 * tag with a text, so a selection carries a value apart from its position. Several mapping methods
 * turn fitting keys into aliases, turn aliases back into keys, and turn aliases into next aliases.
 * They work by comparing against key fields declared further down. The methods read those fields
 * only when called, but each list field copies its items at initialisation and so depends on
 * textual order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using App.Config;
using App.Controls;
using Localization;
namespace App.Geometry.Contracts
{
    /// <summary>
    /// Every member is static. The field initialisers below run in textual order when the type is
    /// first used. If any resource call there throws, the runtime wraps it in
    /// TypeInitializationException, and every later use of the type fails in the same way.
    /// </summary>
    public static class FixtureCatalog
    {
        /// <summary>
        /// Members without explicit values number from 0 in declaration order, here 0 to 10.
        /// Inserting or reordering a member shifts the number of each member after it, which
        /// matters wherever these values are stored as int or cast from int.
        /// </summary>
        public enum ThreadKindA
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth,
            Sixth,
            Seventh,
            Eighth,
            Ninth,
            Tenth,
            Eleventh
        }
        /// <summary>
        /// Values run 0 to 3 in declaration order. The same rule about reordering holds here.
        /// </summary>
        public enum ThreadKindB
        {
            First,
            Second,
            Third,
            Fourth
        }
        /// <summary>
        /// Two members with the implicit values 0 and 1.
        /// </summary>
        public enum SideKindA
        {
            First,
            Second
        }
        public enum SideKindB
        {
            First,
            Second
        }
        /// <summary>
        /// Values are 0 and 1. These are separate types from JointKindB and JointKindC, so a value
        /// of one cannot be assigned to another without a cast.
        /// </summary>
        public enum JointKindA
        {
            First,
            Second
        }
        public enum FeatureKindA
        {
            First,
            Second,
            Third
        }
        public enum FeatureKindB
        {
            First,
            Second,
            Third
        }
        public enum JointKindB
        {
            First,
            Second,
            Third
        }
        /// <summary>
        /// None is pinned to -1, so First still takes 0, Second 1 and Third 2. Because of this, a
        /// negative stored value is the only one that reads back as None.
        /// </summary>
        public enum OffsetKindA
        {
            None = -1,
            First,
            Second,
            Third
        }
        public enum JointKindC
        {
            First,
            Second
        }
        /// <summary>
        /// Same layout as OffsetKindA, with None at -1 and then 0 to 2. The two are distinct types
        /// and need a cast to convert between them.
        /// </summary>
        public enum OffsetKindB
        {
            None = -1,
            First,
            Second,
            Third
        }
        /// <summary>
        /// Values run 0 to 6 in declaration order.
        /// </summary>
        public enum ProfileKindA
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth,
            Sixth,
            Seventh
        }
        public enum AnchorKindA
        {
            First,
            Second,
            Third
        }
        public enum ProfileKindB
        {
            First,
            Second,
            Third,
            Fourth
        }
        public enum AnchorKindB
        {
            First,
            Second,
            Third
        }
        /// <summary>
        /// Values run 0 to 7 in declaration order, the widest profile enum here.
        /// </summary>
        public enum ProfileKindC
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth,
            Sixth,
            Seventh,
            Eighth
        }
        /// <summary>
        /// None is -1, First 0 and Second 1, as in the offset enums.
        /// </summary>
        public enum AnchorKindC
        {
            None = -1,
            First,
            Second
        }
        public enum ProfileKindD
        {
            First,
            Second,
            Third
        }
        public enum ProfileKindE
        {
            First,
            Second,
            Third,
            Fourth
        }
        /// <summary>
        /// Has*Offset in ClampOffset uses the same 1e-05 as a literal.
        /// </summary>
        public const double Epsilon = 1e-05;
        /// <summary>
        /// Tolerance is 0.01 and SmallTolerance is 0.1, ten times larger. As public consts, their
        /// values are built into code in other assemblies that uses them, so changing them here
        /// needs those callers rebuilt.
        /// </summary>
        public const double Tolerance = 0.01;
        public const double SmallTolerance = 0.1;
        /// <summary>
        /// 13.95 has no exact binary double form, so compare values derived from it within a
        /// tolerance rather than with ==.
        /// </summary>
        public const double DefaultThickness = 13.95;
        /// <summary>
        /// Both default flags are false. As consts, they cannot be changed at run time.
        /// </summary>
        public const bool DefaultFlagOff = false;
        public const bool DefaultFlagAlt = false;
        /// <summary>
        /// These six names are fixed text, not read from resources. None of the alias mapping
        /// methods compares against them; those methods use the resource-backed key fields declared
        /// further down.
        /// </summary>
        public const string GlassHolderRound = "Glashalter_runder";
        public const string GlassHolderFlat = "Glashalter_flacher";
        public const string SheetClampStraightRound = "Klemmblechhalter_gerade_runder";
        public const string SheetClampStraightFlat = "Klemmblechhalter_gerade_flacher";
        public const string SheetClampRound = "Klemmblechhalter_runder";
        public const string SheetClampFlat = "Klemmblechhalter_flacher";
        /// <summary>
        /// Builds a new list on each call, so callers can change it without affecting the shared
        /// list. The items inside are still shared. Tag 0 holds StageNameNone, followed by tags 1
        /// to 5 from IndexedStageNames.
        /// </summary>
        public static List<TaggedItem<int>> BuildDefaultItems()
        {
            List<TaggedItem<int>> ret = new List<TaggedItem<int>>() { new TaggedItem<int>(0, StageNameNone) };
            // AddRange appends the five items of IndexedStageNames in their stored order, tags 1
            // to 5. In the result, each item's position therefore equals its tag, 0 to 5.
            ret.AddRange(IndexedStageNames);
            return ret;
        }
        /// <summary>
        /// Translates a fitting key into its alias. The default name is tested first and maps to
        /// the round sheet clamp alias. GlassHolderKeyRound maps to itself, and unmatched input,
        /// including null, is returned unchanged.
        /// </summary>
        public static string MapAlias(string str)
        {
            // Branches are tried top to bottom and the first match wins. If two compared texts
            // were ever equal, the earlier branch would decide the alias. The default name comes
            // from a fresh resource call here, not from the DefaultName field.
            if (str == Localization2.ResourceStrings.CachedText004())
                return Localization2.ResourceStrings.SheetClampKeyRoundAlias();
            else if (GlassHolderKeyRound == str)
                return GlassHolderKeyRound;
            else if (GlassHolderKeyFlat == str)
                return Localization2.ResourceStrings.GlassHolderKeyFlatAlias();
            else if (SheetClampKeyStraightRound == str)
                return Localization2.ResourceStrings.SheetClampKeyStraightRoundAlias();
            else if (SheetClampKeyRound == str)
                return Localization2.ResourceStrings.SheetClampKeyRoundAlias();
            else if (SheetClampKeyStraightFlat == str)
                return Localization2.ResourceStrings.SheetClampKeyStraightFlatAlias();
            else if (SheetClampKeyFlat == str)
                return Localization2.ResourceStrings.SheetClampKeyFlatAlias();
            else if (SheetClampKeyRoundFlat == str)
                return Localization2.ResourceStrings.SheetClampKeyRoundFlatAlias();
            // Falling through returns the same reference that was passed in. A caller cannot tell
            // "no mapping" apart from "GlassHolderKeyRound mapped to itself" by comparing input
            // and output.
            return str;
        }
        /// <summary>
        /// The length switch only pre-filters: each case still compares the full text. Each case
        /// label must equal the length of its alias text, or that alias silently falls through and
        /// comes back unchanged. Null is returned unchanged.
        /// </summary>
        public static string ReverseMapAlias(string str)
        {
            // The null test guards the Length read. A null input skips the switch and reaches the
            // final return.
            if (str != null)
                switch (str.Length)
                {
                    case 17:
                        // Example: a 17-character input that differs from the flat glass holder
                        // alias takes the break and is returned as given, not as a key.
                        if (str == Localization2.ResourceStrings.GlassHolderKeyFlatAlias())
                            return GlassHolderKeyFlat;
                        break;
                    case 18:
                        // Each case calls the resource method again on every invocation, so the
                        // comparison uses the resource text current at call time.
                        if (str == Localization2.ResourceStrings.SheetClampKeyStraightRoundAlias())
                            return SheetClampKeyStraightRound;
                        break;
                    case 30:
                        if (str == Localization2.ResourceStrings.SheetClampKeyRoundAlias())
                            return SheetClampKeyRound;
                        break;
                    case 31:
                        if (str == Localization2.ResourceStrings.SheetClampKeyStraightFlatAlias())
                            return SheetClampKeyStraightFlat;
                        break;
                    // This case compares with the alternate flat alias, while MapAlias produces
                    // SheetClampKeyFlatAlias.
                    case 22:
                        if (str == Localization2.ResourceStrings.SheetClampKeyFlatAliasAlt())
                            return SheetClampKeyFlat;
                        break;
                    case 24:
                        // After this case, the only remaining labelled length is 0. Any other
                        // length goes straight past the switch.
                        if (str == Localization2.ResourceStrings.SheetClampKeyRoundFlatAlias())
                            return SheetClampKeyRoundFlat;
                        break;
                    // An empty string maps to SheetClampKeyRound, the same key the default name
                    // maps onto in MapAlias.
                    case 0:
                        return SheetClampKeyRound;
                }
            // GlassHolderKeyRound has no case because MapAlias returns it unchanged.
            return str;
        }
        /// <summary>
        /// Same mapping as MapAlias, branch for branch; the two must be kept in step.
        /// </summary>
        public static string MapAliasCopy(string name)
        {
            // Because this repeats MapAlias rather than calling it, a change to one method's
            // branches needs the same change in the other.
            if (name == Localization2.ResourceStrings.CachedText004())
                return Localization2.ResourceStrings.SheetClampKeyRoundAlias();
            else if (GlassHolderKeyRound == name)
                return GlassHolderKeyRound;
            else if (GlassHolderKeyFlat == name)
                return Localization2.ResourceStrings.GlassHolderKeyFlatAlias();
            else if (SheetClampKeyStraightRound == name)
                return Localization2.ResourceStrings.SheetClampKeyStraightRoundAlias();
            else if (SheetClampKeyRound == name)
                return Localization2.ResourceStrings.SheetClampKeyRoundAlias();
            else if (SheetClampKeyStraightFlat == name)
                return Localization2.ResourceStrings.SheetClampKeyStraightFlatAlias();
            else if (SheetClampKeyFlat == name)
                return Localization2.ResourceStrings.SheetClampKeyFlatAlias();
            else if (SheetClampKeyRoundFlat == name)
                return Localization2.ResourceStrings.SheetClampKeyRoundFlatAlias();
            // Null or unknown names come back unchanged, as in MapAlias.
            return name;
        }
        /// <summary>
        /// Takes an alias produced by MapAlias and returns the matching next alias.
        /// GlassHolderKeyRound and unknown names pass through unchanged.
        /// </summary>
        public static string MapNextAlias(string name)
        {
            // This expects aliases, not keys. Apart from GlassHolderKeyRound, a raw key matches
            // nothing and is returned unchanged. Example:
            // MapNextAlias(MapAlias(GlassHolderKeyFlat)) yields the flat glass holder next alias.
            if (name == GlassHolderKeyRound)
                return GlassHolderKeyRound;
            else if (name == Localization2.ResourceStrings.GlassHolderKeyFlatAlias())
                return Localization2.ResourceStrings.GlassHolderKeyFlatNextAlias();
            else if (name == Localization2.ResourceStrings.SheetClampKeyStraightRoundAlias())
                return Localization2.ResourceStrings.SheetClampKeyStraightRoundNextAlias();
            else if (name == Localization2.ResourceStrings.SheetClampKeyRoundAlias())
                return Localization2.ResourceStrings.SheetClampKeyRoundNextAlias();
            else if (name == Localization2.ResourceStrings.SheetClampKeyStraightFlatAlias())
                return Localization2.ResourceStrings.SheetClampKeyStraightFlatNextAlias();
            else if (name == Localization2.ResourceStrings.SheetClampKeyFlatAlias())
                return Localization2.ResourceStrings.SheetClampKeyFlatNextAlias();
            else if (name == Localization2.ResourceStrings.SheetClampKeyRoundFlatAlias())
                return Localization2.ResourceStrings.SheetClampKeyRoundFlatNextAlias();
            // Unmatched names, including null, return the input reference.
            return name;
        }
        /// <summary>
        /// All of these fields are filled from resources once, during type initialisation. A later
        /// change of UI culture does not reach them.
        /// </summary>
        public static string DefaultName = Localization2.ResourceStrings.CachedText004();
        /// <summary>
        /// The title and caption are plain mutable statics. Any caller may reassign them, and every
        /// other reader then sees the new text.
        /// </summary>
        public static string DefaultTitle = Localization2.ResourceStrings.DefaultTitleText();
        public static string DefaultCaption = Localization2.ResourceStrings.DefaultCaptionText();
        /// <summary>
        /// Each prefixed field calls the same prefix resource again and joins it to its suffix with
        /// no separator. Example: prefix "P" and suffix "S" give "PS".
        /// </summary>
        public static string PrefixedTitleC = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleCSuffix();
        public static string PrefixedTitleB = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleBSuffix();
        public static string PrefixedTitleD = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleDSuffix();
        public static string PrefixedTitleA = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleASuffix();
        public static string PrefixedTitleE = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleESuffix();
        public static string PrefixedTitleF = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleFSuffix();
        public static string PrefixedTitleG = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleGSuffix();
        /// <summary>
        /// The type name, the suffix and title M take their second part from StringResources rather
        /// than Localization2, unlike the other prefixed titles.
        /// </summary>
        public static string PrefixedTypeName = StringResources.LocalizedText117() + StringResources.LocalizedText037();
        public static string PrefixedTitleH = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleHSuffix();
        public static string PrefixedSuffix = StringResources.LocalizedText117() + StringResources.LocalizedText040();
        public static string PrefixedTitleI = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleISuffix();
        public static string PrefixedTitleJ = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleJSuffix();
        public static string PrefixedTitleK = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleKSuffix();
        public static string PrefixedTitleL = StringResources.LocalizedText117() + Localization2.ResourceStrings.TitleLSuffix();
        public static string PrefixedTitleM = StringResources.LocalizedText117() + StringResources.LocalizedText038();
        /// <summary>
        /// The macro-resolved base path is the same one used by ProgramPath and VersionedPath. Here
        /// a second resource text is appended directly, with no path separator added.
        /// </summary>
        public static string CombinedPathText = PathMacros.ResolvePathMacros(StringResources.LocalizedText014()) + StringResources.LocalizedText147();
        /// <summary>
        /// Replace changes every occurrence of the major version number in the path, not just the
        /// folder name. With Major 17, any other "17" in the path is replaced as well.
        /// </summary>
        public static string VersionedPath = PathMacros.ResolvePathMacros(StringResources.LocalizedText014()).Replace(TFlex.Application.Version.Major.ToString(), Localization2.ResourceStrings.VersionPlaceholder());
        /// <summary>
        /// The labels take their text from ResourceStrings2 once, at type initialisation.
        /// Reassigning one changes only that field.
        /// </summary>
        public static string ResourceLabelA = ResourceStrings2.ResourceText042();
        public static string ResourceLabelB = ResourceStrings2.Message195();
        public static string ResourceLabelC = ResourceStrings2.Message205();
        public static string ResourceLabelD = ResourceStrings2.ResourceText0983();
        public static string ResourceLabelE = ResourceStrings2.ResourceText0813();
        public static string ResourceLabelF = ResourceStrings2.Message166();
        public static string ResourceLabelG = ResourceStrings2.ResourceText1283();
        public static string ResourceLabelH = ResourceStrings2.ResourceText1233();
        public static string ResourceLabelI = ResourceStrings2.ResourceText1253();
        public static string ResourceLabelJ = ResourceStrings2.ResourceText2162();
        public static string ResourceLabelK = ResourceStrings2.ResourceText0293();
        /// <summary>
        /// Label L reads the same resource as label C.
        /// </summary>
        public static string ResourceLabelL = ResourceStrings2.Message205();
        /// <summary>
        /// Unlike the mutable string fields around them, these four are readonly and keep their
        /// initial text for the life of the process.
        /// </summary>
        public static readonly string FixedLabelA = Localization2.ResourceStrings.FixedLabelAText();
        public static readonly string FixedLabelB = Localization2.ResourceStrings.FixedLabelBText();
        public static readonly string FixedLabelC = Localization2.ResourceStrings.FixedLabelCText();
        public static readonly string FixedLabelD = Localization2.ResourceStrings.FixedLabelDText();
        /// <summary>
        /// ProgramPath is the resolved base path alone, without the suffix of CombinedPathText or
        /// the version replacement of VersionedPath.
        /// </summary>
        public static readonly string ProgramPath = PathMacros.ResolvePathMacros(StringResources.LocalizedText014());
        /// <summary>
        /// P and Q are the two source texts that the remaining profile labels copy at
        /// initialisation.
        /// </summary>
        public static string ProfileLabelP = Localization2.ResourceStrings.ProfileLabelPText();
        public static string ProfileLabelQ = Localization2.ResourceStrings.ProfileLabelQText();
        /// <summary>
        /// Several profile labels deliberately share the P or Q text. Assigning a new text to one
        /// field does not change the others.
        /// </summary>
        public static string ProfileLabelR = Localization2.ResourceStrings.ProfileLabelQText();
        public static string ProfileLabelS = Localization2.ResourceStrings.ProfileLabelPText();
        public static string ProfileLabelT = Localization2.ResourceStrings.ProfileLabelQText();
        public static string ProfileLabelU = Localization2.ResourceStrings.ProfileLabelQText();
        public static string ProfileLabelV = Localization2.ResourceStrings.ProfileLabelPText();
        public static string ProfileLabelW = Localization2.ResourceStrings.ProfileLabelPText();
        public static string ProfileLabelX = Localization2.ResourceStrings.ProfileLabelQText();
        public static string ProfileLabelY = Localization2.ResourceStrings.ProfileLabelPText();
        /// <summary>
        /// The unit and material labels are mutable statics filled once from resources.
        /// </summary>
        public static string UnitLabel = Localization2.ResourceStrings.UnitLabelText();
        /// <summary>
        /// A mutable static double starting at 0. It is shared by every user of the type, so a
        /// change made by one caller is seen by all.
        /// </summary>
        public static double DefaultOffset = 0;
        public static string MaterialLabel = Localization2.ResourceStrings.MaterialLabelText();
        public static string DisplayNameA = Localization2.ResourceStrings.DisplayNameAText();
        public static string DisplayNameB = Localization2.ResourceStrings.DisplayNameBText();
        public static string DisplayNameC = Localization2.ResourceStrings.DisplayNameCText();
        public static string DisplayNameD = Localization2.ResourceStrings.DisplayNameDText();
        /// <summary>
        /// Static fields initialise in textual order. A list declared before the names it holds
        /// would capture nulls, so each list must stay below its items.
        /// </summary>
        public static List<string> DisplayNameList = new List<string>() { DisplayNameA, DisplayNameB, DisplayNameC, DisplayNameD };
        /// <summary>
        /// Three standalone names that no list in this type refers to.
        /// </summary>
        public static string ExtraNameA = Localization2.ResourceStrings.ExtraNameAText();
        public static string ExtraNameB = Localization2.ResourceStrings.ExtraNameBText();
        public static string ExtraNameC = Localization2.ResourceStrings.ExtraNameCText();
        public static string GroupNameA = ResourceStrings2.Message180();
        public static string GroupNameB = ResourceStrings2.Message181();
        public static string GroupNameC = ResourceStrings2.Message179();
        /// <summary>
        /// Each list copies the current field values when it is built. Assigning a new text to
        /// GroupNameA later leaves the list's first entry as it was.
        /// </summary>
        public static List<string> GroupNameList = new List<string>() { GroupNameA, GroupNameB, GroupNameC };
        public static string PairNameA = ResourceStrings2.ResourceText032();
        public static string PairNameB = ResourceStrings2.Message207();
        /// <summary>
        /// PairNameB reads the same resource as SingleNameA further down.
        /// </summary>
        public static List<string> PairNameList = new List<string>() { PairNameA, PairNameB };
        public static string PairTwoNameA = ResourceStrings2.Message174();
        public static string PairTwoNameB = ResourceStrings2.ResourceText027();
        public static List<string> PairNameListTwo = new List<string>() { PairTwoNameA, PairTwoNameB };
        public static string TripleNameA = ResourceStrings2.ResourceText0432();
        public static string TripleNameB = ResourceStrings2.Message189();
        public static string TripleNameC = ResourceStrings2.ResourceText0762();
        public static List<string> TripleNameList = new List<string>() { TripleNameA, TripleNameB, TripleNameC };
        public static string TripleAltNameA = ResourceStrings2.Message190();
        public static string TripleAltNameB = ResourceStrings2.ResourceText0752();
        public static string TripleAltNameC = ResourceStrings2.ResourceText0372();
        public static List<string> TripleNameListAlt = new List<string>() { TripleAltNameA, TripleAltNameB, TripleAltNameC };
        /// <summary>
        /// Plain mutable ints, 0 and 12, that any caller can reassign.
        /// </summary>
        public static int StartIndex = 0;
        public static int DefaultCount = 12;
        public static string MainNameA = ResourceStrings2.ResourceText014();
        public static string MainNameB = ResourceStrings2.ResourceText012();
        public static string MainNameC = ResourceStrings2.ResourceText013();
        public static List<string> NameListMain = new List<string>() { MainNameA, MainNameB, MainNameC };
        public static string PairListNameA = ResourceStrings2.ResourceText044();
        public static string PairListNameB = ResourceStrings2.ResourceText0452();
        public static List<string> NameListPair = new List<string>() { PairListNameA, PairListNameB };
        public static string FullNameA = ResourceStrings2.ResourceText009();
        public static string FullNameB = ResourceStrings2.ResourceText011();
        public static string FullNameC = ResourceStrings2.ResourceText010();
        public static string SecondNameA = ResourceStrings2.ResourceText015();
        public static string SecondNameB = ResourceStrings2.ResourceText017();
        public static string SecondNameC = ResourceStrings2.ResourceText016();
        public static string ThirdNameA = ResourceStrings2.ResourceText0052();
        public static string ThirdNameB = ResourceStrings2.ResourceText0072();
        public static string ThirdNameC = ResourceStrings2.ResourceText006();
        /// <summary>
        /// In these three full lists, the tag equals the position, 0 to 2. Each item's text is
        /// copied from its field at initialisation.
        /// </summary>
        public static List<TaggedItem<int>> IndexedNamesFull = new List<TaggedItem<int>>() { new TaggedItem<int>(0, FullNameA), new TaggedItem<int>(1, FullNameB), new TaggedItem<int>(2, FullNameC) };
        public static List<TaggedItem<int>> IndexedNamesSecond = new List<TaggedItem<int>>() { new TaggedItem<int>(0, SecondNameA), new TaggedItem<int>(1, SecondNameB), new TaggedItem<int>(2, SecondNameC) };
        public static List<TaggedItem<int>> IndexedNamesThird = new List<TaggedItem<int>>() { new TaggedItem<int>(0, ThirdNameA), new TaggedItem<int>(1, ThirdNameB), new TaggedItem<int>(2, ThirdNameC) };
        /// <summary>
        /// The sparse lists skip tag 1 and keep the tags of the full lists. Code that uses the tag
        /// as an index into the full list still works.
        /// </summary>
        public static List<TaggedItem<int>> IndexedNamesSparse = new List<TaggedItem<int>>() { new TaggedItem<int>(0, FullNameA), new TaggedItem<int>(2, FullNameC) };
        public static List<TaggedItem<int>> IndexedSecondSparse = new List<TaggedItem<int>>() { new TaggedItem<int>(0, SecondNameA), new TaggedItem<int>(2, SecondNameC) };
        public static List<TaggedItem<int>> IndexedThirdSparse = new List<TaggedItem<int>>() { new TaggedItem<int>(0, ThirdNameA), new TaggedItem<int>(2, ThirdNameC) };
        /// <summary>
        /// Single-item lists hold only the tag 0 entry of the matching full list.
        /// </summary>
        public static List<TaggedItem<int>> IndexedFullFirst = new List<TaggedItem<int>>() { new TaggedItem<int>(0, FullNameA) };
        public static List<TaggedItem<int>> IndexedSecondFirst = new List<TaggedItem<int>>() { new TaggedItem<int>(0, SecondNameA) };
        public static List<TaggedItem<int>> IndexedThirdFirst = new List<TaggedItem<int>>() { new TaggedItem<int>(0, ThirdNameA) };
        /// <summary>
        /// The stage names are declared in the order None, A, C, B, D, E. Initialisation order
        /// among them has no effect, because none refers to another.
        /// </summary>
        public static string StageNameNone = ResourceStrings2.Message200();
        public static string StageNameA = ResourceStrings2.Message199();
        public static string StageNameC = ResourceStrings2.Message203();
        public static string StageNameB = ResourceStrings2.Message202();
        public static string StageNameD = ResourceStrings2.Message204();
        public static string StageNameE = ResourceStrings2.Message198();
        /// <summary>
        /// Position 0 is None and positions 1 to 5 hold A to E. This matches the tags that
        /// BuildDefaultItems produces, so a position in this list and a tag there pick the same
        /// text.
        /// </summary>
        public static List<string> StageNameList = new List<string>() { StageNameNone, StageNameA, StageNameB, StageNameC, StageNameD, StageNameE };
        public static string OrderNameA = ResourceStrings2.Message196();
        public static string OrderNameB = ResourceStrings2.Message201();
        public static string OrderNameC = ResourceStrings2.Message197();
        /// <summary>
        /// The display order is A, C, B; the tag, not the position, carries the value.
        /// </summary>
        public static List<TaggedItem<int>> IndexedOrderNames = new List<TaggedItem<int>>() { new TaggedItem<int>(0, OrderNameA), new TaggedItem<int>(2, OrderNameC), new TaggedItem<int>(1, OrderNameB) };
        public static string SideNameA = ResourceStrings2.ResourceText0803();
        public static string SideNameB = ResourceStrings2.ResourceText0782();
        public static string SideNameC = ResourceStrings2.ResourceText0793();
        /// <summary>
        /// The tags follow positions 0 to 2, like the full lists above.
        /// </summary>
        public static List<TaggedItem<int>> IndexedSideNames = new List<TaggedItem<int>>() { new TaggedItem<int>(0, SideNameA), new TaggedItem<int>(1, SideNameB), new TaggedItem<int>(2, SideNameC) };
        /// <summary>
        /// These keys are what the alias mapping methods compare against and return. Because they
        /// are readonly, those methods always see the texts set at initialisation.
        /// </summary>
        public static readonly string GlassHolderKeyRound = ResourceStrings2.Message216();
        public static readonly string GlassHolderKeyFlat = ResourceStrings2.Message217();
        public static readonly string SheetClampKeyStraightRound = ResourceStrings2.Message215();
        public static readonly string SheetClampKeyRound = ResourceStrings2.Message213();
        public static readonly string SheetClampKeyStraightFlat = ResourceStrings2.Message212();
        public static readonly string SheetClampKeyFlat = ResourceStrings2.Message214();
        public static readonly string SheetClampKeyRoundFlat = ResourceStrings2.Message211();
        /// <summary>
        /// Tags 0 to 6 follow the declaration order of the seven keys above. This list must stay
        /// below the readonly keys it holds.
        /// </summary>
        public static List<TaggedItem<int>> IndexedGlassHolders = new List<TaggedItem<int>>() { new TaggedItem<int>(0, GlassHolderKeyRound), new TaggedItem<int>(1, GlassHolderKeyFlat), new TaggedItem<int>(2, SheetClampKeyStraightRound), new TaggedItem<int>(3, SheetClampKeyRound), new TaggedItem<int>(4, SheetClampKeyStraightFlat), new TaggedItem<int>(5, SheetClampKeyFlat), new TaggedItem<int>(6, SheetClampKeyRoundFlat) };
        /// <summary>
        /// Tags follow positions 0 to 2.
        /// </summary>
        public static string SmallNameA = ResourceStrings2.Message178();
        public static string SmallNameB = ResourceStrings2.Message176();
        public static string SmallNameC = ResourceStrings2.Message177();
        public static List<TaggedItem<int>> IndexedSmallList = new List<TaggedItem<int>>() { new TaggedItem<int>(0, SmallNameA), new TaggedItem<int>(1, SmallNameB), new TaggedItem<int>(2, SmallNameC) };
        public static string PairItemA = ResourceStrings2.Message210();
        public static string PairItemB = ResourceStrings2.Message209();
        public static List<TaggedItem<int>> IndexedPairList = new List<TaggedItem<int>>() { new TaggedItem<int>(0, PairItemA), new TaggedItem<int>(1, PairItemB) };
        /// <summary>
        /// SingleNameA shares its resource with PairNameB. The two are still separate fields, so
        /// reassigning one does not change the other.
        /// </summary>
        public static string SingleNameA = ResourceStrings2.Message207();
        public static string SingleNameB = ResourceStrings2.ResourceText1023();
        /// <summary>
        /// SingleNameB is only in the tagged list, not in SingleNameList.
        /// </summary>
        public static List<string> SingleNameList = new List<string>() { SingleNameA };
        /// <summary>
        /// The tags follow positions, with SingleNameB at tag 1.
        /// </summary>
        public static List<TaggedItem<int>> IndexedSinglePair = new List<TaggedItem<int>>() { new TaggedItem<int>(0, SingleNameA), new TaggedItem<int>(1, SingleNameB) };
        public static string ReferenceLabel = Localization2.ResourceStrings.ReferenceLabelText();
        public static string ReferenceCode = Localization2.ResourceStrings.ReferenceCodeText();
        /// <summary>
        /// Tags start at 1 because tag 0 is reserved for StageNameNone in BuildDefaultItems.
        /// </summary>
        public static List<TaggedItem<int>> IndexedStageNames = new List<TaggedItem<int>>() { new TaggedItem<int>(1, StageNameA), new TaggedItem<int>(2, StageNameB), new TaggedItem<int>(3, StageNameC), new TaggedItem<int>(4, StageNameD), new TaggedItem<int>(5, StageNameE) };
        /// <summary>
        /// All three highlight colours start as red. Color is a struct, so a caller that reads a
        /// field into a variable gets its own copy, and changing the variable does not change the
        /// field.
        /// </summary>
        public static Color HighlightColorA = Color.Red;
        public static Color HighlightColorB = Color.Red;
        public static Color HighlightColorC = Color.Red;
        /// <summary>
        /// Notes come from ResourceStrings2 and hints from Localization2. Each is read once at
        /// initialisation.
        /// </summary>
        public static string NoteA = ResourceStrings2.ResourceText0512();
        public static string NoteB = ResourceStrings2.ResourceText050();
        public static string NoteC = ResourceStrings2.ResourceText0532();
        public static string NoteD = ResourceStrings2.ResourceText0522();
        public static string HintA = Localization2.ResourceStrings.HintAText();
        public static string HintB = Localization2.ResourceStrings.HintBText();
        public static string HintC = Localization2.ResourceStrings.HintCText();
        public static string HintD = Localization2.ResourceStrings.HintDText();
        /// <summary>
        /// The last resource-backed label. It has no field initialiser below it that depends on it.
        /// </summary>
        public static string ExtraLabel = Localization2.ResourceStrings.ExtraLabelText();

        // Hidden unit names FragmentHelpers.GetUnitName reads; each is its own name.
        public static string afw => nameof(afw);

        /// <summary>
        /// Each property returns its own identifier through nameof, so its text is fixed at compile
        /// time and follows a rename. afW differs from afw only in the case of its last letter, so
        /// a case-insensitive lookup would not tell the two apart.
        /// </summary>
        public static string afW => nameof(afW);
    }
}
